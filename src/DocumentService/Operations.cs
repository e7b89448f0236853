using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Code;

namespace DocumentService
{
    /// <summary>
    /// FinancialListForm's Excel export: the documents of its table, each column under its name,
    /// written by Utils.ExportExcel (EPPlus) to the file the user chooses.
    /// </summary>
    public static class Operations
    {
        /// <summary>Creditor or debtor documents: the rows of tblCredsDebs of that DocType.</summary>
        public static void ExportCredDebToExcel(string table, DocTypes type)
        {
            Export("SELECT * FROM " + table + " WHERE DocType = ?", type, (int)type);
        }

        /// <summary>Income or cost documents, with the type each belongs to.</summary>
        public static void ExportIncomeCostToExcel(string table, DocTypes type)
        {
            Export("SELECT * FROM " + table + " LEFT JOIN tblCustIncomes ON " + table + ".InCostID = tblCustIncomes.InCostID", type);
        }

        /// <summary>The documents of any other kind.</summary>
        public static void ExportDocsToExcel(string table, DocTypes type)
        {
            Export("SELECT * FROM " + table, type);
        }

        private static void Export(string sql, DocTypes type, params object[] values)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = type + ".xlsx" })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                List<string> headers = new List<string>();
                List<string[]> rows = new List<string[]>();
                Utils.OpenConnection();
                OleDbCommand command = new OleDbCommand(sql, DataHelper.MainConnection);
                foreach (object value in values) command.Parameters.AddWithValue("?", value);
                OleDbDataReader oRead = command.ExecuteReader();
                for (int i = 0; i < oRead.FieldCount; i++) headers.Add(oRead.GetName(i));
                while (oRead.Read())
                {
                    string[] row = new string[oRead.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = oRead[i].ToString();
                    rows.Add(row);
                }
                oRead.Close();
                DataHelper.MainConnection.Close();
                Utils.ExportExcel(dialog.FileName, headers, rows);
            }
        }
    }
}
