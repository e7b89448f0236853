/*
 * Builds one line of text from database rows. A query is picked by a numeric kind, the id is
 * appended to it, and it runs on the shared main connection. Each row adds three column values
 * joined by looked-up separators, with the middle value parsed and formatted as a number. The
 * trailing separator is cut off and a looked-up prefix is put in front.
 */
using ValdaLor.Code;
using System.Data.OleDb;

namespace App.Records
{
    internal partial class InvoiceTextBuilder : PrintFormatting.ReceiptFormatter
    {
        /// <summary>
        /// The id is concatenated as plain digits directly after the looked-up query text.
        /// </summary>
        public static string QueryRecords(int id, int kind)
        {
            string text = "";
            string text2 = "";
            // Only kinds 1, 2, 3 and 19 pick a query, and the branches differ only in which query
            // text is looked up.
            if (kind == 1)
            {
                text2 = Strings.StringLookup.Lookup(322992122 << 5 ^ 1745375828) + id.ToString();
            }
            else if (kind == 2)
            {
                text2 = Strings.StringLookup.Lookup(1663411617 ^ 1663243517) + id.ToString();
            }
            else if (kind == 3)
            {
                text2 = Strings.StringLookup.Lookup(-1939163508 ^ -1939078368) + id.ToString();
            }
            else if (kind == 19)
            {
                text2 = Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940409461) + id.ToString();
            }
            OleDbDataReader oleDbDataReader = new OleDbCommand(text2, DataAccess.DataHelper.MainConnection).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                // Kind 19 reads its values from other column names but joins them the same way,
                // and continue skips the general branch below.
                if (kind == 19)
                {
                    text = text + oleDbDataReader[Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241052837)].ToString() + Strings.StringLookup.Lookup(2024106954 ^ 2024096670) + Utils.ToNumberString(double.Parse(oleDbDataReader[Strings.StringLookup.Lookup(1629920559 ^ 1629496199)].ToString()), printZero: false) + Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -288953856) + oleDbDataReader[Strings.StringLookup.Lookup(~-280075468 ^ 280084965)].ToString() + Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727306590);
                    continue;
                }
                // The middle column goes through double.Parse, which throws FormatException on
                // text that is not a number in the current culture, and is then formatted with
                // printZero set to false.
                text = text + oleDbDataReader[Strings.StringLookup.Lookup(2135267997 ^ 2135106753)].ToString() + Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320953683) + Utils.ToNumberString(double.Parse(oleDbDataReader[Strings.StringLookup.Lookup(2024106954 ^ 2024002914)].ToString()), printZero: false) + Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918947744) + oleDbDataReader[Strings.StringLookup.Lookup(876662852 ^ 876645738)].ToString() + Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571592817);
            }
            // Only the reader is closed here, not the shared connection.
            oleDbDataReader.Close();
            // Substring drops the last two characters, the separator after the final item; with no
            // rows there is no separator to drop.
            if (text.Length >= 2)
                text = text.Substring(0, text.Length - 2);
            return Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241091901) + text;
        }

        /// <summary>
        /// Private nested holder of row fields, reachable only from inside InvoiceTextBuilder.
        /// </summary>
        private class RecordRow
        {
            public int Id;
            public string Name;
            public string DisplayName;
            public string Title;
            public string Description;
            public string Address;
            public string Phone;
            public string Category;
            public string Notes;
            public double Price;
            public double Quantity;
            public double Total;
            public double Discount;
            public double Tax;
            public double Weight;
            public double Length;
            public double Width;
            public double Height;
            public double Score;
            public double Rating;
            public string Region;
            public string Status;
        }
    }
}
