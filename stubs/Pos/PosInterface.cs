// Stands in for the Pishgaman terminal SDK (PosInterface, device 2 of ValdaLor.Classes.Pos), which
// can't be had here. No terminal is connected: ListenPos opens no port (no terminal will call in),
// and each payment ends at once through OnFinish with the connection error.
using System;

namespace PosInterface
{
    public interface ITransactionDoneHandler
    {
        void OnFinish(string message);
        void OnPosInquiryRequest(string data, string ip);
        PosInquiryTitleResponseModel OnTitleRequest();
        void OnTransactionDone(TransactionResult result);
    }

    public class PosInquiryTitleResponseModel
    {
        public string Title { get; set; }
        public int MinimumCharacter { get; set; }
        public int MaximumCharacter { get; set; }
    }

    public class TransactionResult
    {
    }

    public class PCPos
    {
        public PCPos(int port)
        {
        }

        public void ListenPos(ITransactionDoneHandler handler)
        {
        }

        public void InitLAN(string ip)
        {
        }

        public void InitSerial(string com, int baudRate)
        {
        }

        public void DoASyncPayment(string amount, string a, string b, DateTime date, ITransactionDoneHandler handler)
        {
            handler.OnFinish("ارتباط با دستگاه برقرار نشد");
        }
    }
}
