/*
 * Runs database maintenance routines through DataHelper, plus a helper that finds a form's
 * position in UserAccess.AccessForms. Each of the thirteen public static routines has the same
 * shape. It calls BuildBackupFolderPath with BackupKind.Maintenance and a looked-up string, then
 * Utils.OpenConnection, then a fixed, ordered series of ExecuteCommand calls whose texts come from
 * Strings.StringLookup. It then closes the shared MainConnection in a finally block. Because they
 * share that one connection and each closes it on exit, the routines are meant to run one at a
 * time, and none leaves the connection open for the caller.
 */
using DataAccess;
using System;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace Access.Maintenance
{
    partial class DatabaseMaintenance : DataHelper
    {
        /// <summary>
        /// Returns the index of the first entry in UserAccess.AccessForms that
        /// FormNameMatcher.MatchesName accepts for formName, or -1 when none does, as
        /// Array.FindIndex defines.
        /// </summary>
        private static int FindAccessFormIndex(string formName)
        {
            // The matcher carries the name being searched for, because Array.FindIndex hands the
            // predicate only the array element.
            var matcher = new FormNameMatcher();
            // TargetName must be set before the search, since MatchesName is bound to this
            // instance and reads its state on every call.
            matcher.TargetName = formName;
            // Array.FindIndex throws ArgumentNullException if AccessForms is null, and it stops at
            // the first match, so duplicate names yield the lowest index.
            return Array.FindIndex(UserAccess.AccessForms, matcher.MatchesName);
        }
        
        /// <summary>
        /// Runs four commands in the fixed order shown, with the same backup, open, execute and
        /// close steps as every routine below.
        /// </summary>
        public static void RefreshAccessTables()
        {
            try
            {
                // This call sits inside the try, so if it throws, the connection is never opened
                // and no command runs, yet the finally block still calls Close.
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(1079238550 ^ 1079098620), true);
                // Opening comes after the backup-path step and before the first command, so each
                // ExecuteCommand below relies on the connection opened here.
                ValdaLor.Code.Utils.OpenConnection();

                // Each Lookup key is a constant integer expression, and changing any operand may
                // select a different entry. Commands run one at a time, and this method wraps them
                // in no transaction. If the third of four throws, the fourth never runs, and
                // control passes to the catch and then the finally.
                ExecuteCommand(Strings.StringLookup.Lookup(812841301 ^ 812685869));
                ExecuteCommand(Strings.StringLookup.Lookup(1079238550 ^ 1079098468));
                ExecuteCommand(Strings.StringLookup.Lookup(-1338806415 ^ -1338962991));
                ExecuteCommand(Strings.StringLookup.Lookup(2024106954 ^ 2024214220));
            }
            catch (Exception ex)
            {
                
            }
            finally
            {
                // Runs on success and on failure alike, so the shared connection is closed
                // whichever command stopped the sequence.
                MainConnection.Close();
            }
        }
        /// <summary>
        /// Six commands run after the backup and open steps. An exception at any step skips the
        /// remaining ones, and the method still returns without rethrowing.
        /// </summary>
        public static void SeedDefaultRoles()
        {
            try
            {
                // The key here is built with unchecked negation. Keep the unchecked context so the
                // expression still compiles unchanged.
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940138237), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(-1798085353 ^ -1798242155));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329734204));
                ExecuteCommand(Strings.StringLookup.Lookup(-1699505938 ^ -1699614592));
                ExecuteCommand(Strings.StringLookup.Lookup(419326159 ^ 419169167));
                ExecuteCommand(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311772492));
                ExecuteCommand(Strings.StringLookup.Lookup(1995763990 ^ 1995866536));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Runs three commands. Because MainConnection is closed at the end, a caller that opened
        /// it earlier must reopen it before further use.
        /// </summary>
        public static void PurgeExpiredSessions()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(2136573552 >> 2 ^ 533991942), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(1079238550 ^ 1079094334));
                ExecuteCommand(Strings.StringLookup.Lookup(159332225 ^ 159204259));
                ExecuteCommand(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31170550));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }
        /// <summary>
        /// Eight commands run in sequence, so their order matters when one depends on what an
        /// earlier one leaves in the database.
        /// </summary>
        public static void MigrateLegacyAccess()
        {
            try
            {
                // This string argument is looked up before the connection opens, so a failing
                // lookup here means no command runs.
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(2128312169 ^ 2128151061), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31170238));
                ExecuteCommand(Strings.StringLookup.Lookup(1328762817 ^ 1328626117));
                ExecuteCommand(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19113460));
                ExecuteCommand(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837321310));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382408179));
                ExecuteCommand(Strings.StringLookup.Lookup(-677408946 ^ -677515058));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608731905));
                ExecuteCommand(Strings.StringLookup.Lookup(52198636 ^ 52362748));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Runs eight commands, whose keys mix XOR, shift, complement and unchecked addition. Each
        /// must stay exactly as written to reach the same Lookup entries.
        /// </summary>
        public static void RebuildAuditLog()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(-1718308644 ^ -1718210190), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(-1535538110 ^ -1535439362));
                ExecuteCommand(Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635476934));
                ExecuteCommand(Strings.StringLookup.Lookup(~22690189 ^ -22592078));
                ExecuteCommand(Strings.StringLookup.Lookup(-710394759 >> 1 ^ -355034538));
                ExecuteCommand(Strings.StringLookup.Lookup(297802909 ^ 297901073));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364756796));
                ExecuteCommand(Strings.StringLookup.Lookup(419326159 ^ 419225643));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919053942));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// The longest sequence, with fifteen commands. A failure at command n leaves commands n+1
        /// through fifteen unrun, and the catch gives the caller no sign of which step stopped.
        /// </summary>
        public static void UpdateMenuPermissions()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039382010), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635630652));
                ExecuteCommand(Strings.StringLookup.Lookup(419326159 ^ 419226237));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694087597));
                ExecuteCommand(Strings.StringLookup.Lookup(~-1751100720 ^ 1750935203));
                ExecuteCommand(Strings.StringLookup.Lookup(-1930339570 ^ -1930180178));
                ExecuteCommand(Strings.StringLookup.Lookup(435620426 ^ 435525818));
                ExecuteCommand(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19091020));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105761996));
                ExecuteCommand(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907144680));
                ExecuteCommand(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156828756));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919049944));
                ExecuteCommand(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156830368));
                ExecuteCommand(Strings.StringLookup.Lookup(1973879806 ^ 1973787896));
                ExecuteCommand(Strings.StringLookup.Lookup(-1035863727 ^ -1035773165));
                ExecuteCommand(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19102532));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }
        
        /// <summary>
        /// Six commands run in order after the backup-path step. The exception variable in the
        /// catch is not read.
        /// </summary>
        public static void ArchiveOldOrders()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(-712976130 ^ -712871744), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(-2000289735 ^ -2000377739));
                ExecuteCommand(Strings.StringLookup.Lookup(601326409 ^ 601172879));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501967716));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055315047));
                ExecuteCommand(Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224382991));
                ExecuteCommand(Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511561091));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Runs three commands. Even if OpenConnection itself throws, the finally block still calls
        /// MainConnection.Close.
        /// </summary>
        public static void CleanupTempTables()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(-777998655 ^ -777911221), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336588483));
                ExecuteCommand(Strings.StringLookup.Lookup(1764068568 ^ 1764173770));
                ExecuteCommand(Strings.StringLookup.Lookup(1982050530 ^ 1981881186));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Three commands run in the same open, execute and close pattern as the routines above.
        /// </summary>
        public static void SyncReportDefinitions()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(1995763990 ^ 1995856578), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362312945));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477617007));
                ExecuteCommand(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939159386));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Five commands run in order. If this is called while another routine is using
        /// MainConnection, the Close in the finally would close it under that routine too.
        /// </summary>
        public static void ResetSequenceCounters()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112464141), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485920564));
                ExecuteCommand(Strings.StringLookup.Lookup(-2099190044 ^ -2099099600));
                ExecuteCommand(Strings.StringLookup.Lookup(~22690189 ^ -22582804));
                ExecuteCommand(Strings.StringLookup.Lookup(-1211302887 ^ -1211216761));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055308863));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Runs three commands, each with its own Lookup key. Only the backup-path argument and the
        /// command keys distinguish this routine from the others.
        /// </summary>
        public static void ReindexCustomerData()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105816659), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364768104));
                ExecuteCommand(Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504684295));
                ExecuteCommand(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939161418));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Three commands run in sequence. Whatever an earlier command changed stays as
        /// ExecuteCommand left it if a later command fails.
        /// </summary>
        public static void RepairForeignKeys()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(-1506937551 ^ -1506852667), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85486348));
                ExecuteCommand(Strings.StringLookup.Lookup(1663411617 ^ 1663505373));
                ExecuteCommand(Strings.StringLookup.Lookup(-1338806415 ^ -1338910331));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Runs four commands after the backup-path step. As in the other routines, the method
        /// itself returns no result to show whether they succeeded.
        /// </summary>
        public static void VerifyBackupIntegrity()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.Maintenance, Strings.StringLookup.Lookup(617303486 ^ 617216762), true);
                ValdaLor.Code.Utils.OpenConnection();

                ExecuteCommand(Strings.StringLookup.Lookup(617303486 ^ 617216748));
                ExecuteCommand(Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31804382));
                ExecuteCommand(Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651841453));
                ExecuteCommand(Strings.StringLookup.Lookup(619731841 ^ 619897641));
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Closing here ends every routine, so each one opens the connection itself and
                // does not depend on state left by another.
                MainConnection.Close();
            }
        }

    }

}
