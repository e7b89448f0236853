// Stands in for the Sadad terminal SDK (Sadad.PcPos.Core, device 5 of ValdaLor.Classes.Pos), which
// can't be had here. No terminal is connected: the sale returns the connection error as its status.
namespace Sadad.PcPos.Core
{
    public enum PcPosConnectionType
    {
        Tcp,
        ComPort
    }

    public class PosResult
    {
        public string PcPosStatus { get; set; }
    }

    public class PcPosBusiness
    {
        public string Amount { get; set; }
        public PcPosConnectionType ConnectionType { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
        public string ComPortName { get; set; }

        public PosResult SyncSaleTransaction()
        {
            return new PosResult { PcPosStatus = "ارتباط با دستگاه برقرار نشد" };
        }
    }
}
