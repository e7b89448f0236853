/*
 * Saves, loads and deletes the cheques attached to one financial record, which callers name by a
 * kind name and a record ID. GetCheckEvidence picks the side from the kind name. Credit-side
 * cheques go into the Creditor columns of easy_accounting_checks and can have reminder rows and
 * checkbook-sheet links; the other kinds go into the Debtor columns with bank details.
 * GetFinanceType turns the name into the code stored with each row, and CheckAdd, CheckFill and
 * CheckDelete all filter by that code plus the record ID, so a record's cheques are found only
 * under the name they were added with. Queries run on the shared DataHelper.MainConnection, with
 * each reader closed before the next command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using DataAccess;
namespace ValdaLor.Classes
{
    /// <summary>
    /// One cheque as held between the forms and the easy_accounting_checks table. The class carries
    /// both sides' fields, and which of them are saved or loaded depends on the side that the kind
    /// name maps to.
    /// </summary>
    public class Check
    {
        /// <summary>
        /// Filled from Check_ID by CheckFill and set by CheckAdd after each insert. The reminder
        /// lookup in CheckFill and the delete in CheckDelete both go by the stored Check_ID.
        /// </summary>
        public int CheckID { get; set; }
        public string CheckNumber { get; set; }
        /// <summary>
        /// Saved as the cheque's person only when CheckAdd is called with personID 0; otherwise the
        /// call's person replaces it for every cheque in the list. CheckFill fills it from the
        /// Creditor or Debtor column, depending on the side.
        /// </summary>
        public int PersonID { get; set; }
        public string PersonName { get; set; }
        /// <summary>
        /// Saved as Check_IssueDate; on the credit side it is also the date given to the cheque's
        /// reminder.
        /// </summary>
        public DateTime CheckDate { get; set; }
        public double CheckPrice { get; set; }
        public string CheckStatus { get; set; }
        public string CheckDesc { get; set; }
        public int BankID { get; set; }
        public string BankName { get; set; }
        public string CheckTo { get; set; }
        /// <summary>
        /// Loaded from Check_Date, which CheckAdd writes from its dateTime argument for every
        /// cheque in the call, not from this property.
        /// </summary>
        public DateTime CheckDate2 { get; set; }
        public string CheckType { get; set; }
        /// <summary>
        /// CheckBank, CheckBranch and CheckAccountNumber are saved and loaded only on the debit
        /// side; credit cheques load with them unset.
        /// </summary>
        public string CheckBank { get; set; }
        public string CheckBranch { get; set; }
        public string CheckAccountNumber { get; set; }
        /// <summary>
        /// Saved and loaded on both sides as Check_Sayyad.
        /// </summary>
        public string CheckSayyad { get; set; }
        public int CheckTag { get; set; }
        /// <summary>
        /// HasReminder and ReminderNumber matter only on the credit side: CheckAdd adds a reminder
        /// row when HasReminder is true, and CheckFill sets both from the first reminder row found.
        /// Debit cheques load with false and 0.
        /// </summary>
        public bool HasReminder { get; set; }
        public int ReminderNumber { get; set; }
        /// <summary>
        /// CheckbookID and ChecksheetID are written only by the credit side of CheckAdd and are not
        /// loaded back by CheckFill; a ChecksheetID above 0 also marks that sheet endorsed.
        /// </summary>
        public int CheckbookID { get; set; }
        public int ChecksheetID { get; set; }

        /// <summary>
        /// Removes the cheques of one financial record. The credit side first collects the matching
        /// Check_IDs so that reminder rows, which link to cheques only by Check_ID, go with them.
        /// The debit side deletes by its record columns directly, since CheckAdd gives debit
        /// cheques no reminders.
        /// </summary>
        public static void CheckDelete(string financeType, int financeID)
        {
            if (GetCheckEvidence(financeType) == "بستانکار")
            {
                OleDbDataReader r = new OleDbCommand("select * from easy_accounting_checks where Financial_CreditorFinanceType=" + GetFinanceType(financeType).ToString() + " and Financial_CreditorFinanceID=" + financeID.ToString(), DataHelper.MainConnection).ExecuteReader();
                // Both statements receive the same ID list. For IDs 5 and 7 the loop leaves "...
                // in (5, 7, " and the trim below turns it into "... in (5, 7)".
                string s = "DELETE FROM easy_accounting_checks WHERE Check_ID in (", s2 = "DELETE FROM easy_accounting_reminders WHERE Check_ID in (";
                while (r.Read())
                {
                    s = s + r["Check_ID"].ToString() + ", ";
                    s2 = s2 + r["Check_ID"].ToString() + ", ";
                }
                // Closed before the deletes so the reader no longer holds the shared connection
                // when they run.
                r.Close();
                // If no cheque matched, the text is still the bare prefix and no delete is sent,
                // as an empty IN list is not valid SQL.
                if (s != "DELETE FROM easy_accounting_checks WHERE Check_ID in (")
                {
                    // Cuts the trailing comma and space left after the last ID.
                    s = s.Substring(0, s.Length - 2);
                    DataHelper.ExecuteCommand(s + ")");
                    DataHelper.ExecuteCommand(s + ")");
                }
                if (s2 != "DELETE FROM easy_accounting_reminders WHERE Check_ID in (")
                {
                    s2 = s2.Substring(0, s2.Length - 2);
                    DataHelper.ExecuteCommand(s2 + ")");
                }
            }
            else
            {
                // An unknown kind name also lands here, filtering on code -1.
                DataHelper.ExecuteCommand("DELETE FROM easy_accounting_checks WHERE Financial_DebtorFinanceType=" + GetFinanceType(financeType).ToString() + " and Financial_DebtorFinanceID=" + financeID.ToString());
            }
        }

        /// <summary>
        /// Inserts each cheque of checkList under one financial record. A nonzero personID
        /// overrides every cheque's own person, and dateTime is stored as Check_Date for all of
        /// them. The credit side also writes checkbook links, adds reminders and marks sheets
        /// endorsed; the debit side writes bank, branch and account number instead.
        /// </summary>
        public static void CheckAdd(string financeType, int financeID, List<Check> checkList, int personID, string personName, DateTime dateTime)
        {
            if (GetCheckEvidence(financeType) == "بستانکار")
            {
                // Check_Order continues from the table's current maximum: with a maximum of 12 and
                // three cheques in the list, they get 13, 14 and 15.
                OleDbCommand c = new OleDbCommand("select max(Check_Order) from easy_accounting_checks", DataHelper.MainConnection);
                int checkCount = 0;
                try
                {
                    // On an empty table max returns DBNull, the cast throws, and the empty catch
                    // leaves the count at 0, so numbering starts at 1.
                    checkCount = (int)c.ExecuteScalar();
                }
                catch
                {
                }
                c = new OleDbCommand("select max(Reminder_Order) from easy_accounting_reminders", DataHelper.MainConnection);
                int checkReminderCount = 0;
                try
                {
                    // Same rule for Reminder_Order, which only grows for cheques that ask for a
                    // reminder.
                    checkReminderCount = (int)c.ExecuteScalar();
                }
                catch
                {
                }
                // The list's objects are changed in place: each cheque's CheckID is set right
                // after its own insert.
                foreach (Check ch in checkList)
                {
                    checkCount++;
                    c = new OleDbCommand("insert into easy_accounting_checks (Check_Order, " +
                        "Check_Number, " +
                        "Creditor_PersonID, " +
                        "Creditor_PersonName, " +
                        "Check_BankID, " +
                        "Check_BankName, " +
                        "Check_To, " +
                        "Check_IssueDate, " +
                        "Check_Price, " +
                        "Check_Status, " +
                        "Check_Desc, " +
                        "Check_Date, " +
                        "Check_Type, " +
                        "Financial_CreditorFinanceType, " +
                        "Financial_CreditorFinanceID, " +
                        "Check_Sayyad, " +
                        "User_ID, " +
                        "Check_CheckBook_ID," +
                        "Check_CheckSheet_ID" +
                        ") values (@Order, " +
                        "@Number, " +
                        "@PersonID, " +
                        "@PersonName, " +
                        "@BankID, " +
                        "@BankName, " +
                        "@To, " +
                        "@IssueDate, " +
                        "@Price, " +
                        "@Status, " +
                        "@Desc, " +
                        "@Date, " +
                        "@Type, " +
                        "@Evidence, " +
                        "@ID, " +
                        "@Sayyad, " +
                        "@UserID, " +
                        "@CheckBookID, @CheckSheetID)", DataHelper.MainConnection);

                    // OleDb binds parameters by position rather than by name, so these
                    // AddWithValue calls must follow the column order of the insert above.
                    c.Parameters.AddWithValue("@Order", checkCount);
                    c.Parameters.AddWithValue("@Number", ch.CheckNumber);
                    // personID 0 means each cheque keeps its own person; any other value applies
                    // the call's person to the whole list.
                    if (personID == 0)
                    {
                        c.Parameters.AddWithValue("@PersonID", ch.PersonID);
                        c.Parameters.AddWithValue("@PersonName", ch.PersonName);
                    }
                    else
                    {
                        c.Parameters.AddWithValue("@PersonID", personID);
                        c.Parameters.AddWithValue("@PersonName", personName);
                    }
                    c.Parameters.AddWithValue("@BankID", ch.BankID);
                    c.Parameters.AddWithValue("@BankName", ch.BankName);
                    c.Parameters.AddWithValue("@To", ch.CheckTo);
                    c.Parameters.AddWithValue("@IssueDate", ch.CheckDate);
                    c.Parameters.AddWithValue("@Price", ch.CheckPrice);
                    c.Parameters.AddWithValue("@Status", ch.CheckStatus);
                    c.Parameters.AddWithValue("@Desc", ch.CheckDesc);
                    c.Parameters.AddWithValue("@Date", dateTime);
                    c.Parameters.AddWithValue("@Type", ch.CheckType);
                    // The kind name is saved as its numeric code, and CheckFill and CheckDelete
                    // later find the rows by this code together with financeID.
                    c.Parameters.AddWithValue("@Evidence", GetFinanceType(financeType));
                    c.Parameters.AddWithValue("@ID", financeID);
                    c.Parameters.AddWithValue("@Sayyad", ch.CheckSayyad);
                    c.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
                    c.Parameters.AddWithValue("@CheckBookID", ch.CheckbookID);
                    c.Parameters.AddWithValue("@CheckSheetID", ch.ChecksheetID);
                    c.ExecuteNonQuery();
                    // The new row's ID is written back as the cheque's ID, and the reminder
                    // inserted below links to the cheque through this value.
                    ch.CheckID = (int)new OleDbCommand("select max(Check_ID) from easy_accounting_checks", DataHelper.MainConnection).ExecuteScalar();

                    if (ch.HasReminder)
                    {
                        checkReminderCount++;
                        c = new OleDbCommand("insert into easy_accounting_reminders (Reminder_Order, Reminder_Date, Reminder_Desc, Reminder_Number, Check_ID, User_ID) values(@order, @date, @desc, @number, @checkid, @userid)", DataHelper.MainConnection);
                        c.Parameters.AddWithValue("@order", checkReminderCount);
                        // The reminder falls on the cheque's issue date, not on the record's
                        // dateTime.
                        c.Parameters.AddWithValue("@date", ch.CheckDate);
                        // The reminder's text is a fixed due-date phrase followed by the cheque
                        // number.
                        c.Parameters.AddWithValue("@desc", "سررسید چک شماره " + ch.CheckNumber);
                        c.Parameters.AddWithValue("@number", ch.ReminderNumber);
                        c.Parameters.AddWithValue("@checkid", ch.CheckID);
                        c.Parameters.AddWithValue("@userid", User.CurrentUser.ID);
                        c.ExecuteNonQuery();
                    }

                    // A cheque taken from a checkbook sheet marks that sheet endorsed; 0 means no
                    // sheet is linked.
                    if (ch.ChecksheetID > 0)
                    {
                        DataHelper.ExecuteCommand("update easy_accounting_checksheets set CheckSheet_Endorsed=1 where CheckSheet_ID=" + ch.ChecksheetID.ToString());
                    }

                }
            }
            else
            {
                // Same DBNull rule as on the credit side; the debit side has no reminder
                // numbering.
                OleDbCommand c = new OleDbCommand("select max(Check_Order) from easy_accounting_checks", DataHelper.MainConnection);
                int checkCount = 0;
                try
                {
                    checkCount = (int)c.ExecuteScalar();
                }
                catch
                {
                }

                foreach (Check ch in checkList)
                {
                    checkCount++;
                    c = new OleDbCommand("insert into easy_accounting_checks (Check_Order, " +
                        "Check_Number, " +
                        "Debtor_PersonID, " +
                        "Debtor_PersonName, " +
                        "Check_BankID, " +
                        "Check_BankName, " +
                        "Check_To, " +
                        "Check_IssueDate, " +
                        "Check_Price, " +
                        "Check_Bank, " +
                        "Check_Branch, " +
                        "Check_Status, " +
                        "Check_Desc, " +
                        "Check_AccountNumber, " +
                        "Check_Date, " +
                        "Check_Type, " +
                        "Financial_DebtorFinanceType, " +
                        "Financial_DebtorFinanceID, " +
                        "Check_Sayyad, " +
                        "User_ID" +
                        ") values (@Order, " +
                        "@Number, " +
                        "@DebtorPersonID, " +
                        "@DebtorPersonName, " +
                        "@BankID, " +
                        "@BankName, " +
                        "@To, " +
                        "@IssueDate, " +
                        "@Price, " +
                        "@CheckBank, " +
                        "@CheckBranch, " +
                        "@Status, " +
                        "@Desc, " +
                        "@CheckAccountNumber, " +
                        "@Date, " +
                        "@Type, " +
                        "@Evidence, " +
                        "@ID, " +
                        "@Sayyad, " +
                        "@UserID)", DataHelper.MainConnection);

                    // Positional binding again: this order must match the debit column list above.
                    c.Parameters.AddWithValue("@Order", checkCount);
                    c.Parameters.AddWithValue("@Number", ch.CheckNumber);
                    if (personID == 0)
                    {
                        c.Parameters.AddWithValue("@DebtorPersonID", ch.PersonID);
                        c.Parameters.AddWithValue("@DebtorPersonName", ch.PersonName);
                    }
                    else
                    {
                        c.Parameters.AddWithValue("@DebtorPersonID", personID);
                        c.Parameters.AddWithValue("@DebtorPersonName", personName);
                    }
                    c.Parameters.AddWithValue("@BankID", ch.BankID);
                    c.Parameters.AddWithValue("@BankName", ch.BankName);
                    c.Parameters.AddWithValue("@To", ch.CheckTo);
                    c.Parameters.AddWithValue("@IssueDate", ch.CheckDate);
                    c.Parameters.AddWithValue("@Price", ch.CheckPrice);
                    c.Parameters.AddWithValue("@CheckBank", ch.CheckBank);
                    c.Parameters.AddWithValue("@CheckBranch", ch.CheckBranch);
                    c.Parameters.AddWithValue("@Status", ch.CheckStatus);
                    c.Parameters.AddWithValue("@Desc", ch.CheckDesc);
                    c.Parameters.AddWithValue("@CheckAccountNumber", ch.CheckAccountNumber);
                    c.Parameters.AddWithValue("@Date", dateTime);
                    c.Parameters.AddWithValue("@Type", ch.CheckType);
                    c.Parameters.AddWithValue("@Evidence", GetFinanceType(financeType));
                    c.Parameters.AddWithValue("@ID", financeID);
                    c.Parameters.AddWithValue("@Sayyad", ch.CheckSayyad);
                    c.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
                    c.ExecuteNonQuery();
                    ch.CheckID = checkCount;
                }
            }

        }

        /// <summary>
        /// Loads the cheques saved for one financial record, reading the same side's columns that
        /// CheckAdd wrote. Each credit cheque then gets a separate reminder lookup. An unknown kind
        /// name searches the debit columns with code -1 and so finds rows only if such a code was
        /// stored.
        /// </summary>
        public static List<Check> CheckFill(string financeType, int financeID)
        {
            List<Check> checkList = new List<Check>();
            if (GetCheckEvidence(financeType) == "بستانکار")
            {
                OleDbDataReader r = new OleDbCommand("select * from easy_accounting_checks where Financial_CreditorFinanceType=" + GetFinanceType(financeType).ToString() + " and Financial_CreditorFinanceID=" + financeID.ToString(), DataHelper.MainConnection).ExecuteReader();
                while (r.Read())
                {
                    Check ch = new Check();
                    ch.CheckID = int.Parse(r["Check_ID"].ToString());
                    ch.CheckNumber = r["Check_Number"].ToString();
                    ch.PersonID = int.Parse(r["Creditor_PersonID"].ToString());
                    ch.PersonName = r["Creditor_PersonName"].ToString();
                    ch.CheckDate = (DateTime)r["Check_IssueDate"];
                    ch.CheckPrice = double.Parse(r["Check_Price"].ToString());
                    ch.CheckStatus = r["Check_Status"].ToString();
                    ch.CheckDesc = r["Check_Desc"].ToString();
                    ch.BankID = int.Parse(r["Check_BankID"].ToString());
                    ch.BankName = r["Check_BankName"].ToString();
                    ch.CheckTo = r["Check_To"].ToString();
                    ch.CheckDate2 = (DateTime)r["Check_Date"];
                    ch.CheckType = r["Check_Type"].ToString();
                    ch.CheckSayyad = r["Check_Sayyad"].ToString();
                    // Reset here and set in the second pass only when a reminder row exists.
                    ch.HasReminder = false;
                    ch.ReminderNumber = 0;
                    checkList.Add(ch);
                }
                r.Close();
                // Reminders are read in a second pass, after the first reader is closed, so only
                // one reader is open on the shared connection at a time. Only the first matching
                // reminder row is used.
                foreach (Check ch in checkList)
                {
                    r = new OleDbCommand("select * from easy_accounting_reminders where Check_ID=" + ch.CheckID.ToString(), DataHelper.MainConnection).ExecuteReader();
                    if (r.Read())
                    {
                        ch.HasReminder = true;
                        ch.ReminderNumber = int.Parse(r["Reminder_Number"].ToString());
                    }
                    r.Close();
                }
            }
            else
            {
                // Debit rows also carry bank, branch and account number, while the reminder fields
                // keep their defaults of false and 0.
                OleDbDataReader r = new OleDbCommand("select * from easy_accounting_checks where Financial_DebtorFinanceType=" + GetFinanceType(financeType).ToString() + " and Financial_DebtorFinanceID=" + financeID.ToString(), DataHelper.MainConnection).ExecuteReader();
                while (r.Read())
                {
                    Check ch = new Check();
                    ch.CheckID = int.Parse(r["Check_ID"].ToString());
                    ch.CheckNumber = r["Check_Number"].ToString();
                    ch.PersonID = int.Parse(r["Debtor_PersonID"].ToString());
                    ch.PersonName = r["Debtor_PersonName"].ToString();
                    ch.CheckDate = (DateTime)r["Check_IssueDate"];
                    ch.CheckPrice = double.Parse(r["Check_Price"].ToString());
                    ch.CheckStatus = r["Check_Status"].ToString();
                    ch.CheckDesc = r["Check_Desc"].ToString();
                    ch.BankID = int.Parse(r["Check_BankID"].ToString());
                    ch.BankName = r["Check_BankName"].ToString();
                    ch.CheckTo = r["Check_To"].ToString();
                    ch.CheckDate2 = (DateTime)r["Check_Date"];
                    ch.CheckType = r["Check_Type"].ToString();
                    ch.CheckBank = r["Check_Bank"].ToString();
                    ch.CheckBranch = r["Check_Branch"].ToString();
                    ch.CheckAccountNumber = r["Check_AccountNumber"].ToString();
                    ch.CheckSayyad = r["Check_Sayyad"].ToString();
                    checkList.Add(ch);
                }
                r.Close();
            }

            return checkList;
        }

        /// <summary>
        /// Maps a record type name to its side: cash receipts, account top-ups, credit sales and
        /// expenses are credit; instalment receipts, cash sales and withdrawals are debit. Of the
        /// invoice kinds that Finance names, the cheques received (a sale's, a buy's return's) are
        /// credit. Any other name returns an empty string, which every caller here treats as the
        /// debit side.
        /// </summary>
        public static string GetCheckEvidence(string financeType)
        {
            // Names missing here, such as "prchs" and "posBack", fall through to the empty result
            // and so go to the debit columns, although GetFinanceType gives them codes 8 and 9.
            switch (financeType)
            {
                case "دریافت نقدی":
                    {
                        return "بستانکار";
                    }

                case "دریافت اقساط":
                    {
                        return "بدهکار";
                    }

                case "شارژ حساب":
                    {
                        return "بستانکار";
                    }

                case "فروش نقدی":
                    {
                        return "بدهکار";
                    }

                case "فروش نسیه":
                    {
                        return "بستانکار";
                    }

                case "برداشت":
                    {
                        return "بدهکار";
                    }

                case "هزینه ها":
                    {
                        return "بستانکار";
                    }

                case "pos":
                case "prchBack":
                    {
                        return "بستانکار";
                    }
            }
            return "";
        }

        /// <summary>
        /// Numeric code stored in the FinanceType columns. The codes 1 to 9 must stay stable
        /// because saved cheques are found by them; 8 and 9 are the invoice kinds of Finance's two
        /// payment tables (djfinance, Drsfactfinance), whose IDs each table counts;
        /// -1 is returned for an unknown name.
        /// </summary>
        public static int GetFinanceType(string financeType)
        {
            switch (financeType)
            {
                case "دریافت نقدی":
                    {
                        return 1;
                    }

                case "دریافت اقساط":
                    {
                        return 2;
                    }

                case "شارژ حساب":
                    {
                        return 3;
                    }

                case "فروش نقدی":
                    {
                        return 4;
                    }

                case "فروش نسیه":
                    {
                        return 5;
                    }

                case "برداشت":
                    {
                        return 6;
                    }

                case "هزینه ها":
                    {
                        return 7;
                    }

                // The code alone does not tell these pairs apart. "pos" (credit) and "prchs"
                // (debit) both store 8, and "prchBack" (credit) and "posBack" (debit) both store
                // 9, so each pair is separated by which side's columns hold the rows.
                case "pos":
                case "prchs":
                    {
                        return 8;
                    }

                case "posBack":
                case "prchBack":
                    {
                        return 9;
                    }
            }
            return -1;
        }

        /// <summary>
        /// Names the kind of party a record is held with, taking either a kind name or its code as
        /// text, such as "6" from a stored FinanceType value. Codes 1 to 5 give the customer word
        /// and 6 and 7 the bank word; 8, 9, the invoice names and anything else give an empty
        /// string.
        /// </summary>
        public static string GetFinanceName(string financeType)
        {
            switch (financeType)
            {
                case "دریافت نقدی":
                case "1":
                    {
                        return "مشتری";
                    }

                case "دریافت اقساط":
                case "2":
                    {
                        return "مشتری";
                    }

                case "شارژ حساب":
                case "3":
                    {
                        return "مشتری";
                    }

                case "فروش نقدی":
                case "4":
                    {
                        return "مشتری";
                    }

                case "فروش نسیه":
                case "5":
                    {
                        return "مشتری";
                    }

                case "برداشت":
                case "6":
                    {
                        return "بانک";
                    }

                case "هزینه ها":
                case "7":
                    {
                        return "بانک";
                    }
            }
            return "";
        }

        /// <summary>
        /// The kind name above under which the cheques of a financial document kind are kept
        /// (FinancialListForm, FinancialPrintForm and the cheque lists): a receipt is a cash
        /// receipt, a payment a withdrawal, a fund deposit an account top-up and a cost an expense.
        /// A kind with no name here gives an empty string, whose cheques CheckFill never finds.
        /// </summary>
        public static string GetFinanceTypeName(ValdaLor.Code.FinanceTypes type)
        {
            // Each of the five names returned maps in GetFinanceType to code 1, 2, 3, 6 or 7. In
            // GetCheckEvidence, Received, Fund and Cost land on the credit side, and ReceivedLoan
            // and Pay on the debit side.
            switch (type)
            {
                case ValdaLor.Code.FinanceTypes.Received:
                    return "دریافت نقدی";
                case ValdaLor.Code.FinanceTypes.ReceivedLoan:
                    return "دریافت اقساط";
                case ValdaLor.Code.FinanceTypes.Fund:
                    return "شارژ حساب";
                case ValdaLor.Code.FinanceTypes.Pay:
                    return "برداشت";
                case ValdaLor.Code.FinanceTypes.Cost:
                    return "هزینه ها";
            }
            return "";
        }
    }
}
