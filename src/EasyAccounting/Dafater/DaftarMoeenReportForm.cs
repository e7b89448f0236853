using System;
using EasyAccounting.Report;
using ValdaLor.Code;

namespace EasyAccounting.Dafater
{
    /// <summary>
    /// The subsidiary ledger of the persons' accounts: the received and paid documents of a date
    /// range, person by person, with each person's running remainder (paid to the person is debit,
    /// received from the person credit). A person's id gives that person's ledger alone, 0 every person's.
    /// </summary>
    public class DaftarMoeenReportForm : DateReportForm
    {
        private readonly int personID;

        public DaftarMoeenReportForm(int personID)
            : base("دفتر معین", "نام", "تاریخ", "نوع سند", "شماره", "شرح", "بدهکار", "بستانکار", "مانده")
        {
            this.personID = personID;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            int person = 0;
            double remain = 0;
            ReadRows(PersonEntriesQuery + " WHERE Entries.CustID <> 0 ORDER BY Entries.CustID, CreDate, ID", "CreDate", from, to, r =>
            {
                int id = (int)r["CustID"];
                if (personID != 0 && id != personID)
                    return;
                if (id != person)
                    remain = 0;
                person = id;
                // Paid to the person (money out) is the person's debit, received from the person their credit.
                double debit = Amount(r["Credit"]), credit = Amount(r["Debit"]);
                remain += debit - credit;
                AddRow(debit - credit, r["StfName"].ToString(), Date(r["CreDate"]), r["Kind"].ToString(), r["ID"].ToString(), r["DocName"].ToString(), Money(debit), Money(credit), Utils.ToNumberStringList(remain, true));
            });
        }
    }
}
