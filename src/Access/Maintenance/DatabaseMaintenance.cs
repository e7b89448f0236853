/*
 * Keeps an OLE DB database in step with the program by running schema checks and ordered upgrade
 * steps over the shared MainConnection. Every SQL statement and version string comes from
 * Strings.StringLookup.Lookup, keyed by integer expressions, so the statements themselves do not
 * appear in this code. Initialize runs existence, export, version and repair checks in a fixed
 * order between opening a connection and closing MainConnection. DispatchCommand compares one
 * stored version against a list of thresholds and runs each matching step in list order.
 * EnsureSchema opens and closes the connection itself, CheckSchemaVersion relies on a connection
 * its caller has opened, and BuildScript only concatenates strings and runs no command itself.
 */
using System.Data.OleDb;

namespace Access.Maintenance
{
    internal partial class DatabaseMaintenance : DataAccess.DataHelper
    {
        /// <summary>
        /// Runs two check-then-create pairs on MainConnection. Each scalar result is cast to int,
        /// and when it is zero the paired non-query runs. The method opens the connection itself,
        /// and OleDbConnection.Open throws if the connection is already open, so callers must not
        /// hold it open.
        /// </summary>
        public static void EnsureSchema()
        {
            MainConnection.Open();
            // The scalar must come back as a boxed int. Only a zero result triggers the statement
            // below; any other value leaves the database untouched.
            if ((int)new OleDbCommand(Strings.StringLookup.Lookup(-2003487257 ^ -2003340843), MainConnection).ExecuteScalar() == 0)
            {
                new OleDbCommand(Strings.StringLookup.Lookup(-1527830779 ^ -1527946331), MainConnection).ExecuteNonQuery();
            }
            // This check does not depend on the first one. Both pairs run on every call, in this
            // order.
            if ((int)new OleDbCommand(Strings.StringLookup.Lookup(-2126235505 ^ -2126086525), MainConnection).ExecuteScalar() == 0)
            {
                new OleDbCommand(Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1502009910), MainConnection).ExecuteNonQuery();
            }
            MainConnection.Close();
        }

