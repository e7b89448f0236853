// Stands in for the Jet (Access) SQL dialect behind System.Data.OleDb: the Jet SQL that the
// project's own plain SQL uses is rewritten for SQLite here, and Jet's functions are given to
// SQLite as its own.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Each rewrite names one caller that uses it:
    /// - #yyyy/MM/dd HH:mm# date literals become 'yyyy-MM-dd HH:mm:ss', the text dates are kept
    ///   in (src/DataAccess/DataHelper.cs:327).
    /// - "…" string literals become '…' (src/Access/Maintenance/DatabaseMaintenance.TablesAndSubjects.cs:102).
    /// - ? and @name placeholders are numbered by position, each one a parameter of its own
    ///   (src/DataAccess/DataHelper.cs:87).
    /// - SELECT TOP n becomes LIMIT n at the end of that SELECT (src/ValdaLor/Classes/Custom.cs:429).
    /// - an unnamed expression column is named Expr1000 plus its position
    ///   (src/Licensing/LicenseManager.cs:159).
    /// - a name after a dot is bracketed, so a keyword there is a column name
    ///   (src/EasyAccounting/Report/BuyReportForm.cs:93, BuyService.Group).
    /// - Now() (src/DataAccess/DataHelper.cs:333), Date() (src/EasyAccounting/MainForm.cs:328) and
    ///   StrComp (src/ValdaLor/Classes/Custom.cs:116) are functions given to SQLite below.
    /// SQLite reads TRUE/FALSE (src/EasyAccounting/MainForm.cs:328), [ ] names and parenthesised
    /// joins (src/EasyAccounting/Report/ProductKardeksReportForm.cs:601) as they are.
    /// </summary>
    internal static class JetSql
    {
        // Dates are stored and compared as this text, so the order of the text is the order of time.
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private const string Token = @"\u0001\d+\u0002";

        public static void RegisterFunctions()
        {
            SqliteFunction.RegisterFunction(typeof(JetNow));
            SqliteFunction.RegisterFunction(typeof(JetDate));
            SqliteFunction.RegisterFunction(typeof(JetStrComp));
        }

        public static string Rewrite(string sql, out int parameterCount)
        {
            List<string> literals = new List<string>();
            string s = Mask(sql ?? "", literals);

            int count = 0;
            s = Regex.Replace(s, @"\?|@[\p{L}\p{N}_]+", m => "@p" + (++count));
            parameterCount = count;

            foreach (Match m in Regex.Matches(s, @"\bSELECT\s+(?:DISTINCT\s+)?(TOP\s+(\d+)\s+)", RegexOptions.IgnoreCase).Cast<Match>().Reverse())
            {
                s = s.Insert(ScopeEnd(s, m.Index + m.Length), " LIMIT " + m.Groups[2].Value).Remove(m.Groups[1].Index, m.Groups[1].Length);
            }

            s = NameExpressions(s);
            s = Regex.Replace(s, @"(?<=[\w\u0002])\.([\p{L}_]\w*)", ".[$1]");

            return Regex.Replace(s, Token, m => literals[int.Parse(m.Value.Substring(1, m.Length - 2))]);
        }

        // Literals and [ ] names are set aside as numbered tokens, so the rewrites never touch their text.
        private static string Mask(string sql, List<string> literals)
        {
            StringBuilder s = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int end = c == '[' ? sql.IndexOf(']', i) : (c == '\'' || c == '"' || c == '#') ? Closing(sql, i) : -1;
                if (end < 0)
                {
                    s.Append(c);
                    i++;
                    continue;
                }
                string text = sql.Substring(i, end - i + 1);
                string inner = text.Substring(1, text.Length - 2);
                DateTime date;
                if (c == '"')
                {
                    text = "'" + inner.Replace("\"\"", "\"").Replace("'", "''") + "'";
                }
                else if (c == '#' && DateTime.TryParse(inner, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    text = "'" + date.ToString(DateFormat, CultureInfo.InvariantCulture) + "'";
                }
                s.Append('\u0001').Append(literals.Count).Append('\u0002');
                literals.Add(text);
                i = end + 1;
            }
            return s.ToString();
        }

        // The closing quote of the literal that starts at i; a doubled quote stands for one quote.
        private static int Closing(string sql, int i)
        {
            char q = sql[i];
            for (int j = i + 1; j < sql.Length; j++)
            {
                if (sql[j] != q)
                {
                    continue;
                }
                if (q != '#' && j + 1 < sql.Length && sql[j + 1] == q)
                {
                    j++;
                    continue;
                }
                return j;
            }
            return -1;
        }

        // Where the SELECT that starts before i ends: at the bracket that closes its subquery, or
        // at the end of the text before a closing semicolon.
        private static int ScopeEnd(string s, int i)
        {
            int depth = 0;
            for (; i < s.Length; i++)
            {
                if (s[i] == '(')
                {
                    depth++;
                }
                else if (s[i] == ')' && depth-- == 0)
                {
                    return i;
                }
            }
            while (i > 0 && (char.IsWhiteSpace(s[i - 1]) || s[i - 1] == ';'))
            {
                i--;
            }
            return i;
        }

        // Jet names a column that is neither a plain column nor given a name with AS "Expr1000",
        // "Expr1001" and so on by its position in the select list.
        private static string NameExpressions(string s)
        {
            Match select = Regex.Match(s, @"^\s*SELECT\s+(?:DISTINCT\s+)?", RegexOptions.IgnoreCase);
            if (!select.Success)
            {
                return s;
            }
            Regex from = new Regex(@"\G\s+FROM\b", RegexOptions.IgnoreCase);
            List<int> starts = new List<int> { select.Length };
            int end = -1;
            int depth = 0;
            for (int i = select.Length; i < s.Length && end < 0; i++)
            {
                if (s[i] == '(')
                {
                    depth++;
                }
                else if (s[i] == ')')
                {
                    depth--;
                }
                else if (depth == 0 && s[i] == ',')
                {
                    starts.Add(i + 1);
                }
                else if (depth == 0 && from.IsMatch(s, i))
                {
                    end = i;
                }
            }
            if (end < 0)
            {
                end = ScopeEnd(s, select.Length);
            }
            for (int k = starts.Count - 1; k >= 0; k--)
            {
                int itemEnd = k + 1 < starts.Count ? starts[k + 1] - 1 : end;
                string item = s.Substring(starts[k], itemEnd - starts[k]).Trim();
                if (!Regex.IsMatch(item, @"^(\*|(\w+|" + Token + @")(\.(\w+|" + Token + @"|\*))?)$|\bAS\s+\S+$", RegexOptions.IgnoreCase))
                {
                    while (char.IsWhiteSpace(s[itemEnd - 1]))
                    {
                        itemEnd--;
                    }
                    s = s.Insert(itemEnd, " AS Expr" + (1000 + k));
                }
            }
            return s;
        }

        // A parameter value as SQLite keeps it: a date as its text, Yes/No as 1 or 0.
        public static object ToSqlite(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            }
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            return value ?? DBNull.Value;
        }

        // A value as Access gives it: whole numbers as int (Access has no 64-bit integer), Yes/No as
        // bool, a date as DateTime, also where an expression such as MAX of a date column returns
        // the stored date text.
        public static object FromSqlite(SqliteDataReader reader, int i)
        {
            object value = reader.GetValue(i);
            DateTime date;
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
            {
                return (int)(long)value;
            }
            if (value is string && reader.GetDataTypeName(i) == "" && DateTime.TryParseExact((string)value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return value;
        }
    }

    [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class JetNow : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return DateTime.Now.ToString(JetSql.DateFormat, CultureInfo.InvariantCulture);
        }
    }

    [SqliteFunction(Name = "Date", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class JetDate : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return DateTime.Today.ToString(JetSql.DateFormat, CultureInfo.InvariantCulture);
        }
    }

    // StrComp(a, b[, compare]): -1, 0 or 1; compare 1 ignores case; Null when either text is Null.
    [SqliteFunction(Name = "StrComp", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class JetStrComp : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[1] == null || args[0] is DBNull || args[1] is DBNull)
            {
                return DBNull.Value;
            }
            bool text = args.Length > 2 && Convert.ToInt32(args[2]) == 1;
            return Math.Sign(string.Compare(args[0].ToString(), args[1].ToString(), text ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal));
        }
    }
}
