/*
 * Runs a set of database maintenance routines, and each one follows the same order. It first calls
 * BuildBackupFolderPath with the SchemaUpdate kind and a looked-up name, then opens the
 * connection, then runs a fixed list of commands whose text comes from StringLookup, one after
 * another. Each routine wraps these steps in a try whose catch takes any exception without
 * rethrowing, so a failing step skips the rest of that routine and control returns normally to the
 * caller. The finally block closes MainConnection in every routine, so each routine leaves the
 * shared connection closed whether it finished or not. Two routines then set a flag on the shared
 * DisplayData object to 1 and call Save and then Read, outside the try.
 */
using System;
using System.Runtime.CompilerServices;

using ValdaLor.Code;
namespace Access.Maintenance {
    internal partial class DatabaseMaintenance : DataAccess.DataHelper {
        /// <summary>
        /// Runs five commands in the listed order on one connection; the first one that throws ends
        /// the list, and the later commands do not run on that call.
        /// </summary>
        public static void ExecuteSchemaUpdateOne() {
            // The try covers the backup-path call, the open and every command, so an exception
            // from any of them lands in the same catch.
            try {

                // Comes before the connection is opened; if it throws, no command runs, but the
                // catch and finally still execute and MainConnection is closed.
                DataAccess.DataHelper.BuildBackupFolderPath(DataAccess.DataHelper.BackupKind.SchemaUpdate, Strings.StringLookup.Lookup(419326159 ^ 419221963), true);
                // Opened after the backup-path call and before the first command; the finally
                // below closes MainConnection to match.
                ValdaLor.Code.Utils.OpenConnection();
                // Each key is a constant integer expression handed to StringLookup.Lookup, and
                // ExecuteCommand runs the text it returns; changing any operand changes which text
                // is fetched, so keys must stay exactly as they are.
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(52198636 ^ 52348414));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336585175));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852195660));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741546990));
                // Last command of this routine; all five commands have run only if this one
                // returns without throwing.
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(812841301 ^ 812663327));


            } catch (System.Exception) {



            } finally {
                // Runs both on success and after a caught exception, so the connection is closed
                // even when OpenConnection or a command threw.
                DataAccess.DataHelper.MainConnection.Close();
            }
        }


        /// <summary>
        /// Same shape as ExecuteSchemaUpdateOne, with its own backup-path name key and six commands
        /// run in the listed order.
        /// </summary>
        public static void ExecuteSchemaUpdateTwo() {
            try {

                // As in the first routine, this call precedes OpenConnection, and a throw here
                // skips every command below.
                DataAccess.DataHelper.BuildBackupFolderPath(DataAccess.DataHelper.BackupKind.SchemaUpdate, Strings.StringLookup.Lookup(-1506937551 ^ -1506849139), true);
                ValdaLor.Code.Utils.OpenConnection();
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(1046447736 ^ 1046298034));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1744126110 ^ -1744305370));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374739794));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852196870));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(830003018 ^ 830106260));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(2135267997 ^ 2135368917));


            } catch (System.Exception) {



            } finally {
                DataAccess.DataHelper.MainConnection.Close();
            }
        }


        /// <summary>
        /// Runs 58 commands in the listed order and then sets the FactorFinanceDebtor flag on
        /// DisplayData. Because that flag code sits after the try/finally, it runs even if the
        /// catch stopped the list part way.
        /// </summary>
        public static void ApplyFactorFinanceDebtorSetting() {
            try {

                DataAccess.DataHelper.BuildBackupFolderPath(DataAccess.DataHelper.BackupKind.SchemaUpdate, Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461326026), true);
                ValdaLor.Code.Utils.OpenConnection();
                // A throw from any command in this list jumps straight to the catch and skips
                // every later command for this call, so the order here sets how far the list gets
                // before a failure.
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644436402));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(689264228 ^ 689432856));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-632566290 ^ -632746654));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(619731841 ^ 619879119));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090100520));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-578667607 ^ -578750181));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362290267));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(1988236148 ^ 1988155172));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(1046447736 ^ 1046299284));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-2126235505 ^ -2126053749));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31141276));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356434948));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504668771));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090102300));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1930339570 ^ -1930194304));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-298533081 ^ -298420981));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768828159));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(876662852 ^ 876747716));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1744126110 ^ -1744276612));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312196303));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837366322));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356437388));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(1663411617 ^ 1663527717));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1048495741 ^ -1048316161));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(559193677 ^ 559304281));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415230338));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303143327));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(1988236148 ^ 1988149594));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1594088424 ^ -1593903472));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-2099190044 ^ -2099104404));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571704261));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(601326409 ^ 601184051));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(322992122 << 5 ^ 1745627850));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(395924449 ^ 396068309));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1699505938 ^ -1699656094));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1211302887 ^ -1211225155));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364777442));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523303847));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(297802909 ^ 297977139));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725531556));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768832223));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635610548));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907126066));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039359842));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(2128312169 ^ 2128194235));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156848122));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(1982050530 ^ 1981902342));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(~-280075468 ^ 280198399));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1685063782 ^ -1685252240));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-298533081 ^ -298426783));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(2128312169 ^ 2128188873));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-712976130 ^ -712885342));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534020646));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1338806415 ^ -1338930261));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(~-280075468 ^ 280197467));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039353404));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1506937551 ^ -1506864513));
                // Final command; only when this returns normally have all 58 commands run.
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919032888));
            } catch (System.Exception) {



            } finally {
                // Closes the connection before the DisplayData updates below, so those updates run
                // with MainConnection already closed.
                DataAccess.DataHelper.MainConnection.Close();
            }
            // Reached after the finally, whether the commands all ran or not; the value 1 is
            // written to the shared DisplayData instance first.
            ValdaLor.Code.Utils.DisplayData.FactorFinanceDebtor = 1;
            // Save is called after the flag is set and before Read, so the new value of 1 has
            // already been passed to Save when Read runs.
            ValdaLor.Code.Utils.DisplayData.Save();
            ValdaLor.Code.Utils.DisplayData.Read();


        }




        /// <summary>
        /// Runs two commands and then LoadSeats with 12. LoadSeats is inside the try, so a throw
        /// from it is also caught here, and the connection is still closed afterwards.
        /// </summary>
        public static void ExecuteSchemaUpdateThree() {
            try {

                DataAccess.DataHelper.BuildBackupFolderPath(DataAccess.DataHelper.BackupKind.SchemaUpdate, Strings.StringLookup.Lookup(2135267997 ^ 2135388687), true);
                ValdaLor.Code.Utils.OpenConnection();
                // Both commands run before LoadSeats; if either throws, LoadSeats is not called on
                // this run.
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907121096));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1772053787 ^ -1771932673));
                // Called while the connection opened above is still open, since the finally that
                // closes it runs only after this call returns or throws.
                LoadSeats(12);


            } catch (System.Exception) {



            } finally {
                DataAccess.DataHelper.MainConnection.Close();
            }
        }


        /// <summary>
        /// Same shape as ApplyFactorFinanceDebtorSetting, with six commands, and it ends by setting
        /// PreDebtor on DisplayData instead.
        /// </summary>
        public static void ApplyPreDebtorSetting() {
            try {

                DataAccess.DataHelper.BuildBackupFolderPath(DataAccess.DataHelper.BackupKind.SchemaUpdate, Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5635001), true);
                ValdaLor.Code.Utils.OpenConnection();
                // Runs first of the six; a failure here or in any later command skips the rest and
                // goes to the catch.
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-2003487257 ^ -2003313563));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(159332225 ^ 159243901));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(1995763990 ^ 1995840404));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608722039));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-578667607 ^ -578760671));
                DataAccess.DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(297802909 ^ 297988243));


            } catch (System.Exception) {

            } finally {
                // Closes the connection on both success and failure before the flag below is set.
                DataAccess.DataHelper.MainConnection.Close();
            }
            // Sits after the finally, so the flag becomes 1 even when a command threw. Save and
            // then Read follow in the same order as in the factor-finance routine.
            ValdaLor.Code.Utils.DisplayData.PreDebtor = 1;
            ValdaLor.Code.Utils.DisplayData.Save();
            ValdaLor.Code.Utils.DisplayData.Read();


        }



    }
}
