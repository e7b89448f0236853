/*
 * Runs two version-gated maintenance steps against DataHelper.MainConnection, each acting only
 * when a scalar version value is older than a looked-up threshold according to IsVersionOlder.
 * ExportStatusAndBackup reads three consecutive rows from one reader, builds a long delimited
 * string from selected fields, inserts it only when a count query returns zero, and then copies
 * five files inside the executable directory. CheckAndRepairDatabase acts only when a probe query
 * throws: it then backs up, runs a command, calls LogAccessForms and runs a second command.
 * LogAccessForms buffers its rows and closes its reader before issuing any commands on the same
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using AppShell;
using DataAccess;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace Access.Maintenance {
    internal partial class DatabaseMaintenance : DataHelper {
        private static void ExportStatusAndBackup() {
            // If the version query fails, str1 keeps this looked-up default. That includes a null
            // result, because calling ToString on null throws inside the try.
            string str1 = Strings.StringLookup.Lookup(-416880767 ^ -417026857);
            OleDbCommand oleDbCommand = new OleDbCommand(Strings.StringLookup.Lookup(-1506937551 ^ -1506820519), DataHelper.MainConnection);
            try {
                str1 = oleDbCommand.ExecuteScalar().ToString();
            }
            catch {
            }
            if (DataHelper.IsVersionOlder(str1, Strings.StringLookup.Lookup(-846930342 << 2 ^ 907097210))) {
                char[] chArray1 = {
          '#'
        };
                oleDbCommand = new OleDbCommand(Strings.StringLookup.Lookup(-1699505938 ^ -1699621426), DataHelper.MainConnection);
                // The rows are consumed by position and must arrive in this order. The first
                // supplies d, the second a '#'-split array and the third a SepRows-split array.
                // The results of Read are not checked.
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                oleDbDataReader.Read();
                string d = oleDbDataReader[Strings.StringLookup.Lookup(1046447736 ^ 1046444918)].ToString();
                oleDbDataReader.Read();
                // The split must yield at least 44 parts, since indexes 7, 42 and 43 are compared.
                string[] strArray1 = oleDbDataReader[Strings.StringLookup.Lookup(-1506937551 ^ -1506998209)].ToString().Split(chArray1);
                bool flag1 = strArray1[7] == Strings.StringLookup.Lookup(~-280075468 ^ 280068255);
                bool flag2 = strArray1[42] == Strings.StringLookup.Lookup(1982050530 ^ 1982049462);
                bool flag3 = strArray1[43] == Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461236330);
                oleDbDataReader.Read();
                // At least nine parts are needed, because index 8 is read below. int.Parse throws
                // a FormatException if the first part is not an integer.
                string[] strArray2 = oleDbDataReader[Strings.StringLookup.Lookup(1988236148 ^ 1988292218)].ToString().Split(Utils.SepRows, StringSplitOptions.None);
                int int32 = int.Parse(strArray2[0]);
                oleDbDataReader.Close();
                string str2 = Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97328821);
                string str3 = Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694200689);
                // Three formatted blocks share the same arguments except for their middle fields.
                // The first two take the odd parts 1, 3, 5 and 7, while the third takes the even
                // parts 2, 4, 6 and 8. str2 separates fields, so each run of consecutive str2
                // values yields empty fields. str3 starts the later blocks and segments.
                string str4 = string.Format(Strings.StringLookup.Lookup(-677408946 ^ -677384786), flag1, str2, int32, str2, strArray2[1], str2, strArray2[3], str2, strArray2[5], str2, strArray2[7], str2, flag3, str2, flag2, str2, d) + string.Format(Strings.StringLookup.Lookup(1079238550 ^ 1079087686), str3, flag1, str2, int32, str2, strArray2[1], str2, strArray2[3], str2, strArray2[5], str2, strArray2[7], str2, flag3, str2, flag2, str2, d) + string.Format(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907097272), str3, flag1, str2, int32, str2, strArray2[2], str2, strArray2[4], str2, strArray2[6], str2, strArray2[8], str2, flag3, str2, flag2, str2, d) + str3 + Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31830594) + str2 + Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092791030) + str2 + str2 + str2 + str2 + str2 + Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356404728) + str2 + Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511519181) + str2 + str3 + Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725495736) + str2 + Strings.StringLookup.Lookup(1030190469 ^ 1030187473) + str2 + str2 + str2 + str2 + str2 + Strings.StringLookup.Lookup(1995763990 ^ 1995882310) + str2 + Strings.StringLookup.Lookup(812841301 ^ 812693253) + str2;
                // The (int) cast requires the scalar to be a boxed Int32, otherwise it throws
                // InvalidCastException. The insert happens only on a zero count, so a second run
                // does not add a duplicate.
                if ((int)DataHelper.ExecuteScalarQuery(Strings.StringLookup.Lookup(-712976130 ^ -712862048)) == 0) {
                    DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(654629713 >> 3 ^ 81974688) + str4 + Strings.StringLookup.Lookup(619731841 ^ 619844839));
                }
                // Each copy overwrites its destination. A single catch covers all five, so the
                // first failure silently skips the copies after it.
                try {
                    File.Copy(AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19108380), AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(1764068568 ^ 1764093574), true);
                    File.Copy(AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(619731841 ^ 619844847), AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866773320), true);
                    File.Copy(AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(~-1751100720 ^ 1750983233), AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(-1338806415 ^ -1338831361), true);
                    File.Copy(AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(-1035863727 ^ -1035749825), AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(395924449 ^ 395915591), true);
                    File.Copy(AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132827943), AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(1629920559 ^ 1629945745), true);
                }
                catch {
                }
            }
        }

        private static void CheckAndRepairDatabase() {
            // As above, this default survives any failure of the version query.
            string str = Strings.StringLookup.Lookup(1982050530 ^ 1981938612);
            OleDbCommand oleDbCommand = new OleDbCommand(Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328120632), DataHelper.MainConnection);
            try {
                str = oleDbCommand.ExecuteScalar().ToString();
            }
            catch {
            }
            if (!DataHelper.IsVersionOlder(str, Strings.StringLookup.Lookup(-2003487257 ^ -2003338653))) {
                return;
            }
            bool flag = false;
            // Only whether this query throws matters. Success means no repair is needed, and the
            // method returns.
            oleDbCommand = new OleDbCommand(Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5594463), DataHelper.MainConnection);
            try {
                oleDbCommand.ExecuteScalar();
            }
            catch {
                flag = true;
            }
            if (!flag) {
                return;
            }
            // The backup is taken before either command changes the database.
            DataHelper.CreateBackup(DataHelper.BackupKind.BeforeUpdate, false);
            DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1930339570 ^ -1930226476));
            LogAccessForms();
            DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635456382));
        }

        private static void LogAccessForms() {
            List<DatabaseMaintenance.FormRecord> records = new List<DatabaseMaintenance.FormRecord>();
            // All rows are buffered into the list, and the reader is closed before any command
            // runs on the same connection.
            OleDbDataReader oleDbDataReader = new OleDbCommand(Strings.StringLookup.Lookup(876662852 ^ 876774136), DataHelper.MainConnection).ExecuteReader();
            while (oleDbDataReader.Read())
                records.Add(new DatabaseMaintenance.FormRecord() {
                    Row = int.Parse(oleDbDataReader[Strings.StringLookup.Lookup(-1035863727 ^ -1035752891)].ToString()),
                    Column = int.Parse(oleDbDataReader[Strings.StringLookup.Lookup(-611853266 ^ -611903912)].ToString()),
                    Code = oleDbDataReader[Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919068900)].ToString()
                });
            oleDbDataReader.Close();
            int num = 0;
            foreach (DatabaseMaintenance.FormRecord record in records) {
                // A negative index means the Code matched no access form. That record is skipped
                // and consumes no number.
                int accessFormIndex = FindAccessFormIndex(record.Code);
                if (accessFormIndex >= 0) {
                    AccessForm accessForm = UserAccess.AccessForms[accessFormIndex];
                    // num numbers only the matched records, in read order. For example, if three
                    // records are read and the second does not match, the other two get 1 and 2.
                    // Each insert is formatted from num, the record's Column, the form's Id and
                    // Tag, and the constant 1.
                    ++num;
                    DataHelper.ExecuteCommand(string.Format(Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132831093), num, record.Column, accessForm.Id, accessForm.Tag, 1));
                }
            }
        }
    }
}
