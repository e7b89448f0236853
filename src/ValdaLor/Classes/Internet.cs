/*
 * Validates "ip[:port]" address text and reports the application version to a remote version web
 * service. NeedSendVersion compares the running assembly version with the version name held in
 * Code.Utils.DisplayData. It also reads the SendVersionStatus column of SystemSettings.
 * SendVersion posts the version on a new thread. After a successful post, it writes
 * SendVersionStatus back as True together with the sent version number. That stored flag is the
 * one NeedSendVersion reads.
 */
using System;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Threading;
using DataAccess;

namespace ValdaLor.Classes
{
    public class Internet
    {
        public static bool IsValidIP(string ipAddress)
        {
            // Null or empty input counts as valid, so a blank address passes.
            if (string.IsNullOrEmpty(ipAddress))
            {
                return true;
            }

            // A single colon separates the port, so any text with more than one colon, such as an
            // IPv6 address, is rejected.
            string[] ips = ipAddress.Split(':');
            if (ips.Length > 2)
            {
                return false;
            }
            string ip = ips[0];
            // The default port only has to pass the parse check below and is not returned.
            string port = "80";
            if (ips.Length == 2)
            {
                port = ips[1];
            }

            // Splitting on dots gives a cheap count of the parts before the full pattern is
            // matched.
            if (ip.Split('.').Length != 4)
            {
                return false;
            }

            // Each of the four parts must be a number from 0 to 255.
            if (!Regex.IsMatch(ip, "^((25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])\\.){3}(25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])$"))
            {
                return false;
            }

            ushort pr;
            if (!ushort.TryParse(port, out pr))
            {
                return false;
            }

            return true;
        }

        public static bool NeedSendVersion()
        {
            try
            {
                // An unparsable SendVersionName throws, and the catch turns that into false.
                Version sendVersion = new Version(Code.Utils.DisplayData.SendVersionName);
                Version thisVersion = Assembly.GetExecutingAssembly().GetName().Version;
                if (thisVersion.CompareTo(sendVersion) > 0)
                {
                    Code.Utils.DisplayData.SendVersionStatus = false;
                    DataHelper.ExecuteCommand("UPDATE SystemSettings SET SendVersionStatus='False';");

                    return true;
                }
                else
                {
                    // Otherwise a send is needed only if the stored flag reads "false" in any
                    // letter case; a null column makes ToLower throw, which is caught and returns
                    // false.
                    string flag =
                        ((string)DataHelper.ExecuteScalarQuery("SELECT SendVersionStatus FROM SystemSettings;")).ToLower().Trim();
                    if (flag == bool.FalseString.ToLower().Trim())
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        public static void SendVersion()
        {
            bool flag = false;
            // The product id is parsed before the thread starts, so a non-numeric BackupFolder
            // throws on the calling thread.
            int productId = int.Parse(AppShell.AppSetup.BackupFolder);
            string versionNumber = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // The second service is tried only if the first one throws; a false result from the
            // first is not retried.
            ThreadStart subRef = delegate()
                {
                    try
                    {
                        EasyWS.ir.valdalor.product_version.VersionWebService versionWebService =
                            new EasyWS.ir.valdalor.product_version.VersionWebService();
                        flag = versionWebService.AddVersion(
                            EasyAccounting.Data.Constants.SoftwareName,
                            Launcher.Program.License.SerialNumber,
                            productId,
                            versionNumber);
                    }
                    catch
                    {
                        try
                        {
                            EasyWS.ir.valdalors_version.VersionWebService versionWebService =
                                new EasyWS.ir.valdalors_version.VersionWebService();
                            flag = versionWebService.AddVersion(
                                EasyAccounting.Data.Constants.SoftwareName,
                                Launcher.Program.License.SerialNumber,
                                productId,
                                versionNumber);
                        }
                        catch
                        {
                        }
                    }
                    finally
                    {
                        // Success is recorded only when the main connection is Closed; if it is in
                        // any other state, the stored status is left as it was.
                        if (flag && DataHelper.MainConnection.State == System.Data.ConnectionState.Closed)
                        {
                            Code.Utils.OpenConnection();

                            DataHelper.ExecuteCommand(
                                "UPDATE SystemSettings SET SendVersionStatus='True',VersionNameSended='" +
                                versionNumber + "';");

                            DataHelper.MainConnection.Close();
                        }
                    }
                };

            // The thread is a foreground thread, so it can keep the process alive until the web
            // calls finish.
            Thread newThread = new Thread(subRef);
            newThread.Start();
        }
    }
}
