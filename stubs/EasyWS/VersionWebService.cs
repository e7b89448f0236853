// Stands in for the vendor's version web service (the SOAP client of its two hosts that
// ValdaLor.Classes.Internet.SendVersion calls), which can't be had here: no call leaves this machine.
// The report is not taken, so the program keeps the version as not sent.
namespace EasyWS.ir.valdalor.product_version
{
    public class VersionWebService
    {
        public bool AddVersion(string software, string serial, int productId, string version)
        {
            return false;
        }
    }
}

namespace EasyWS.ir.valdalors_version
{
    public class VersionWebService : EasyWS.ir.valdalor.product_version.VersionWebService
    {
    }
}
