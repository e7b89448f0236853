// Stands in for the Sepehr terminal SDK (SSP1126.PcPos, device 1 of ValdaLor.Classes.Pos), which
// can't be had here: with no terminal connected, each request reports through PosResultReceived
// that the terminal can't be reached.
namespace SSP1126.PcPos.BaseClasses
{
    public enum ResponseLanguage
    {
        Persian
    }

    public enum AsyncType
    {
        ASync
    }

    public class PcPosFactory
    {
        public event System.Action<SSP1126.PcPos.Infrastructure.PosResult> PosResultReceived;

        public void SetLan(string ip)
        {
        }

        public void SetCom(string com)
        {
        }

        public void Initialization(ResponseLanguage language, int retry, AsyncType type)
        {
        }

        public void ConnectionTest()
        {
            NoTerminal();
        }

        public void PcStarterPurchase(string amount, string a, string b, string c, string d, string e, string f, int g, string h, int i)
        {
            NoTerminal();
        }

        private void NoTerminal()
        {
            PosResultReceived?.Invoke(new SSP1126.PcPos.Infrastructure.PosResult { ResponseDescription = "ارتباط با دستگاه برقرار نشد" });
        }
    }
}

namespace SSP1126.PcPos.Infrastructure
{
    public class PosResult
    {
        public string ResponseDescription { get; set; }
    }
}
