using System.Data.OleDb;
using Licensing;

namespace EasyLock
{
    /// <summary>The older licence class of EasyAccounting.Program and Reports: it hands every check to a LicenseManager.</summary>
    internal class EasyEncryption
    {
        private LicenseManager license;

        public EasyEncryption(string passPhrase, string softwareName)
        {
            license = new LicenseManager(passPhrase);
        }

        public bool IsPremium { get { return license.IsFullVersion; } }

        public bool CheckActivation(OleDbConnection connection)
        {
            return license.CheckActivation(connection);
        }
    }
}
