// Stands in for the vendor's log web service (the SOAP client of its two hosts that
// ValdaLor.Classes.LogHelper calls to upload the text logs), which can't be had here: no call leaves
// this machine. The log is not taken, so its file stays to be sent again.
using System;

namespace EasyWS.ir.valdalor.product_log
{
    public class LogWebService
    {
        public bool AddLog(string software, string serial, int productId, bool isError, string text, DateTime time)
        {
            return false;
        }
    }
}

namespace EasyWS.ir.valdalors_log
{
    public class LogWebService : EasyWS.ir.valdalor.product_log.LogWebService
    {
    }
}
