// Stands in for the Asan Pardakht terminal SDK (VPCPOS, device 8 of ValdaLor.Classes.Pos), which
// can't be had here. No terminal is connected: the message gets code 12, no answer.
namespace VPCPOS
{
    public class clsCommunication
    {
        public int ConnType { get; set; }
        public int TimeOut { get; set; }
        public string IPAddress { get; set; }
        public int IPPort { get; set; }
        public int BaundRate { get; set; }
        public int PortNumber { get; set; }
    }

    public class clsrequests
    {
        public clsMessage.MsgType msgTyp { get; set; }
        public int bankId { get; set; }
        public bool POSSerialEnable { get; set; }
        public string POSSerialData { get; set; }
        public string terminalID { get; set; }
        public string amount { get; set; }
        public string printStr { get; set; }
    }

    public class clsMessage
    {
        public enum MsgType
        {
            DataTypeBehtaratinPayment
        }

        public int CancelTimeout { get; set; }
        public clsrequests crequest { get; set; }
        public int IsRecievingData { get; set; }

        public int SendMessage(int count)
        {
            return 12;
        }
    }
}
