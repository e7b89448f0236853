using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using DataAccess;
using DateFormat;
using EasyAccounting.PrintCheck;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The cheque print window that MainForm.3 opens as a dialog with (0, DocTypes.BuyCheck): the
    /// paid cheques that Check keeps, one chosen and its page built.
    /// </summary>
    [Collection("Program state")]
    public class CheckPrintTests : ProgramSession
    {
        /// <summary>Stores one cheque of a document of the given kind name through Check.CheckAdd; returns its Check_ID.</summary>
        private static int AddCheck(string financeType, DateTime date, double price, string to)
        {
            Utils.OpenConnection();
            Check.CheckAdd(financeType, 1, new List<Check> { new Check { CheckNumber = "445566", CheckDate = date, CheckPrice = price, CheckTo = to, BankName = "ملت", CheckStatus = "", CheckDesc = "", CheckType = "", CheckSayyad = "", CheckBank = "", CheckBranch = "", CheckAccountNumber = "" } }, 1, "کریمی", date);
            int id = Convert.ToInt32(new OleDbCommand("SELECT MAX(Check_ID) FROM easy_accounting_checks", DataHelper.MainConnection).ExecuteScalar());
            DataHelper.MainConnection.Close();
            return id;
        }

        [Fact]
        public void PaidChequePageHoldsItsAmountDateAndPayee()
        {
            DateTime date = new DateTime(2026, 5, 10);
            int id = AddCheck(Check.GetFinanceTypeName(FinanceTypes.Pay), date, 2500000, "شرکت آلفا");
            string page = null;
            WhenShown<CheckPrintForm>(form =>
            {
                page = Field<string>(form, "page");
                form.Close();
            });

            new CheckPrintForm(id, DocTypes.BuyCheck).ShowDialog();

            Assert.Contains(PersianDateHelper.FormatNumberByLanguage(Utils.ToNumberString(2500000, true)), page);
            Assert.Contains(PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(date)), page);
            Assert.Contains("شرکت آلفا", page);
            // The amount in words, as NumberToWords joins its groups.
            Assert.Contains("دو میلیون وپانصد هزار", page);
        }

        [Fact]
        public void WithNoPaidChequeNothingIsBuiltAndPrintSaysSo()
        {
            // A received cheque (the credit side) is no paid cheque.
            int id = AddCheck(Check.GetFinanceTypeName(FinanceTypes.Received), DateTime.Today, 1000, "شرکت آلفا");
            int items = -1;
            string page = "";
            WhenShown<CheckPrintForm>(form =>
            {
                items = Field<ToolStripComboBox>(form, "comboChecks").Items.Count;
                page = Field<string>(form, "page");
                Field<ToolStripButton>(form, "buttonPrint").PerformClick();
                form.Close();
            });

            new CheckPrintForm(id, DocTypes.BuyCheck).ShowDialog();

            Assert.Equal(0, items);
            Assert.Null(page);
            Assert.Contains("چکی برای چاپ انتخاب نشده است", Messages);
        }
    }
}
