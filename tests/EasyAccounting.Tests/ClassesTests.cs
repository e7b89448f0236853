/*
 * Each test gets a fresh database in its own temporary folder: the constructor points
 * DataHelper.MainConnection at it and sets User.CurrentUser to ID 3, and Dispose closes it, puts
 * back the saved connection and user, and deletes the folder. The tests then call the static
 * methods of Check, Finance, CustomShow, CustomSort, Numeral and Internet and read back what those
 * methods stored or returned. The cheque and payment tests open the connection themselves before
 * their first call; the others do not. The "Program state" collection keeps these tests from
 * running alongside others that swap the same statics.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using DataAccess;
using ValdaLor.Classes;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>The classes of ValdaLor.Classes: cheques, payments, custom lists, barcodes and addresses.</summary>
    [Collection("Program state")]
    public class ClassesTests : IDisposable
    {
        /// <summary>
        /// Received and Instalment are the record kinds given to Check.CheckAdd, CheckFill and
        /// CheckDelete; Cash and Cheque are payment types given to Finance.
        /// </summary>
        private const string Received = "دریافت نقدی", Instalment = "دریافت اقساط", Cheque = "چک", Cash = "نقدی";
        /// <summary>
        /// A random name, so each test instance gets its own folder and database file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Captured when the instance is built, before the constructor swaps them, so Dispose can
        /// put them back.
        /// </summary>
        private readonly OleDbConnection savedConnection = DataHelper.MainConnection;
        private readonly User savedUser = User.CurrentUser;

        public ClassesTests()
        {
            DataHelper.MainConnection = TestDatabase.Create(folder);
            // User 3 is the ID that the reminder test and the CustomShow test expect to find
            // stored with their rows.
            User.CurrentUser = new User { ID = 3 };
        }

        public void Dispose()
        {
            // The database is closed before its folder is deleted, and before the saved connection
            // is put back.
            DataHelper.MainConnection.Close();
            DataHelper.MainConnection = savedConnection;
            User.CurrentUser = savedUser;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Every field is set, so the read-back checks can compare each one; only the number and
        /// the reminder flag vary, and ReminderNumber is always 3.
        /// </summary>
        private static Check NewCheck(string number, bool reminder)
        {
            return new Check
            {
                CheckNumber = number, PersonID = 5, PersonName = "Ali", CheckDate = new DateTime(2024, 6, 1), CheckPrice = 2500,
                CheckStatus = "open", CheckDesc = "rent", BankID = 2, BankName = "Melli", CheckTo = "Reza", CheckType = "bearer",
                CheckSayyad = "123", CheckBank = "Sepah", CheckBranch = "North", CheckAccountNumber = "44", HasReminder = reminder, ReminderNumber = 3
            };
        }

        /// <summary>
        /// A cheque-type payment that carries exactly one cheque, so a test can tell by the cheque
        /// number which invoice's cheques came back.
        /// </summary>
        private static Finance ChequePayment(string number)
        {
            return new Finance { FinanceDate = new DateTime(2024, 2, 3), FinancePrice = 2500, FinanceType = Cheque, FinanceDesc = "", FinancePeygiri = "77", BankID = 2, BankName = "Melli", CheckList = new List<Check> { NewCheck(number, false) } };
        }

        private static int Count(string table)
        {
            // COUNT(*) is cast to int before it is compared with a number of rows.
            return (int)DataHelper.ExecuteScalarQuery("SELECT COUNT(*) FROM " + table);
        }

        [Fact]
        public void Check_AddFillAndDelete_KeepTheChequesAndTheirRemindersOfOneRecord()
        {
            DataHelper.MainConnection.Open();
            // The last argument comes back as CheckDate2, apart from the cheque's own CheckDate
            // (June against May).
            Check.CheckAdd(Received, 7, new List<Check> { NewCheck("100", true) }, 0, "", new DateTime(2024, 5, 1));

            Check read = Assert.Single(Check.CheckFill(Received, 7));
            Assert.Equal("100", read.CheckNumber);
            Assert.Equal("Ali", read.PersonName);
            Assert.Equal(2500, read.CheckPrice);
            Assert.Equal(new DateTime(2024, 6, 1), read.CheckDate);
            Assert.Equal(new DateTime(2024, 5, 1), read.CheckDate2);
            Assert.True(read.HasReminder);
            Assert.Equal(3, read.ReminderNumber);
            // The reminder row is stored with the current user's ID, 3.
            Assert.Equal(3, (int)DataHelper.ExecuteScalarQuery("SELECT User_ID FROM easy_accounting_reminders"));

            Check.CheckDelete(Received, 7);
            Assert.Empty(Check.CheckFill(Received, 7));
            // Deleting the record's cheques also removes their reminder.
            Assert.Equal(0, Count("easy_accounting_reminders"));
        }

        [Fact]
        public void Check_ReminderLinksToTheNewCheque_AfterAnEarlierChequeWasDeleted()
        {
            DataHelper.MainConnection.Open();
            Check.CheckAdd(Received, 1, new List<Check> { NewCheck("1", false) }, 0, "", DateTime.Today);
            Check.CheckAdd(Received, 2, new List<Check> { NewCheck("2", false) }, 0, "", DateTime.Today);
            Check.CheckDelete(Received, 2);
            // The next order number is 2 again, while the deleted cheque's ID is not given out again.
            Check.CheckAdd(Received, 3, new List<Check> { NewCheck("3", true) }, 0, "", DateTime.Today);

            // The reminder is found under record 3 and goes when record 3 is deleted, so it is
            // tied to the new cheque and not to the one deleted at record 2.
            Assert.True(Assert.Single(Check.CheckFill(Received, 3)).HasReminder);
            Check.CheckDelete(Received, 3);
            Assert.Equal(0, Count("easy_accounting_reminders"));
        }

        [Fact]
        public void Check_DebitSideKeepsBankDetailsButNoReminder_AndEachSideDeletesOnlyItsOwn()
        {
            DataHelper.MainConnection.Open();
            // The reminder flag is set here, yet no reminder row is written on this side (checked
            // below).
            Check.CheckAdd(Instalment, 7, new List<Check> { NewCheck("200", true) }, 9, "Sara", DateTime.Today);
            Check.CheckAdd(Received, 7, new List<Check> { NewCheck("300", false) }, 0, "", DateTime.Today);

            Check debit = Assert.Single(Check.CheckFill(Instalment, 7));
            Assert.Equal("200", debit.CheckNumber);
            // A person given to CheckAdd stands for every cheque's own.
            Assert.Equal(9, debit.PersonID);
            Assert.Equal("Sara", debit.PersonName);
            Assert.Equal("Sepah", debit.CheckBank);
            Assert.Equal("North", debit.CheckBranch);
            Assert.Equal("44", debit.CheckAccountNumber);
            Assert.False(debit.HasReminder);
            Assert.Equal(0, Count("easy_accounting_reminders"));

            // Both sides use record 7; deleting the Instalment side leaves the Received cheque in
            // place.
            Check.CheckDelete(Instalment, 7);
            Assert.Empty(Check.CheckFill(Instalment, 7));
            Assert.Equal("300", Assert.Single(Check.CheckFill(Received, 7)).CheckNumber);
        }

        [Fact]
        public void Finance_AddFillAndDelete_KeepAnInvoicesPaymentsWithTheirCheques()
        {
            DataHelper.MainConnection.Open();
            Finance cash = new Finance { FinanceDate = new DateTime(2024, 2, 3), FinancePrice = 1000, FinanceType = Cash, FinanceDesc = "", FinancePeygiri = "", BankID = -1, BankName = "Melli" };
            Finance cheque = ChequePayment("100");
            // FinanceAdd writes the IDs it assigns back into the objects, 1 and 2 in list order.
            Finance.FinanceAdd("pos", 12, new List<Finance> { cash, cheque }, 5, "Ali");
            Assert.Equal(new[] { 1, 2 }, new[] { cash.FinanceID, cheque.FinanceID });

            List<Finance> read = Finance.FinanceFill("pos", 12);
            Assert.Equal(2, read.Count);
            // The cash payment's bank name is not read back: it has BankID -1, and it comes back
            // as an empty name.
            Assert.Equal("", read[0].BankName);
            // A payment with no cheques comes back with a null CheckList, not an empty one.
            Assert.Null(read[0].CheckList);
            Assert.Equal("Cash", Finance.GetFinanceTypeEn(read[0].FinanceType));
            Assert.Equal("77", read[1].FinancePeygiri);
            Assert.Equal("چک-حواله-سند", Finance.GetFinanceType(read[1].FinanceType));
            Assert.Equal("100", Assert.Single(read[1].CheckList).CheckNumber);
            // Purchases share the table, told apart by their invoice type.
            Assert.Empty(Finance.FinanceFill("prchs", 12));

            // FinanceDelete returns the number of payments removed, 2 here; the cheques of those
            // payments go with them.
            Assert.Equal(2, Finance.FinanceDelete("pos", 12));
            Assert.Empty(Finance.FinanceFill("pos", 12));
            Assert.Equal(0, Count("easy_accounting_checks"));
        }

        [Fact]
        public void Finance_ChequesOfASaleAndOfAReturn_StayApartThoughTheirPaymentsShareAnId()
        {
            DataHelper.MainConnection.Open();
            // Both invoices start with one payment each, which the test name says receive the same
            // ID; only the invoice type keeps their cheques apart.
            Finance.FinanceAdd("pos", 3, new List<Finance> { ChequePayment("sale") }, 5, "Ali");
            Finance.FinanceAdd("posBack", 4, new List<Finance> { ChequePayment("return") }, 5, "Ali");

            Assert.Equal("sale", Assert.Single(Assert.Single(Finance.FinanceFill("pos", 3)).CheckList).CheckNumber);
            Finance.FinanceDelete("posBack", 4);
            Assert.Equal("sale", Assert.Single(Assert.Single(Finance.FinanceFill("pos", 3)).CheckList).CheckNumber);
        }

        [Fact]
        public void CustomShow_GroupIsWrittenPerForm_ReadBackNewestFirst_AndAnEmptyGroupClearsIt()
        {
            // InsertGroup writes the group for the form named in its first argument.
            CustomShow.InsertGroup("FactorListForm", new List<CustomShow>
            {
                new CustomShow { FormName = "FactorListForm", ColumnName = "Price", ColumnNameFa = "مبلغ" },
                new CustomShow { FormName = "FactorListForm", ColumnName = "Date", ColumnNameFa = "تاریخ" },
            });
            CustomShow.InsertGroup("BuyListForm", new List<CustomShow> { new CustomShow { FormName = "BuyListForm", ColumnName = "Name" } });

            List<CustomShow> shows = CustomShow.GetList("FactorListForm");
            // Read back newest first: Date was inserted after Price.
            Assert.Equal(new[] { "Date", "Price" }, shows.ConvertAll(s => s.ColumnName));
            Assert.Equal("FactorListForm", shows[0].FormName);
            Assert.Equal("FactorListForm", shows[0].ToString());
            Assert.Equal(3, shows[0].UserID);
            // Rows are numbered in insertion order across forms, so ID 3 is the BuyListForm row.
            Assert.Equal("BuyListForm", CustomShow.Get(3).FormName);

            // An empty group deletes that form's rows and leaves other forms' rows alone, so
            // GetList() with no form still finds the single BuyListForm row.
            CustomShow.InsertGroup("FactorListForm", new List<CustomShow>());
            Assert.Empty(CustomShow.GetList("FactorListForm"));
            Assert.Single(CustomShow.GetList());
        }

        [Fact]
        public void CustomSort_TheFormsNewestSortIsRead_AndAnUpdateChangesIt()
        {
            CustomSort.Insert(new CustomSort { FormName = "FactorListForm", Level1Name = "Date", Level1Asc = true, Level2Name = "", UseCustomShow = false });
            // Insert returns the new row's ID; Get by form name returns the newest sort for that
            // form.
            int id = CustomSort.Insert(new CustomSort { FormName = "FactorListForm", Level1Name = "Price", Level1Asc = false, Level2Name = "Date", Level2Asc = true, UseCustomShow = true });

            CustomSort sort = CustomSort.Get("FactorListForm");
            Assert.Equal(id, sort.ID);
            Assert.Equal("FactorListForm", sort.FormName);
            Assert.Equal("Price", sort.Level1Name);
            Assert.False(sort.Level1Asc);
            Assert.True(sort.Level2Asc);
            Assert.True(sort.UseCustomShow);
            Assert.Null(CustomSort.Get("BuyListForm"));

            sort.Level1Name = "Number";
            // Update returns the number of rows changed, 1.
            Assert.Equal(1, CustomSort.Update(sort));
            Assert.Equal("Number", CustomSort.Get(id).Level1Name);
            // Both inserted sorts stay stored; Get by form name just picks the newest.
            Assert.Equal(2, CustomSort.GetList("FactorListForm").Count);
        }

        [Fact]
        public void EAN13_AddsTheCheckDigit_AndEncodesEachHalfInItsSets()
        {
            // The standard EAN-13 weighting gives 7: digits in odd places sum to 17 and digits in
            // even places to 22, and 17 + 3×22 = 83 rounds up to 90.
            Assert.Equal(7, Numeral.GetCheckSum("590123412345"));
            Assert.Equal(0, Numeral.GetCheckSum("5901234"));
            Assert.Equal("5JKLCDO*bcdefh±", Numeral.EAN13("5901234123457"));
            // A wrong check digit is put right.
            Assert.Equal("5JKLCDO*bcdefh±", Numeral.EAN13("5901234123450"));
            // A 12-digit UPC-A code is read as the same code with a leading zero.
            Assert.Equal(Numeral.EAN13("0036000291452"), Numeral.EAN13("036000291452"));
            // A short code is padded with leading zeros to 12 digits before its check digit is
            // added: 000000000123 gives 2 + 3×4 = 14, so the check digit is 6.
            Assert.Equal(Numeral.EAN13("0000000001236"), Numeral.EAN13("123"));
        }

        [Fact]
        public void BarcodeValid_AndCode128_FollowTheRulesOfEachKind()
        {
            // Each kind number has its own rule; kind 0 takes "123" but not a 14-digit code.
            Assert.True(Numeral.BarcodeValid(0, "123"));
            Assert.False(Numeral.BarcodeValid(1, "0123"));
            Assert.False(Numeral.BarcodeValid(0, "12345678901234"));
            Assert.True(Numeral.BarcodeValid(2, "ab-1"));
            Assert.False(Numeral.BarcodeValid(3, "سلام"));
            Assert.True(Numeral.BarcodeValid(4, "AB-1"));
            Assert.False(Numeral.BarcodeValid(5, "ab"));
            Assert.False(Numeral.BarcodeValid(6, "1"));

            Assert.Equal("ÉûABÎ", Numeral.Code128("A"));
            // A check value above 94 takes its own character.
            Assert.Equal("Éû~ÃÎ", Numeral.Code128("~"));
        }

        [Fact]
        public void IsValidIP_TakesFourNumbersUpTo255_AndAPort()
        {
            // A port may follow the four numbers after a colon.
            Assert.True(Internet.IsValidIP("192.168.1.20:8080"));
            Assert.False(Internet.IsValidIP("10.0.0.256"));
            Assert.False(Internet.IsValidIP("a.b.c.1"));
            // A port above the valid range makes the whole address invalid.
            Assert.False(Internet.IsValidIP("10.0.0.1:70000"));
        }
    }
}
