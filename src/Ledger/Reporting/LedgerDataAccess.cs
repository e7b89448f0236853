/*
 * Runs ledger database commands and queries over the shared OleDb MainConnection, and chooses
 * which ones run from AppSetup.CurrentSoftware. Two helpers map an index from 1 to 24 onto fixed
 * label prefixes and flags. ProcessDailyRecords and ProcessArrearsRecords follow one pattern. Each
 * reads every row for a date into DailyRecord values, gets two starting ids from scalar queries,
 * and then inserts each row through one of two commands chosen by the sign of its amount, with a
 * separate id sequence for each sign. GetStoredAmount and GetPeriodAmount read one column from the
 * first row of a query and return 0 when there is nothing to read.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using AppShell;
using DataAccess;
using ValdaLor.Classes.Constants;

namespace Ledger.Reporting
{
    /// <summary>
    /// Every member is static. ExecuteCommand, ExecuteScalarQuery and MainConnection are reached
    /// through the DataHelper base, so every command here shares that one connection.
    /// </summary>
    internal class LedgerDataAccess : DataHelper
    {
        /// <summary>
        /// Picks a fixed prefix by index and appends the number, formatted with a format string
        /// from the string lookup, with no separator between them. An index outside 1 to 24 leaves
        /// the prefix empty, so index 0 with number 7 returns only the formatted 7.
        /// </summary>
        public static string BuildNumberedLabel(int index, int number)
        {
            string label = "";
            switch (index)
            {
                case 1:
                    label = "WG3oIOeC7qyBc3240wXV";
                    break;
                case 2:
                    label = "J4mfppKL3GhRiJWJzf32";
                    break;
                case 3:
                    label = "ELI9y9ZW3ZE8D6HEBPc1";
                    break;
                case 4:
                    label = "qwgJpB5r5OBiBZu9Oks3";
                    break;
                case 5:
                    label = "BDgi3fFV0EnYzEOmdj82";
                    break;
                case 6:
                    label = "1gnBAoOXSFDlunxOZtA3";
                    break;
                case 7:
                    label = "40Y0jmFHLjt4pAdunp10";
                    break;
                case 8:
                    label = "KFo3wweI2FQetETC0Eo3";
                    break;
                case 9:
                    label = "VqMJo701I7W14yfNjN03";
                    break;
                case 10:
                    label = "TmUv8n2MmeNdzPZtYG22";
                    break;
                case 11:
                    label = "H7CvSiuJP53vlih83Bv3";
                    break;
                case 12:
                    label = "r9NJJ7gWkQFpXHhe7i11";
                    break;
                case 13:
                    label = "UKkTvnsLcTM96pJ3YdB3";
                    break;
                case 14:
                    label = "ffmoJoDKpHTrUvVl3S13";
                    break;
                case 15:
                    label = "6vyI22jvQhnA60QpuRG2";
                    break;
                case 16:
                    label = "H7FYOR1i2SkTsikVfWZ2";
                    break;
                case 17:
                    label = "8bBMyV1MMB9RayTJppV3";
                    break;
                case 18:
                    label = "9kVLlmuknv1Ku10RFMU3";
                    break;
                case 19:
                    label = "g8Os1ihaV6xgILVixwc2";
                    break;
                case 20:
                    label = "FZOqaqiQ7vVuZ10EwBf3";
                    break;
                case 21:
                    label = "vJ9i3QpwlpiJCRP0393v";
                    break;
                case 22:
                    label = "a3tPz3BxltBEHdRw5Xf2";
                    break;
                case 23:
                    label = "6uc2plYE0dZ4NJSi8rY3";
                    break;
                case 24:
                    label = "P9tpLMABZYe1t01hXYL2";
                    break;
            }

            // int.ToString with a format string uses the current culture, so the appended text can
            // vary with the thread culture.
            label += number.ToString(Strings.StringLookup.Lookup(132796));
            return label;
        }

        /// <summary>
        /// Returns the fixed flag for indexes 1 to 24. Any other index, including 0, negatives and
        /// 25, falls through to the initial true. For example, LookupFlag(2) is false and
        /// LookupFlag(25) is true.
        /// </summary>
        public static bool LookupFlag(int index)
        {
            var flag = true;
            switch (index)
            {
                case 1:
                    flag = true;
                    break;
                case 2:
                    flag = false;
                    break;
                case 3:
                    flag = true;
                    break;
                case 4:
                    flag = true;
                    break;
                case 5:
                    flag = false;
                    break;
                case 6:
                    flag = false;
                    break;
                case 7:
                    flag = true;
                    break;
                case 8:
                    flag = false;
                    break;
                case 9:
                    flag = true;
                    break;
                case 10:
                    flag = false;
                    break;
                case 11:
                    flag = true;
                    break;
                case 12:
                    flag = false;
                    break;
                case 13:
                    flag = true;
                    break;
                case 14:
                    flag = false;
                    break;
                case 15:
                    flag = false;
                    break;
                case 16:
                    flag = true;
                    break;
                case 17:
                    flag = true;
                    break;
                case 18:
                    flag = false;
                    break;
                case 19:
                    flag = false;
                    break;
                case 20:
                    flag = true;
                    break;
                case 21:
                    flag = false;
                    break;
                case 22:
                    flag = true;
                    break;
                case 23:
                    flag = false;
                    break;
                case 24:
                    flag = true;
                    break;
            }

            return flag;
        }


        /// <summary>
        /// Sends up to nine commands in a fixed order, gated by product. Two always run, one is
        /// skipped for Coin, five are skipped for both Bourse and Coin, and one runs only for AS.
        /// Coin therefore gets two, Bourse three, AS all nine and any other product eight.
        /// </summary>
        public static void ShowSoftwareMessages()
        {
            ExecuteCommand("W2EyidyR3");
            ExecuteCommand("c2v2cpW83");
            if (AppSetup.CurrentSoftware != Softwares.Coin)
            {
                ExecuteCommand("Dly2IWS02dzb1");
            }

            if (AppSetup.CurrentSoftware != Softwares.Bourse && AppSetup.CurrentSoftware != Softwares.Coin)
            {
                ExecuteCommand("5IyyijKu3");
                // This command text comes from the string lookup instead of a literal, but it runs
                // in the same position in the sequence.
                ExecuteCommand(Strings.StringLookup.Lookup(132998));
                ExecuteCommand("Qgky1So62PW63");
                ExecuteCommand("krK312mHBHixx");

                ExecuteCommand("8jolkNHS3gvYTH");
            }

            if (AppSetup.CurrentSoftware == Softwares.AS)
            {
                ExecuteCommand("rhc3Q7fjMw5oR");
            }
        }

        /// <summary>
        /// AS uses its own query. Only the PAS column of the first row is read, and 0 is returned
        /// when there are no rows or PAS is empty.
        /// </summary>
        public static double GetStoredAmount()
        {
            var query = "ukBj15PL2QvsC";
            if (AppSetup.CurrentSoftware == Softwares.AS)
            {
                query = "lkPQqZt62";
            }

            double amount = 0d;
            var softReader = new OleDbCommand(query,
                DataHelper.MainConnection).ExecuteReader();
            // HasRows guards the single Read, so any rows after the first are ignored.
            if (softReader.HasRows)
            {
                softReader.Read();
                // A DBNull value turns into empty text and is skipped here. Non-numeric text makes
                // double.Parse throw a FormatException, and parsing follows the current culture.
                if (softReader["PAS"].ToString() != "")
                    amount = double.Parse(softReader["PAS"].ToString());
            }

            // Closing the reader frees MainConnection for the next command that runs on it.
            softReader.Close();
            return amount;
        }

        /// <summary>
        /// Runs one-parameter non-query commands, each bound to the same date. The parameter names
        /// differ, but OleDb binds parameters by position, so only their count and order matter.
        /// The gating matches ShowSoftwareMessages: Coin runs two commands, Bourse three, AS all
        /// nine and other products eight.
        /// </summary>
        public static void InsertDateRecords(DateTime date)
        {
            var c = new OleDbCommand("3s9TDhnDLYDLF73",
                DataHelper.MainConnection);
            c.Parameters.AddWithValue("ОТstr2mk3ИеВь", date);
            c.ExecuteNonQuery();

            var com2 = new OleDbCommand("U3c9Qmi19cPVeQGBAJ51",
                DataHelper.MainConnection);
            com2.Parameters.AddWithValue("ДатаЗавершенияа1", date);
            com2.ExecuteNonQuery();
            if (AppSetup.CurrentSoftware != Softwares.Coin)
            {
                var com3 = new OleDbCommand("Z2c9542432bA7lP", DataHelper.MainConnection);
                com3.Parameters.AddWithValue("Дата_Дня1", date);
                com3.ExecuteNonQuery();
            }

            if (AppSetup.CurrentSoftware != Softwares.Bourse &&
                AppSetup.CurrentSoftware != Softwares.Coin)
            {
                var com4 = new OleDbCommand("Myxo1v06j675", DataHelper.MainConnection);
                com4.Parameters.AddWithValue("ОТstr2mk3ИеВь", date);
                com4.ExecuteNonQuery();


                var com5 = new OleDbCommand("od0s5u143kvK1w6C", DataHelper.MainConnection);
                com5.Parameters.AddWithValue("Data", date);
                com5.ExecuteNonQuery();

                var com6 = new OleDbCommand("g8uU7sn97tUgw", DataHelper.MainConnection);
                com6.Parameters.AddWithValue("DAT", date);
                com6.ExecuteNonQuery();

                var com7 = new OleDbCommand("Oat8ze8505pwzKi2hL7N",
                    DataHelper.MainConnection);
                com7.Parameters.AddWithValue("Дата_Добавления2", date);
                com7.ExecuteNonQuery();


                var com8 = new OleDbCommand("jSEkkCS2B2", DataHelper.MainConnection);
                com8.Parameters.AddWithValue("ДатаLib", date);
                com8.ExecuteNonQuery();
            }

            // This com8 is a new variable scoped to this block. It is separate from the com8 in
            // the block above, and only AS reaches both.
            if (AppSetup.CurrentSoftware == Softwares.AS)
            {
                var com8 = new OleDbCommand("f204dnLCy80IauN6icS0",
                    DataHelper.MainConnection);
                com8.Parameters.AddWithValue("ДатаОтправки", date);
                com8.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads all rows for the date first and closes the reader, then inserts each row stamped
        /// with the following day. Amounts above zero go to the first command unchanged. Zero and
        /// negative amounts go to the second command with the sign flipped. Each command keeps its
        /// own id counter.
        /// </summary>
        public static void ProcessDailyRecords(DateTime date)
        {
            var records = new List<DailyRecord>();

            var command = new OleDbCommand("Xh74ZZn14VD61",
                DataHelper.MainConnection);
            command.Parameters.AddWithValue("dtDateFrom", date);
            var reader = command.ExecuteReader();
            while (reader.Read())
            {
                // GoodsID feeds RecordId, CustomerID feeds GroupCode and the ID column feeds
                // BranchCode. A DBNull in any of these becomes empty text, and int.Parse or
                // double.Parse then throws.
                DailyRecord record = new DailyRecord
                {
                    RecordId = int.Parse(reader["GoodsID"].ToString()),
                    GroupCode = int.Parse(reader["CustomerID"].ToString()),
                    BranchCode = int.Parse(reader["ID"].ToString()),
                    Amount = double.Parse(reader["Amount"].ToString())
                };
                records.Add(record);
            }

            // The reader must be closed before the inserts below, because they reuse
            // MainConnection.
            reader.Close();

            // If the scalar query throws or returns null, the empty catch leaves the start at 0.
            // Unboxing a result that is not exactly an int, such as a long, also throws, so the
            // start stays 0 there too. A start of 0 gives the first positive row id 1, and a
            // stored value of 40 gives 41, 42 and so on.
            int positiveId = 0;
            try
            {
                positiveId = (int) ExecuteScalarQuery("KltBVP766UIgimhn8VY1");
            }
            catch
            {
            }

            // The negative counter starts from a different scalar query and falls back to 0 in the
            // same way, so the two id sequences never affect each other.
            int negativeId = 0;
            try
            {
                negativeId = (int) ExecuteScalarQuery("QZPf24114w1LVo6Sk5D0");
            }
            catch
            {
            }

            // Zero takes the second branch. For example, amounts 5, -3 and 2 with both starts at
            // 10 give positive ids 11 and 12, and negative id 11 with a Sum of 3.
            for (int i = 0; i < records.Count; i++)
            {
                if (records[i].Amount > 0)
                {
                    positiveId++;
                    var comt = new OleDbCommand("HCw67Z5450nrrlWFk6AH",
                        DataHelper.MainConnection);
                    comt.Parameters.AddWithValue("ID", positiveId);
                    comt.Parameters.AddWithValue("Datetime", date.AddDays(1));
                    comt.Parameters.AddWithValue("GoodsID", records[i].RecordId);
                    comt.Parameters.AddWithValue("Sum", records[i].Amount);
                    // The Expression text is fixed and differs between the two branches. DocNmbr
                    // carries BranchCode, read from the ID column, and CreatorID carries
                    // GroupCode, read from CustomerID. Neither is the inserted ID, which comes
                    // from the counter.
                    comt.Parameters.AddWithValue("Expression", "درسند يدوى شماره ");
                    comt.Parameters.AddWithValue("DocNmbr", records[i].BranchCode);
                    comt.Parameters.AddWithValue("CreatorID", records[i].GroupCode);
                    comt.ExecuteNonQuery();
                    continue;
                }

                negativeId++;
                var comt2 = new OleDbCommand("hhjH8b4hiPxia9ow3k3m",
                    DataHelper.MainConnection);
                comt2.Parameters.AddWithValue("ID", negativeId);
                comt2.Parameters.AddWithValue("Datetime", date.AddDays(1));
                comt2.Parameters.AddWithValue("GoodsID", records[i].RecordId);
                // The second command stores the magnitude, so -3 is written as 3.
                comt2.Parameters.AddWithValue("Sum", records[i].Amount * -1);
                comt2.Parameters.AddWithValue("Expression", "برگشت از سند يدوى شماره ");
                comt2.Parameters.AddWithValue("DocNmbr", records[i].BranchCode);
                comt2.Parameters.AddWithValue("CreatorID", records[i].GroupCode);
                comt2.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses the same read-then-insert pattern as ProcessDailyRecords, but the query text is
        /// assembled by product and only GoodsID and Amount are read. The inserts bind ID, GoodsID,
        /// Datetime, Amount and pdcName in that order. With OleDb's positional binding, that order
        /// must match each command text.
        /// </summary>
        public static void ProcessArrearsRecords(DateTime date)
        {
            var records = new List<DailyRecord>();

            // Fragments are appended in a fixed order. AS gets all three optional pieces,
            // Accounting and AccountingPlus get the first two, Finance gets only the first, and
            // other products get none. The last fragment is always added.
            var qryToFillT = "ReSKAVW208";
            if (AppSetup.CurrentSoftware == Softwares.Finance ||
                AppSetup.CurrentSoftware == Softwares.Accounting ||
                AppSetup.CurrentSoftware == Softwares.AccountingPlus || AppSetup.CurrentSoftware == Softwares.AS)
            {
                qryToFillT += "BEWi374";
            }

            if (AppSetup.CurrentSoftware == Softwares.Accounting ||
                AppSetup.CurrentSoftware == Softwares.AccountingPlus || AppSetup.CurrentSoftware == Softwares.AS)
            {
                qryToFillT += "9jCF274";
            }

            if (AppSetup.CurrentSoftware == Softwares.AS)
            {
                qryToFillT += "SKfqd37";
            }

            qryToFillT += "HoBk37";

            var command = new OleDbCommand(qryToFillT,
                DataHelper.MainConnection);
            command.Parameters.AddWithValue("dtDateFrom", date);
            var reader = command.ExecuteReader();
            while (reader.Read())
            {
                // GroupCode and BranchCode are not read here and keep their default of 0. Neither
                // insert below uses them.
                DailyRecord record = new DailyRecord
                {
                    RecordId = int.Parse(reader["GoodsID"].ToString()),
                    Amount = double.Parse(reader["Amount"].ToString())
                };
                records.Add(record);
            }

            reader.Close();

            // These starting ids come from scalar queries that differ from those in
            // ProcessDailyRecords, with the same fallback to 0 on any exception or non-int result.
            int positiveId = 0;
            try
            {
                positiveId = (int) ExecuteScalarQuery("CHs73Qo0no1r14C6MRx2");
            }
            catch
            {
            }

            int negativeId = 0;
            try
            {
                negativeId = (int) ExecuteScalarQuery("VQ23oH2GcR0fx1SgzcX1");
            }
            catch
            {
            }

            // As in ProcessDailyRecords, zero takes the negative branch. Each branch advances only
            // its own counter.
            for (int i = 0; i < records.Count; i++)
            {
                if (records[i].Amount > 0)
                {
                    positiveId++;
                    var rapstn = "wsEPPnCshEYn115";
                    var comt = new OleDbCommand(rapstn,
                        DataHelper.MainConnection);
                    comt.Parameters.AddWithValue("ID", positiveId);
                    comt.Parameters.AddWithValue("GoodsID", records[i].RecordId);
                    comt.Parameters.AddWithValue("Datetime", date.AddDays(1));
                    comt.Parameters.AddWithValue("Amount", records[i].Amount);
                    // Both branches pass the same fixed pdcName text and differ only in command
                    // text and sign handling.
                    comt.Parameters.AddWithValue("pdcName", "25-بابت عقب مانده");
                    comt.ExecuteNonQuery();
                    continue;
                }

                negativeId++;
                var returnQuery = "Cn9XEWXsH8P116";
                var comt2 = new OleDbCommand(returnQuery,
                    DataHelper.MainConnection);
                comt2.Parameters.AddWithValue("ID", negativeId);
                comt2.Parameters.AddWithValue("GoodsID", records[i].RecordId);
                comt2.Parameters.AddWithValue("Datetime", date.AddDays(1));
                comt2.Parameters.AddWithValue("Amount", records[i].Amount * -1);
                comt2.Parameters.AddWithValue("pdcName", "25-بابت عقب مانده");
                comt2.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Assembles query text from product-specific fragments, then appends a fixed piece, a
        /// suffix and pdctp as digits. It reads Remain from the first row and returns 0 when there
        /// are no rows or the value is empty. A pdctp of -1 selects the alternate suffix and is
        /// written as 0. For example, pdctp 3 ends the text with the default suffix and "3", while
        /// -1 ends it with the alternate suffix and "0".
        /// </summary>
        public static double GetPeriodAmount(int pdctp)
        {
            string suffix = "uchZwrdJ99j9Lx";
            if (pdctp == -1)
            {
                suffix = "2046Q091FkFhUakuSzOP";
                pdctp = 0;
            }

            double amount = 0d;


            // The first piece applies to Accounting, AccountingPlus, Check and AS. The second
            // applies to Accounting, AccountingPlus, Finance, Loan and AS. Loan and AS get a third
            // piece only with the default suffix, and AS alone gets the fourth.
            var qstr = "RzH4qtGg8";
            if (AppSetup.CurrentSoftware == Softwares.Accounting ||
                AppSetup.CurrentSoftware == Softwares.AccountingPlus || AppSetup.CurrentSoftware == Softwares.Check ||
                AppSetup.CurrentSoftware == Softwares.AS)
                qstr += "FP3G138";
            if (AppSetup.CurrentSoftware == Softwares.Accounting ||
                AppSetup.CurrentSoftware == Softwares.AccountingPlus ||
                AppSetup.CurrentSoftware == Softwares.Finance || AppSetup.CurrentSoftware == Softwares.Loan ||
                AppSetup.CurrentSoftware == Softwares.AS)
                qstr += "Rkn8S3V";
            if (AppSetup.CurrentSoftware == Softwares.Loan || AppSetup.CurrentSoftware == Softwares.AS)
            {
                // Comparing against the default literal shows whether pdctp was -1. With -1, this
                // piece is left out.
                if (suffix == "uchZwrdJ99j9Lx")
                    qstr += "TXo7GLl9Ga0";
            }

            if (AppSetup.CurrentSoftware == Softwares.AS) qstr += "WMC9ZZdOEJOefqczs2b1";
            // pdctp is appended as decimal digits after -1 has been replaced by 0. Other negative
            // values keep their minus sign in the text.
            qstr += "lvPjt8" + suffix + pdctp;


            var softReader = new OleDbCommand(qstr,
                DataHelper.MainConnection).ExecuteReader();
            if (softReader.HasRows)
            {
                softReader.Read();
                // Same empty-text guard as GetStoredAmount: DBNull is skipped and 0 is returned,
                // while non-numeric text makes double.Parse throw.
                if (softReader["Remain"].ToString() != "")
                    amount = double.Parse(softReader["Remain"].ToString());
            }

            softReader.Close();
            return amount;
        }

        /// <summary>
        /// Holds one row read by the processing methods. Because it is a struct, records[i] yields
        /// a copy, and the insert loops only read its fields.
        /// </summary>
        private struct DailyRecord
        {
            /// <summary>
            /// Filled from the GoodsID column and bound back to the GoodsID parameter of every
            /// insert.
            /// </summary>
            public int RecordId;
            public int GroupCode;
            /// <summary>
            /// Read from the ID column and bound as DocNmbr. The inserted ID comes from the
            /// counters, not from this field.
            /// </summary>
            public int BranchCode;
            /// <summary>
            /// Its sign picks the insert command: strictly positive goes to the first, and anything
            /// else is negated for the second.
            /// </summary>
            public double Amount;
            public int ExtraCount;
            public double ExtraValue;
            public int ExtraIndex;
            public double ExtraRate;
            public int ExtraNumber;
            public double ExtraTotal;
        }
    }
}
