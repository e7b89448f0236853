// Stands in for the Pasargad terminal SDK (PcPosClassLibrary, device 6 of ValdaLor.Classes.Pos),
// which can't be had here. No terminal is connected: the sale returns no data, which Pos reports as
// no connection to the terminal.
namespace PcPosClassLibrary
{
    public class RecievedData
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class PCPOS
    {
        public PCPOS(int port, string ip)
        {
        }

        public PCPOS(string com)
        {
        }

        public RecievedData SyncSale(long amount)
        {
            return null;
        }

        public void Close()
        {
        }
    }
}
