/*
 * Reads, writes and deletes the payment rows attached to one invoice, each row carried by a
 * Finance object. A factorType string picks the table through GetFinanceFactor and the numeric
 * FactorType code stored in every row through GetFactorType. That code and the invoice's FactorID
 * together select an invoice's payments. Payments whose FinanceType is the cheque string have
 * linked rows managed by Check, keyed by the payment's own ID. For that reason FinanceAdd writes a
 * payment before its cheques, and FinanceDelete removes the cheques before the payments. Every
 * query runs on the shared DataHelper.MainConnection.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Linq;
using DataAccess;

namespace ValdaLor.Classes
{
    /// <summary>
    /// One payment row: FinanceAdd fills FinanceID when it inserts, and FinanceFill builds
    /// instances from stored rows.
    /// </summary>
    public class Finance
    {
        /// <summary>
        /// Set by FinanceAdd to the ID it allocated, or by FinanceFill from the table's ID column;
        /// Check uses it as the key for this payment's cheques.
        /// </summary>
        public int FinanceID
        {
            get; set;
        }

        /// <summary>
        /// FinanceAdd ignores this and PersonName and writes the personID and personName passed to
        /// it into every row.
        /// </summary>
        public int PersonID
        {
            get; set;
        }
        public string PersonName
        {
            get; set;
        }

        

        public DateTime FinanceDate
        {
            get;set;
        }
        public double FinancePrice
        {
            get;set;
        }
        public string FinanceType
        {
            get;set;
        }

        public string FinanceDesc
        {
            get;set;
        }

        public string FinancePeygiri
        {
            get; set;
        }

        /// <summary>
        /// FinanceFill treats -1 as no bank and then leaves BankName empty, whatever the row
        /// stores.
        /// </summary>
        public int BankID
        {
            get;set;
        }

        public string BankName
        {
            get;set;
        }

        public int FinanceTag
        {
            get; set;
        }
       

        /// <summary>
        /// FinanceFill loads this only for cheque payments and leaves it null for others;
        /// FinanceAdd writes it only when it is non-null and non-empty.
        /// </summary>
        public List<Check> CheckList
        {
            get;set;
        }

        /// <summary>
        /// Deletes every payment of one invoice, but first the cheques of each one. Each row's ID
        /// is read from the column named after the table plus "ID". Returns whatever
        /// DataHelper.ExecuteCommand returns for the final delete.
        /// </summary>
        public static int FinanceDelete(string factorType, int factorID)
        {
            string key = GetFinanceFactor(factorType);

            OleDbDataReader sqlr = new OleDbCommand("select * from " + key + " where FactorType=" + GetFactorType(factorType).ToString() + " and FactorID=" + factorID.ToString(), DataHelper.MainConnection).ExecuteReader();
            while (sqlr.Read())
            {
                // One CheckDelete call per payment row, made while the reader is still open and
                // before the payment rows that key the cheques are removed.
                Check.CheckDelete(factorType, int.Parse(sqlr[key + "ID"].ToString()) );
            }
            sqlr.Close();
            
      
            return DataHelper.ExecuteCommand( "delete from " + GetFinanceFactor(factorType) + " where FactorType=" + GetFactorType(factorType).ToString() + " and FactorID=" + factorID.ToString());
        }

        /// <summary>
        /// Inserts every Finance in financeList for one invoice, numbering the rows upward from the
        /// table's current maximum ID and stamping each with the current user's ID. Only pos and
        /// prchs go to djfinance; every other factorType, unknown ones included, takes the
        /// Drsfactfinance branch.
        /// </summary>
        public static void FinanceAdd(string factorType, int factorID, List<Finance> financeList, int personID, string personName)
        {


            if (GetFinanceFactor(factorType) == "djfinance")
            {
                OleDbCommand sqlc = new OleDbCommand("select Max(djFinanceID) from djfinance", DataHelper.MainConnection);
                int maxID = 0;
                // If the cast fails, as when Max yields DBNull on an empty table, the empty catch
                // leaves maxID at 0, so the first row gets ID 1.
                try
                {

                    maxID = (int)sqlc.ExecuteScalar();

                }
                catch { }

                foreach (Finance finance in financeList)
                {

                    // Example: with a stored maximum of 7 and three payments in the list, the rows
                    // get IDs 8, 9 and 10.
                    maxID++;

                    sqlc = new OleDbCommand("insert into djfinance (djFinanceID,FinanceDate,PersonID,PersonName,FinancePrice,FinanceDesc,FinanceType,BankID,BankName,FactorType,FactorID,UserID,FinancePeygiri)" +
                    "Values (@ID,@FinanceDate,@PersonID,@PersonName,@FinancePrice,@FinanceDesc,@FinanceType,@BankID,@BankName,@FactorType,@FactorID,@UserID,@FinancePeygiri)", DataHelper.MainConnection);

                    // OleDb binds parameters by position, so these calls must stay in the same
                    // order as the placeholders in the VALUES list.
                    sqlc.Parameters.AddWithValue("@ID", maxID);
                    sqlc.Parameters.AddWithValue("@FinanceDate", finance.FinanceDate);
                    sqlc.Parameters.AddWithValue("@PersonID", personID);
                    sqlc.Parameters.AddWithValue("@PersonName", personName);
                    sqlc.Parameters.AddWithValue("@FinancePrice", finance.FinancePrice);
                    sqlc.Parameters.AddWithValue("@FinanceDesc", finance.FinanceDesc);
                    sqlc.Parameters.AddWithValue("@FinanceType", finance.FinanceType);
                    sqlc.Parameters.AddWithValue("@BankID", finance.BankID);
                    sqlc.Parameters.AddWithValue("@BankName", finance.BankName);
                    sqlc.Parameters.AddWithValue("@FactorType", GetFactorType(factorType));
                    sqlc.Parameters.AddWithValue("@FactorID", factorID);
                    sqlc.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
                    sqlc.Parameters.AddWithValue("@FinancePeygiri", finance.FinancePeygiri);
                    sqlc.ExecuteNonQuery();

                    // Written back so the caller's objects carry their new IDs and the cheque rows
                    // below can be keyed on them.
                    finance.FinanceID = maxID;

                    if (finance.FinanceType == "چک" && finance.CheckList != null && finance.CheckList.Count > 0)
                    {
                        // Cheque rows are keyed by the invoice kind (Check keeps a sale's on the
                        // received side) and this payment's ID. The payment row must therefore
                        // exist before them.
                        Check.CheckAdd(factorType, finance.FinanceID, finance.CheckList, personID, personName, finance.FinanceDate);
                    }



                }

            }
            else
            {

                // Same ID allocation as the djfinance branch, on the Drsfactfinance table and its
                // own ID column.
                OleDbCommand sqlc = new OleDbCommand("select Max(DrsfactFinanceID) from Drsfactfinance", DataHelper.MainConnection);
                int maxID = 0;
                try
                {

                    maxID = (int)sqlc.ExecuteScalar();

                }
                catch { }

                foreach (Finance finance in financeList)
                {

                    maxID++;

                    sqlc = new OleDbCommand("insert into Drsfactfinance (DrsfactFinanceID,FinanceDate,PersonID,PersonName,FinancePrice,FinanceDesc,FinanceType,BankID,BankName,FactorType,FactorID,UserID,FinancePeygiri)" +
                    "Values (@ID,@FinanceDate,@PersonID,@PersonName,@FinancePrice,@FinanceDesc,@FinanceType,@BankID,@BankName,@FactorType,@FactorID,@UserID,@FinancePeygiri)", DataHelper.MainConnection);

                    sqlc.Parameters.AddWithValue("@ID", maxID);
                    sqlc.Parameters.AddWithValue("@FinanceDate", finance.FinanceDate);
                    sqlc.Parameters.AddWithValue("@PersonID", personID);
                    sqlc.Parameters.AddWithValue("@PersonName", personName);
                    sqlc.Parameters.AddWithValue("@FinancePrice", finance.FinancePrice);
                    sqlc.Parameters.AddWithValue("@FinanceDesc", finance.FinanceDesc);
                    sqlc.Parameters.AddWithValue("@FinanceType", finance.FinanceType);
                    sqlc.Parameters.AddWithValue("@BankID", finance.BankID);
                    sqlc.Parameters.AddWithValue("@BankName", finance.BankName);
                    sqlc.Parameters.AddWithValue("@FactorType", GetFactorType(factorType));
                    sqlc.Parameters.AddWithValue("@FactorID", factorID);
                    sqlc.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
                    sqlc.Parameters.AddWithValue("@FinancePeygiri", finance.FinancePeygiri);
                    sqlc.ExecuteNonQuery();

                    finance.FinanceID = maxID;

                    // Same order as the other branch: the payment row already exists when its
                    // cheques are added.
                    if (finance.FinanceType == "چک" && finance.CheckList != null && finance.CheckList.Count > 0)
                    {
                        Check.CheckAdd(factorType, finance.FinanceID, finance.CheckList, personID, personName, finance.FinanceDate);
                    }
                }

            }
        }

        /// <summary>
        /// Builds one Finance per stored payment of the invoice, in the order the reader returns
        /// the rows; the list is empty when there are none.
        /// </summary>
        public static List<Finance> FinanceFill(string factorType,int factorID)
        {
            List<Finance> lf = new List<Finance>();
            if (GetFinanceFactor(factorType) == "djfinance")
            {
                OleDbDataReader sqlr = new OleDbCommand("select * from " +GetFinanceFactor(factorType)+ " where FactorType=" + GetFactorType(factorType).ToString() + " and FactorID=" + factorID.ToString(), DataHelper.MainConnection).ExecuteReader();
                while (sqlr.Read())
                {
                    Finance finance = new Finance();
                    // Numeric columns are parsed from their text form, so a null value here gives
                    // an empty string and makes int.Parse or double.Parse throw.
                    finance.FinanceID = int.Parse(sqlr["djFinanceID"].ToString());
                    finance.PersonID = int.Parse(sqlr["PersonID"].ToString());
                    finance.PersonName = sqlr["PersonName"].ToString();
                    // A direct cast, so a null date in the row throws here.
                    finance.FinanceDate = (DateTime)sqlr["FinanceDate"];
                    finance.FinancePrice = double.Parse(sqlr["FinancePrice"].ToString());
                    finance.FinanceDesc = sqlr["FinanceDesc"].ToString();
                    finance.FinancePeygiri = sqlr["FinancePeygiri"].ToString();
                    finance.BankID = int.Parse(sqlr["BankID"].ToString());

                    if (finance.BankID == -1) finance.BankName = "";
                    else finance.BankName = sqlr["BankName"].ToString();
                    finance.FinanceType = sqlr["FinanceType"].ToString();
                    if (finance.FinanceType == "چک")
                    {
                        // Cheques are read while this reader is still open, keyed by the payment
                        // ID parsed above.
                        finance.CheckList = Check.CheckFill(factorType, finance.FinanceID);
                    }

                    lf.Add(finance);
                }
                // Closed only after every row and its cheques have been read.
                sqlr.Close();
            }
            else
            {
                OleDbDataReader sqlr = new OleDbCommand("select * from " + GetFinanceFactor(factorType) + " where FactorType=" + GetFactorType(factorType).ToString() + " and FactorID=" + factorID.ToString(), DataHelper.MainConnection).ExecuteReader();
                while (sqlr.Read())
                {
                    Finance finance = new Finance();
                    finance.FinanceID = int.Parse(sqlr["DrsfactFinanceID"].ToString());
                    finance.PersonID = int.Parse(sqlr["PersonID"].ToString());
                    finance.PersonName = sqlr["PersonName"].ToString();
                    finance.FinanceDate = (DateTime)sqlr["FinanceDate"];
                    finance.FinancePrice = double.Parse(sqlr["FinancePrice"].ToString());
                    finance.FinanceDesc = sqlr["FinanceDesc"].ToString();
                    finance.FinancePeygiri = sqlr["FinancePeygiri"].ToString();
                    finance.BankID = int.Parse(sqlr["BankID"].ToString());

                    if (finance.BankID == -1) finance.BankName = "";
                    else finance.BankName = sqlr["BankName"].ToString();
                    finance.FinanceType = sqlr["FinanceType"].ToString();

                    if (finance.FinanceType == "چک")
                    {
                        finance.CheckList = Check.CheckFill(factorType, finance.FinanceID);
                    }
                    lf.Add(finance);
                }
                sqlr.Close();
            }
            return lf;
        }
        /// <summary>
        /// Maps a factorType to its payment table: pos and prchs share djfinance, and posBack and
        /// prchBack share Drsfactfinance. Any other value yields an empty string.
        /// </summary>
        public static string GetFinanceFactor(string factorType)
        {
            switch (factorType)
            {
                case "pos":
                case "prchs":
                    {
                        return "djfinance";
                    }
                case "posBack":
                case "prchBack":
                    {
                        return "Drsfactfinance";
                    }
            }
            return "";
        }
        /// <summary>
        /// The code written to and matched against the FactorType column, which tells apart the two
        /// kinds that share each payment table. Unknown input gives -1, which matches no stored
        /// row.
        /// </summary>
        public static int GetFactorType(string factorType)
        {
            switch (factorType)
            {
                case "pos":
                    {
                        return 1;
                    }
                case "posBack":
                    {
                        return 2;
                    }
                case "prchs":
                    {
                        return 3;
                    }
                case "prchBack":
                    {
                        return 4;
                    }
            }
            return -1;
        }

        /// <summary>
        /// Pairs the kinds differently from GetFinanceFactor: pos and posBack give djFact, and
        /// prchs and prchBack give DrsFact. Unknown input gives an empty string.
        /// </summary>
        public static string GetFactorName(string factorType)
        {
            switch (factorType)
            {
                case "pos":
                    {
                        return "djFact";
                    }
                case "posBack":
                    {
                        return "djFact";
                    }
                case "prchs":
                    {
                        return "DrsFact";
                    }
                case "prchBack":
                    {
                        return "DrsFact";
                    }
            }
            return "";
        }
        /// <summary>
        /// Turns a stored FinanceType into its display label. Only the cheque string gets a longer
        /// label, and unknown values give an empty string.
        /// </summary>
        public static  string GetFinanceType(string type)
        {
            if (type == "نقدی") return "نقدی";
            if (type == "پاکت") return "پاکت";
            if (type == "چک") return "چک-حواله-سند";
            return "";
        }

        /// <summary>
        /// Maps the same three stored values to Cash, POS and Bank, and anything else to an empty
        /// string.
        /// </summary>
        public static  string GetFinanceTypeEn(string type)
        {
            if (type == "نقدی") return "Cash";
            if (type == "پاکت") return "POS";
            if (type == "چک") return "Bank";
            return "";
        }
    }
}
