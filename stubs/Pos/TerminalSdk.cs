// Stands in for the Parsian terminal SDK (TerminalSdk, device 4 of ValdaLor.Classes.Pos), which
// can't be had here. No terminal is connected: the connection test fails, and a purchase hands its
// data handler a reply whose text is the connection error.
using System;

namespace TerminalSdk
{
    public class TerminalClient
    {
        public enum TerminalConnectionType
        {
            Lan,
            Serial
        }

        public class Response
        {
            public string GetTrxnResp()
            {
                return "";
            }

            public string ResponseText(int code)
            {
                return "ارتباط با دستگاه برقرار نشد";
            }
        }

        private Action<string> dataHandler;

        public string Amount { get; set; }

        public void IncomingData(Action<string> handler)
        {
            dataHandler = handler;
        }

        public void SetConnectionType(TerminalConnectionType type)
        {
        }

        public void SetIpAddress(string ip)
        {
        }

        public void SetPort(int port)
        {
        }

        public void SetComPort(string com)
        {
        }

        public bool TestConnection()
        {
            return false;
        }

        public void Purchase()
        {
            dataHandler?.Invoke("");
        }

        public Response GetResponse()
        {
            return new Response();
        }
    }
}
