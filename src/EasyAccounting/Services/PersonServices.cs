using System;
using System.Data.OleDb;
using DataAccess;

namespace EasyAccounting.Services
{
    public static class PersonServices
    {
        /// <summary>
        /// The person's balance: the sum of their pers_balances rows (the table DBHelper reads for
        /// a person's creditor and debtor standing), 0 when they have none. Runs on the main
        /// connection, which the caller has opened.
        /// </summary>
        public static double Balance(int personID)
        {
            OleDbCommand command = new OleDbCommand("SELECT SUM(amount) FROM pers_balances WHERE pid=?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@pid", personID);
            object sum = command.ExecuteScalar();
            return sum == DBNull.Value ? 0 : Convert.ToDouble(sum);
        }
    }
}
