/*
 * Runs one-off schema and data steps against an OLE DB database and reads subject records from the
 * manuproject table. Each Create method has the same shape: build a backup folder path, open the
 * connection, run a fixed sequence of statements through ExecuteCommand, swallow any exception and
 * close MainConnection in finally. A statement that throws stops every statement after it in that
 * method, and the caller never sees the error. CreateReportTables and CreateIndexTables hand the
 * still-open connection to a helper that numbers new FinTrans rows from the current row count. The
 * read methods each open the connection, fill a list from a data reader, then close the reader and
 * the connection.
 */
using ValdaLor.Code;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Entities;
using DataAccess;
using CourseCatalog;
using SubjectCatalog;

namespace Access.Maintenance
{
    partial class DatabaseMaintenance : DataHelper
    {
        /// <summary>
        /// Creates three tables with identical column lists that differ only in table name. If one
        /// CREATE throws, the tables after it are not created in this run.
        /// </summary>
        private static void CreateCoreTables()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.SchemaUpdate, "CoreTables", true);
                Utils.OpenConnection();
                ExecuteCommand("CREATE TABLE GlobalSeller(Code Char(15), Name NVarChar(30), Phone NVarChar(20), Mobile NVarChar(20), Address NVarChar(50), City Char(15), State Char(15), Country Char(15), ZipCode Char(15), WebSite Char(30), eMail Char(30), Remarks NVarChar(50), Deleted bit)");
                ExecuteCommand("CREATE TABLE GlobalBuyer(Code Char(15), Name NVarChar(30), Phone NVarChar(20), Mobile NVarChar(20), Address NVarChar(50), City Char(15), State Char(15), Country Char(15), ZipCode Char(15), WebSite Char(30), eMail Char(30), Remarks NVarChar(50), Deleted bit)");
                ExecuteCommand("CREATE TABLE GlobalSupplier(Code Char(15), Name NVarChar(30), Phone NVarChar(20), Mobile NVarChar(20), Address NVarChar(50), City Char(15), State Char(15), Country Char(15), ZipCode Char(15), WebSite Char(30), eMail Char(30), Remarks NVarChar(50), Deleted bit)");
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs whether the statements finished or an exception was swallowed, so the
                // connection is not left open after the method returns.
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Creates no tables. It sets UpdatedDate to the current time on every row of ten tables,
        /// in the order listed.
        /// </summary>
        static void CreateLookupTables()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.SchemaUpdate, "LookupTables", true);
                Utils.OpenConnection();

                ExecuteCommand("UPDATE GIRO SET UpdatedDate=Now()");
                ExecuteCommand("UPDATE CN SET UpdatedDate=Now()");
                ExecuteCommand("UPDATE DN SET UpdatedDate=Now()");
                ExecuteCommand("UPDATE CS SET UpdatedDate=Now()");
                ExecuteCommand("UPDATE RR SET UpdatedDate=Now()");
                ExecuteCommand("UPDATE PD SET UpdatedDate=Now()");
                ExecuteCommand("UPDATE CT SET UpdatedDate=Now()");
                ExecuteCommand("UPDATE AP SET UpdatedDate=Now()");
                ExecuteCommand("UPDATE AR SET UpdatedDate=Now()");
                ExecuteCommand("UPDATE GL SET UpdatedDate=Now()");
            }
            catch (Exception)
            {
            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Creates three tables and a stored procedure, adds three FinItems columns and changes the
        /// type of CASH.Param4. Its last step inserts default FinTrans rows.
        /// </summary>
        static void CreateReportTables()
        {

            try
            {
                BuildBackupFolderPath(BackupKind.SchemaUpdate, "ReportTables", true);
                Utils.OpenConnection();

                ExecuteCommand("CREATE TABLE BankSubLedger(AutoCounter int, Date datetime, TransRef Char(13), MainSubID Char(15), SubID Char(15), Debit Double, Credit Double, Description NVarChar(50), CompanyID Char(15), BranchID Char(15), DeptID Char(15), ProjID Char(15), Remarks NVarChar(50), WhoModified Char(20), UpdatedDate DateTime, DocID Char(3), DocRef Char(15), AutoManual Char(4), Deleted bit, PostedDate DateTime)");
                ExecuteCommand("CREATE TABLE CashSubLedger(AutoCounter int, Date datetime, TransRef Char(13), MainSubID Char(15), SubID Char(15), Debit Double, Credit Double, Description NVarChar(50), CompanyID Char(15), BranchID Char(15), DeptID Char(15), ProjID Char(15), Remarks NVarChar(50), WhoModified Char(20), UpdatedDate DateTime, DocID Char(3), DocRef Char(15), AutoManual Char(4), Deleted bit, PostedDate DateTime)");
                ExecuteCommand("CREATE TABLE GLBatches(AutoCounter int, Date DateTime, BatchRef Char(13), DebitTotal Double, CreditTotal Double, BatchStatus Char(1), PostingStatus Char(1), WhoPosted NVarChar(10), ProcessDay Char(1), Decription NVarChar(20), Remarks NVarChar(50), WhoModified Char(20), UpdatedDate DateTime, DocID Char(3), DocRef Char(15), AutoManual Char(4), Deleted bit, PostedDate DateTime)");
                ExecuteCommand("CREATE PROC Foreign_Key_Init AS SELECT 1");
                ExecuteCommand("ALTER TABLE FinItems ADD COLUMN LastPayCode Char(15)");
                ExecuteCommand("ALTER TABLE FinItems ADD COLUMN LastBankCode Char(15)");
                ExecuteCommand("ALTER TABLE FinItems ADD COLUMN LastCashCode Char(15)");
                ExecuteCommand("ALTER TABLE CASH ALTER COLUMN Param4 Char(20)");

                // Reached only if all eight statements above succeeded, because the first
                // exception jumps straight to the empty catch.
                InsertDefaultRows();
            }
            catch (Exception)
            {
            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Expects MainConnection to be open already; CreateReportTables calls it inside its try
        /// block, before its finally closes the connection.
        /// </summary>
        private static void InsertDefaultRows()
        {
            // Counts existing rows so the new rows get AutoCounter values just past that count.
            OleDbCommand cmd = new OleDbCommand("SELECT COUNT(AutoCounter) FROM FinTrans", MainConnection);
            int autoCounter = 1;

            try
            {
                // With 4 existing rows this yields 5, so the five inserts below use 5 through 9.
                // If the query or the cast throws, the value stays 1.
                autoCounter = (int)cmd.ExecuteScalar() + 1;
            }
            catch
            {
            }

            // Placeholder {0} is the counter, {1} the item text and {2} the code. {3} and {4} go
            // inside quotes, while {5} and {6} are inserted bare.
            string sSql = "INSERT INTO FinTrans VALUES({0}, '{1}', Now(), '{2}', 0, \"Settled\", \"Posted\", Null, 0, '{3}', '', 0, '{4}', '', '', '01/01/3000', {5}, {6}, '', '', '1899-12-30 00:00:00', 'FinInv', '0481-01', 'POS', 1, 'POS', '', '')";

            // autoCounter++ passes the current value and then advances it for the next row.
            // string.Format writes the bool arguments as False and True.
            ExecuteCommand(string.Format(sSql, autoCounter++, "FinItemPurchase", "0501", false, "POS", false, true));
            ExecuteCommand(string.Format(sSql, autoCounter++, "FinItemSales", "0501", false, "POS", false, true));
            ExecuteCommand(string.Format(sSql, autoCounter++, "FinItemPurchase", "0591-01", false, "POS", false, true));
            ExecuteCommand(string.Format(sSql, autoCounter++, "FinItemSales", "0591-01", false, "POS", false, true));
            ExecuteCommand(string.Format(sSql, autoCounter++, "FinItemPurchase", "0591-02", false, "POS", false, true));
        }

        /// <summary>
        /// Adds one CompanyDetail row and then the seed FinTrans rows, using the same open, swallow
        /// and close pattern as the other Create methods.
        /// </summary>
        private static void CreateIndexTables()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.SchemaUpdate, "IndexTables", true);
                Utils.OpenConnection();

                ExecuteCommand("INSERT INTO CompanyDetail(CompanyCode, CompanyName, CreateDate) VALUES ('mine', '我的公司', Now())");

                // Skipped if the CompanyDetail insert throws.
                InsertSeedRows();
            }
            catch (Exception)
            {

            }
            finally
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Numbers rows the same way as InsertDefaultRows, by counting FinTrans rows and starting
        /// one above the count. It relies on the connection opened by CreateIndexTables.
        /// </summary>
        private static void InsertSeedRows()
        {
            OleDbCommand cmd = new OleDbCommand("SELECT COUNT(AutoCounter) FROM FinTrans", MainConnection);
            int autoCounter = 1;

            try
            {
                autoCounter = (int)cmd.ExecuteScalar() + 1;
            }
            catch
            {
            }

            // Only the counter {0}, the code {1} and the text {2} vary; every other column is
            // fixed in the template.
            string sSql = "INSERT INTO FinTrans VALUES({0}, 'FinItemPos', Now(), 'RC', 0, \"FC\", \"Unposted\", Null, 0, '{1}', '', 0, '{2}', 'Normal', '0582-02-06', '',  Now(), '', '',  'FinInv', '0482-01', 'N', 0, 'POS', 'POS', '')";

            // Twelve rows follow, numbered consecutively from the starting counter. Some code/text
            // pairs repeat, and each repeat still gets its own counter value.
            ExecuteCommand(string.Format(sSql, autoCounter++, "0501", "Admin"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0501", "Admin"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0591-01", "InvCont"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0591-02", "DataEntry"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0591-06-13", "Male"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0591-06-20", "Special"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0591-06-28", "Special"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0582-02-06", "SalesCont"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0582-02-11", "InvCont"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0582-02-12", "DataEntry"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0582-02-12", "Admin"));
            ExecuteCommand(string.Format(sSql, autoCounter++, "0582-02-12", "Special"));
        }

        /// <summary>
        /// Forwards subID unchanged to AccessChecker.CheckSubLedgerIsInUsed and returns its answer.
        /// </summary>
        public static bool Check021(int subID)
        {
            return AccessChecker.CheckSubLedgerIsInUsed(subID);
        }

        /// <summary>
        /// Forwards subID unchanged to AccessChecker.HasPageAccess.
        /// </summary>
        public static bool HasPageAccess(int subID)
        {
            return AccessChecker.HasPageAccess(subID);
        }

        public static List<CourseItem> GetSubjectsByCategory(int subMaster)
        {
            string sSqlCode = "";

            // A value of zero or below leaves the WHERE clause empty, so every manuproject row is
            // returned. For 7 the query ends in " WHERE SubMasterID=7".
            if (subMaster > 0)
            {
                sSqlCode = " WHERE SubMasterID=" + subMaster.ToString();
            }

            List<CourseItem> pjList = new List<CourseItem>();

            Utils.OpenConnection();

            OleDbDataReader dr = (new OleDbCommand("SELECT SubID, Code, Name, SubMaster, CreateDate, WhoCreate, WhoModify FROM manuproject" + sSqlCode, MainConnection)).ExecuteReader();
            while (dr.Read())
            {
                string id = "";

                // The SubMaster value is compared as text. A row whose value reads as neither
                // "True" nor "False" (for example a null, which gives an empty string) keeps an
                // empty id.
                if (dr["SubMaster"].ToString() == "True")
                {
                    id = Utils.SortLetter2LanguageID;
                }
                else if (dr["SubMaster"].ToString() == "False")
                {
                    id = Utils.SortLetter1LanguageID;
                }

                // Fields are reused for other data: Location holds CreateDate as text and Remarks
                // holds the language ID chosen above. Code and Name are trimmed, but WhoCreate is
                // not.
                CourseItem project = new CourseItem()
                {
                    SubID = (int)dr["SubID"],
                    Title = dr["Code"].ToString().Trim(),
                    SubName = dr["Name"].ToString().Trim(),
                    Location = dr["CreateDate"].ToString().Trim(),
                    Teacher = dr["WhoCreate"].ToString(),
                    Remarks = id
                };

                pjList.Add(project);
            }
            dr.Close();
            MainConnection.Close();

            return pjList;
        }

        /// <summary>
        /// Returns a clause with a leading space, ready to append to a query. With Sort1 "Name",
        /// SortAsc1 false, Sort2 "Code" and SortAsc2 true, the result is " ORDER BY Name DESC, Code
        /// ASC".
        /// </summary>
        public static string BuildSortClause(string defaultSort, bool defaultAsc, SearchFilter filter)
        {
            string sortClause = " ORDER BY ";
            string sortField = filter.Sort1 ?? defaultSort;
            // When Sort1 is null, both the field and the direction come from the defaults and
            // SortAsc1 is ignored.
            bool sortAsc = filter.Sort1 == null ? defaultAsc : filter.SortAsc1;
            sortClause = sortClause + sortField + (sortAsc ? " ASC" : " DESC");

            // A second key is added only when Sort1 is set and Sort2 differs from it. With no
            // Sort1, Sort2 is dropped even if it is set.
            if (filter.Sort1 != null && filter.Sort1 != filter.Sort2)
            {
                sortClause += filter.Sort2 == null ? "" : ", " + filter.Sort2 + (filter.SortAsc2 ? " ASC" : " DESC");
            }

            return sortClause;
        }

        public static List<CourseItem> GetAllSubjects()
        {
            List<CourseItem> subjects = new List<CourseItem>();

            Utils.OpenConnection();

            OleDbDataReader dr = (new OleDbCommand("SELECT SubID, Code, Name FROM manuproject", MainConnection)).ExecuteReader();
            while (dr.Read())
            {
                string name = dr["Code"].ToString();

                // Only when ShowMobile is 2 and Name is non-empty is the name appended. Code "A1"
                // with Name "Math" gives "A1 - Math"; otherwise the label is just the code.
                if (Utils.DisplayData.ShowMobile == 2 && dr["Name"].ToString() != "")
                {
                    name = name + " - " + dr["Name"].ToString();
                }

                subjects.Add(new CourseItem((int)dr["SubID"], name));
            }
            dr.Close();
            MainConnection.Close();

            return subjects;
        }

        public static List<SubjectItem> GetAllCategories()
        {
            List<SubjectItem> categories = new List<SubjectItem>();

            Utils.OpenConnection();

            // Keeps only rows flagged SubMaster=TRUE and returns their SubID and Name.
            OleDbDataReader dr = (new OleDbCommand("SELECT SubID, Name FROM manuproject WHERE SubMaster=TRUE", MainConnection)).ExecuteReader();
            while (dr.Read())
            {
                categories.Add(new SubjectItem((int)dr["SubID"], dr["Name"].ToString()));
            }
            dr.Close();
            MainConnection.Close();

            return categories;
        }
    }
}
