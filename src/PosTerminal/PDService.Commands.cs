namespace PosTerminal
{
    /// <summary>
    /// The calls that ValdaLor.Classes.Pos makes for the Saman terminal (device 7): they set this
    /// client's own connection settings and send a type-1 request through SendRequest.
    /// </summary>
    partial class PosClient
    {
        /// <summary>Lan is the TCP connection under the name that Pos uses.</summary>
        public enum ConnectionType
        {
            TCP,
            Serial,
            Lan = TCP
        }

        public void SetConnectionType(ConnectionType type)
        {
            Connection = type;
        }

        public void SetIpAddress(string ip)
        {
            IpAddress = ip;
        }

        public void SetPort(int port)
        {
            TcpPort = port;
        }

        public void SetComPort(string port)
        {
            SerialPort = port;
        }

        public void SetResponseHandler(ResponseHandler handler)
        {
            ResponseEvent += handler;
        }

        public void Purchase()
        {
            SendRequest();
        }
    }
}
