/*
 * Answers yes-or-no questions about whether rows in one table of the OLE DB database refer to a
 * given bank, person, cost type, unit, group, subgroup or product id. Each method follows one
 * pattern. It opens the shared Program.connection, builds a count(*) query with the id appended to
 * the SQL text, and reads the single scalar. It then closes the connection and returns true when
 * the count is above zero. No method keeps state between calls, but all of them share that one
 * connection, so it must be closed whenever any of them is called.
 */
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;

namespace EasyAccounting
{
    /// <summary>
    /// Every member is a static method, and the class holds no data of its own.
    /// </summary>
    class DBHelper
    {
        /// <summary>
        /// Returns true when at least one payments row has this bank id in its bid column. For bid
        /// 5 the query becomes "select count(*) from payments where bid=5", and a count of 0 gives
        /// false.
        /// </summary>
        public static bool BankHasPay(int bid)
        {
            int count = 0;

            // OleDbConnection.Open throws InvalidOperationException if the connection is already
            // open. This call therefore must not run while another caller holds Program.connection
            // open, for example while a reader is still being read.
            Program.connection.Open();

            string queryString = "select count(*) from payments where bid=" + bid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            // ExecuteScalar returns the first column of the first row, which here is the count.
            // The unboxing cast to int expects the provider to return count(*) as a 32-bit integer
            // and throws InvalidCastException for any other type.
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            // Any count of one or more maps to true; only an exact zero gives false.
            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same count test as BankHasPay, but the receives table holds the bank id in a column
        /// named bank rather than bid, so each query's column name must match its own table.
        /// </summary>
        public static bool BankHasReceive(int bid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from receives where bank=" + bid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts costs rows whose bank column equals bid, using the same column name as receives
        /// rather than the bid column of payments.
        /// </summary>
        public static bool BankHasCost(int bid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from costs where bank=" + bid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A transfer counts when the bank is on either side. A row with from_bid 3 and to_bid 7
        /// makes both BankHasTransfer(3) and BankHasTransfer(7) return true.
        /// </summary>
        public static bool BankHasTransfer(int bid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from transfers where from_bid=" + bid.ToString() + " or to_bid="+bid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Person checks on payments use the pid column, which is separate from the bid column
        /// tested by BankHasPay, so one payments row can make both a bank check and a person check
        /// true.
        /// </summary>
        public static bool PersonHasPay(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from payments where pid=" + pid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        public static bool PersonHasReceive(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from receives where pid=" + pid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only pers_balances rows with a strictly positive amount count here, while
        /// PersonHasDebtor counts strictly negative ones. A row with amount 0 satisfies neither
        /// method, and a person with rows of both signs satisfies both.
        /// </summary>
        public static bool PersonHasCreditor(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from pers_balances where pid=" + pid.ToString()+" and amount > 0";
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        public static bool PersonHasDebtor(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from pers_balances where pid=" + pid.ToString() + " and amount < 0";
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        public static bool PersonHasSell(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from sales where pid=" + pid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        public static bool PersonHasBuy(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from purchase where pid=" + pid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Queries the table named return; apart from the table name, the steps match the other
        /// person checks.
        /// </summary>
        public static bool PersonHasBack(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from return where pid=" + pid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts checks rows with type=1 for this person whose status is anything other than 3. A
        /// person whose only type 1 rows all have status 3 gets false.
        /// </summary>
        public static bool PersonHasSellCheck(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from checks where type=1 and pid=" + pid.ToString() + " and status <> 3";
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors PersonHasSellCheck with type=2 and applies the same status 3 exclusion.
        /// </summary>
        public static bool PersonHasBuyCheck(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from checks where type=2 and pid=" + pid.ToString() + " and status <> 3";
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches costs rows by their ctid column only, whatever bank those rows use.
        /// </summary>
        public static bool CostTypeHasCost(int ctid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from costs where ctid=" + ctid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when at least one products row carries this value in its uid column.
        /// </summary>
        public static bool UnitHasProduct(int uid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from products where uid=" + uid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts p_types rows whose gid column equals the argument.
        /// </summary>
        public static bool GroupHasSub(int gid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from p_types where gid=" + gid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Products are matched through their stid column, so the parameter name sid does not match
        /// the column name it is compared with.
        /// </summary>
        public static bool SubHasProduct(int sid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from products where stid=" + sid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Here pid is matched against sell_list, whereas the Person methods match a pid column in
        /// sales. The same column name is tested against different ids depending on the table.
        /// </summary>
        public static bool ProductHasSell(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from sell_list where pid=" + pid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as ProductHasSell against buy_list; a product can appear in both tables, and
        /// each method checks only its own table.
        /// </summary>
        public static bool ProductHasBuy(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from buy_list where pid=" + pid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts return_list rows whose pid equals the argument, in the same way as the other
        /// product checks.
        /// </summary>
        public static bool ProductHasBack(int pid)
        {
            int count = 0;

            Program.connection.Open();

            string queryString = "select count(*) from return_list where pid=" + pid.ToString();
            OleDbCommand com = new OleDbCommand(queryString, Program.connection);
            count = (int)com.ExecuteScalar();

            Program.connection.Close();

            if (count > 0)
            {
                return true;
            }

            return false;
        }
    }
}