        /// <summary>
        /// Builds one string by alternating fixed looked-up fragments with ComposeLabel results,
        /// each ComposeLabel call taking a pair of looked-up strings. The order of the + operands
        /// is the order of the output text, so adding a piece means inserting both a fragment and a
        /// ComposeLabel call at the right position.
        /// </summary>
        public static string BuildScript()
        {
            // The unchecked context lets a key expression such as -1715201060 - 885582171, which
            // falls below int.MinValue, wrap around instead of being rejected as constant
            // overflow. Any edited key expression must keep the same wrapped value.
            return unchecked(Strings.StringLookup.Lookup(1107378954 - -941892597 ^ 2049384921) + ComposeLabel(Strings.StringLookup.Lookup(1906049854 ^ 1906100664), Strings.StringLookup.Lookup(-1699505938 ^ -1699618906)) + Strings.StringLookup.Lookup(-523379465 ^ -523265115) + ComposeLabel(Strings.StringLookup.Lookup(1488533023 ^ 1488481071), Strings.StringLookup.Lookup(1988236148 ^ 1988121624)) + Strings.StringLookup.Lookup(1497746464 ^ 1497860978) + ComposeLabel(Strings.StringLookup.Lookup(-710394759 >> 1 ^ -355122578), Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19110414)) + Strings.StringLookup.Lookup(-1715201060 - 885582171 ^ 1694070227) + ComposeLabel(Strings.StringLookup.Lookup(322992122 << 5 ^ 1745855360), Strings.StringLookup.Lookup(-852083578 ^ -852198656)) + Strings.StringLookup.Lookup(-1798085353 ^ -1798233531) + ComposeLabel(Strings.StringLookup.Lookup(-1715201060 - 885582171 ^ 1694133297), Strings.StringLookup.Lookup(419326159 ^ 419180397)) + Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336562953) + ComposeLabel(Strings.StringLookup.Lookup(756291079 >> 1 ^ 378229797), Strings.StringLookup.Lookup(-25727230 + 1486962492 ^ 1461381506)) + Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312162287) + ComposeLabel(Strings.StringLookup.Lookup(617303486 ^ 617229766), Strings.StringLookup.Lookup(725377512 ^ 725493272)) + Strings.StringLookup.Lookup(1663411617 ^ 1663558387) + ComposeLabel(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907155566), Strings.StringLookup.Lookup(725377512 ^ 725494260)) + Strings.StringLookup.Lookup(-1912051834 ^ -1911938860) + ComposeLabel(Strings.StringLookup.Lookup(1207511013 + 1515863608 ^ -1571682419), Strings.StringLookup.Lookup(1642317394 << 4 ^ 507391336)) + Strings.StringLookup.Lookup(1191804040 + 173049134 ^ 1364739812) + ComposeLabel(Strings.StringLookup.Lookup(1816610964 ^ 1816537448), Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328119816)) + Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511516879) + ComposeLabel(Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340893461), Strings.StringLookup.Lookup(361801021 ^ 361950549)) + Strings.StringLookup.Lookup(1501862988 ^ 1502010142) + ComposeLabel(Strings.StringLookup.Lookup(2128312169 ^ 2128223675), Strings.StringLookup.Lookup(725377512 ^ 725494174)) + Strings.StringLookup.Lookup(-1744126110 ^ -1744242640) + ComposeLabel(Strings.StringLookup.Lookup(2129416022 ^ 2129472666), Strings.StringLookup.Lookup(1982050530 ^ 1981937766)) + Strings.StringLookup.Lookup(1642317394 << 4 ^ 507388530) + ComposeLabel(Strings.StringLookup.Lookup(159332225 ^ 159274207), Strings.StringLookup.Lookup(297802909 ^ 297948169)) + Strings.StringLookup.Lookup(1973879806 ^ 1973765292) + ComposeLabel(Strings.StringLookup.Lookup(-388736297 - -1480001557 ^ 1091174556), Strings.StringLookup.Lookup(-379150090 + -348156870 ^ -727423596)) + Strings.StringLookup.Lookup(1973879806 ^ 1973765292) + ComposeLabel(Strings.StringLookup.Lookup(-1535538110 ^ -1535578450), Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132828297)) + Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415193782) + ComposeLabel(Strings.StringLookup.Lookup(-779443986 - -1885419413 ^ 1105902659), Strings.StringLookup.Lookup(-995025195 >> 2 ^ -248639635)) + Strings.StringLookup.Lookup(1988236148 ^ 1988121638) + ComposeLabel(Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039320976), Strings.StringLookup.Lookup(1629920559 ^ 1629803999)) + Strings.StringLookup.Lookup(~290223424 ^ -290337299) + ComposeLabel(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092873020), Strings.StringLookup.Lookup(1207511013 + 1515863608 ^ -1571737835)) + Strings.StringLookup.Lookup(756291079 >> 1 ^ 378031185) + ComposeLabel(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435756480), Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120306425)) + Strings.StringLookup.Lookup(1988236148 ^ 1988121638) + ComposeLabel(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092868648), Strings.StringLookup.Lookup(940260233 ^ 940143325)) + Strings.StringLookup.Lookup(-416880767 ^ -417026329));
        }

        /// <summary>
        /// Reads the stored version once, then walks a fixed list of thresholds and calls a step
        /// whenever IsVersionOlder returns true for the stored value against that step's threshold.
        /// The list order is the execution order, so a step inserted in the list runs after every
        /// step above it.
        /// </summary>
        public static void DispatchCommand()
        {
            // Every comparison below uses this single value. A step that changes the stored
            // version does not stop later steps in the same call.
            string version = ReadFirstString();
            // Each threshold is checked on its own, with no else. A database several versions
            // behind therefore runs every step whose check passes, one after another.
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768860669)))
            {
                RefreshAccessTables();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919070304)))
            {
                SeedDefaultRoles();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(2136573552 >> 2 ^ 533997626)))
            {
                PurgeExpiredSessions();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-777998655 ^ -777853063)))
            {
                // Steps are plain calls with no error handling here. An exception from any step
                // ends the walk, and the steps below it do not run in that call.
                MigrateLegacyAccess();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156883132)))
            {
                RebuildAuditLog();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364740202)))
            {
                UpdateMenuPermissions();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(159332225 ^ 159219311)))
            {
                ArchiveOldOrders();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-416880767 ^ -417026687)))
            {
                CleanupTempTables();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(1559098692 ^ 1559215958)))
            {
                SyncReportDefinitions();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312162969)))
            {
                ResetSequenceCounters();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-298533081 ^ -298388207)))
            {
                ReindexCustomerData();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-1744126110 ^ -1744243414)))
            {
                RepairForeignKeys();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(756291079 >> 1 ^ 378028377)))
            {
                VerifyBackupIntegrity();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(297802909 ^ 297948913)))
            {
                ExecuteSchemaUpdateOne();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-611853266 ^ -612002224)))
            {
                ExecuteSchemaUpdateTwo();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303104625)))
            {
                ApplyFactorFinanceDebtorSetting();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(876662852 ^ 876780262)))
            {
                ExecuteSchemaUpdateThree();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-1527830779 ^ -1527943759)))
            {
                ApplyPreDebtorSetting();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091119146)))
            {
                ApplyMigrationStepOne();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-712976130 ^ -712863194)))
            {
                ApplyMigrationStepTwo();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(-2126235505 ^ -2126089627)))
            {
                ApplyMigrationStepThree();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(1906049854 ^ 1906198978)))
            {
                ApplyFinalMigration();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(2100587739 ^ 2100701141)))
            {
                CreateCoreTables();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(1394794025 ^ 1394644233)))
            {
                CreateLookupTables();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725494490)))
            {
                CreateReportTables();
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(876662852 ^ 876780288)))
            {
                // This is the last check. The method neither closes the connection nor writes a
                // new version afterwards.
                CreateIndexTables();
            }
        }

        /// <summary>
        /// Runs startup maintenance in a fixed sequence: table existence, status export and backup,
        /// the schema version check, then check and repair. CheckSchemaVersion opens nothing
        /// itself, so it must stay after OpenConnection and before the Close below.
        /// </summary>
        public static void Initialize()
        {
            ValdaLor.Code.Utils.OpenConnection();
            EnsureTableExists();
            ExportStatusAndBackup();
            CheckSchemaVersion();
            CheckAndRepairDatabase();
            // Closed only after all four steps have run, so they share whatever connection state
            // the steps above left.
            MainConnection.Close();
        }

        /// <summary>
        /// Reads the stored version, falling back to a looked-up default. When that version is
        /// older than a fixed threshold, it probes with a query and runs two commands if the probe
        /// throws. It uses MainConnection as it finds it, without opening or closing it.
        /// </summary>
        private static void CheckSchemaVersion()
        {
            // This default is kept whenever the read below fails, so an unreadable version is
            // compared as this value.
            string version = Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329741970);

            OleDbCommand command = new OleDbCommand(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374793446), MainConnection);
            try
            {
                // When the query returns no row, ExecuteScalar gives null and ToString throws. The
                // empty catch swallows that and any other error, leaving the default in place.
                version = command.ExecuteScalar().ToString();
            }
            catch
            {
            }
            if (IsVersionOlder(version, Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635581732)))
            {
                bool tableMissing = false;
                command = new OleDbCommand(Strings.StringLookup.Lookup(1982050530 ^ 1981938478), MainConnection);
                try
                {
                    // The probe's result is ignored; only whether it throws matters.
                    command.ExecuteScalar();
                }
                catch
                {
                    // Any exception sets the flag, whether it comes from the query itself or from
                    // the connection.
                    tableMissing = true;
                }
                if (tableMissing)
                {
                    // The two statements run in this order through ExecuteCommand, and only after
                    // a failed probe. When the probe succeeds, the database is left as it is.
                    ExecuteCommand(Strings.StringLookup.Lookup(-578667607 ^ -578783307));
                    ExecuteCommand(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311780472));
                }
            }
        }
    }
}
