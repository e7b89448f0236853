// Stands in for the MakMahon terminal SDK (POS_PC_v3, device 3 of ValdaLor.Classes.Pos), which can't
// be had here. No terminal answers: the sale returns code 0, which Pos reports as the system not
// reachable.
namespace POS_PC_v3
{
    public class Result
    {
        public int ReturnCode { get; set; }
    }

    public class Transaction
    {
        public class Connection
        {
            public int POSPC_TCPCOMMU_SocketRecTimeout { get; set; }
            public string CommunicationType { get; set; }
            public string POS_IP { get; set; }
            public int POS_PORTtcp { get; set; }
            public string PC_PORT_Name { get; set; }
            public int PC_PORT_BaudRate { get; set; }
        }

        public Transaction(Connection connection)
        {
        }

        public Result Debits_Goods_And_Service(string a, string b, string c, string amount, string d, string e, string f)
        {
            return new Result { ReturnCode = 0 };
        }
    }
}
