/*
 * Enforces the product license for one machine. A key stored in the Clients table of an OLE DB
 * database is decrypted with Rijndael and checked against three things: a customer code, a code
 * derived from a WMI hardware serial, and a day count measured from 1 January 2015.
 * CheckActivation reads the stored key, the customer code and the last seen day, then calls
 * ValidateKey. On success it writes today's day back encrypted, so a later run can detect a clock
 * moved backwards; on failure it shows activation or extension forms. IsLicenseValid repeats the
 * date rules statically and writes nothing.
 */
using System;
using System.Management;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.IO;
using System.Text.RegularExpressions;
using ValdaLor.EasyLock;
using ValdaLor.Controls;
using Microsoft.Win32;
using Int128 = System.Numerics.BigInteger;

namespace Licensing {
    internal class LicenseManager {
        /// <summary>
        /// Set by ValidateKey to 2015-01-01 plus the key's day count; CheckActivation resets it to
        /// now before each validation.
        /// </summary>
        public DateTime ExpiryDate;
        /// <summary>
        /// Set only by ValidateKey when the key's day count is 87654; IsFullVersion and
        /// IsRegistered both just read it.
        /// </summary>
        public bool IsExtended;
        /// <summary>
        /// Highest day offset from 2015-01-01 seen so far; CheckActivation loads it from att_cou,
        /// and ValidateKey rejects any current day below it before raising it.
        /// </summary>
        public int LastCheckDay;
        // The key carries no vendor-cooperation mark, so the product footer always prints.
        public bool VendorCooperation;
        public bool IsFullVersion { get { return IsExtended; } }
        public bool IsRegistered { get { return IsFullVersion; } }
        public string SerialNumber { get { return StoredCode; } }
        /// <summary>
        /// Passphrase given to the constructor, used by ValidateKey to decrypt keys.
        /// </summary>
        private string passPhrase;

        /// <summary>
        /// Lookup table for ToPaddedDigits: indices 0 to 19 hold "301" to "320", and each index k
        /// from 20 to 109 holds the text of k minus 20.
        /// </summary>
        private static string[] DigitTable = {"301", "302", "303", "304", "305", "306", "307", "308", "309", "310", "311", "312", "313", "314", "315", "316", "317", "318", "319", "320"
        ,  "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19"
        , "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39"
        , "40", "41", "42", "43", "44", "45", "46", "47", "48", "49", "50", "51", "52", "53", "54", "55", "56", "57", "58", "59"
        , "60", "61", "62", "63", "64", "65", "66", "67", "68", "69", "70", "71", "72", "73", "74", "75", "76", "77", "78", "79"
        , "80", "81", "82", "83", "84", "85", "86", "87", "88", "89"};

        /// <summary>
        /// Shared by Encrypt and Decrypt; changing it makes every stored ciphertext unreadable.
        /// </summary>
        private static byte[] Salt = System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

        /// <summary>
        /// Customer code read from cod_att by CheckActivation; empty until then.
        /// </summary>
        public string StoredCode = "";
        /// <summary>
        /// Static, so the last code built by BuildHardwareCode is shared by all instances.
        /// </summary>
        public static string GeneratedKey = "";

        /// <summary>
        /// Turns any decryption failure, such as bad Base64, a wrong passphrase or empty input,
        /// into one generic exception that callers catch.
        /// </summary>
        private static string DecryptOrThrow(string a, string c) {
            try {
                return Decrypt(a, c);
            } catch {
                throw new Exception("Errore");
            }
        }

        /// <summary>
        /// Emits 20 base-100 digit pairs of a, least significant first, each mapped through
        /// DigitTable, so the output length varies and digits past the 40th are dropped. A pair
        /// under 10 that is not the 20th maps to "80" to "89". Other pairs index directly, so 10 to
        /// 19 give "311" to "320", 20 and above give the pair minus 20, and a 20th pair under 10
        /// gives "301" to "310". Example: 1207 gives pair 7 → "87", pair 12 → "313", seventeen zero
        /// pairs → "80" each, and a final "301".
        /// </summary>
        private static string ToPaddedDigits(Int128 a) {
            string text = "";
            for (int i = 0; i < 20; i++) {
                long num = (long)(a % 100);
                a /= 100;
                if (num < 10L && i < 19) {
                    text += DigitTable[100L + num];
                    continue;
                }
                text += DigitTable[num];
            }
            return text;
        }

        /// <summary>
        /// Writes the magnitude of a in base c using the 64-character alphabet, filling a 64-slot
        /// buffer from its end, then prefixes "-" for negatives. Example: 100 in base 37 is
        /// 2×37+26, giving "2" then alphabet[26], so "2Q".
        /// </summary>
        public static string ConvertToBase(Int128 a, int c) {
            if (c < 2 || c > "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz./".Length) {
                throw new ArgumentException("Invalid base " + "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz./".Length.ToString());
            }
            if (a == 0) {
                return "0";
            }
            // i is the next free slot counting from the right; after the loop the digits occupy
            // slots i+1 to 63.
            int i = 63;
            Int128 @int = a;
            if (@int < 0) {
                @int *= -1;
            }
            char[] array = new char[64];
            while (@int != 0) {
                int num = (int)(@int % c);
                array[i--] = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz./" [num];
                @int /= c;
            }
            string text = new string(array, i + 1, 64 - i - 1);
            if (a < 0) {
                text = "-" + text;
            }
            return text;
        }

        /// <summary>
        /// Builds the machine code that a key's tail must equal. The serial, with colons removed,
        /// is read as hex; the leading "0" stops BigInteger from treating a high first digit as a
        /// sign. The value is re-encoded by ToPaddedDigits, read back as decimal and written in
        /// base 37. Results under 25 characters are padded with "5".
        /// </summary>
        public static string BuildHardwareCode() {
            Int128 a = Int128.Parse(ToPaddedDigits(Int128.Parse("0" + ReadHardwareSerial().Replace(":", ""), System.Globalization.NumberStyles.HexNumber)));
            string text = ConvertToBase(a, 37);
            while (text.Length < 25) {
                text += "5";
            }
            GeneratedKey = text;
            return text;
        }

        /// <summary>
        /// Joins BIOS serial, identifying number and UUID with "|". With several BIOS objects the
        /// last one's values remain, and any property that throws on read leaves its part empty.
        /// </summary>
        public static string GetSystemIdentifier() {
            string text = "";
            string text2 = "";
            string text3 = "";
            foreach (ManagementObject managementObject in new ManagementObjectSearcher("Select * from Win32_BIOS").Get()) {
                try {
                    text = managementObject["SerialNumber"].ToString();
                }
                catch {}
                try {
                    text2 = managementObject["IdentifyingNumber"].ToString();
                }
                catch {}
                try {
                    text3 = managementObject["UUID"].ToString();
                }
                catch {}
            }
            // A blank BIOS serial falls back to a registry value.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text.Trim())) {
                try {
                    RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("System\\HardwareConfig\\Current");
                    if (registryKey != null) {
                        text = (string)registryKey.GetValue("SystemRoot");
                    }
                }
                catch {}
            }
            // Stripping "|" and the other separators only from the serial keeps it from adding a
            // "|" to the joined result; the other two parts are joined as read.
            text = text.Replace(".", "").Trim();
            text = text.Replace("_", "").Trim();
            text = text.Replace("/", "").Trim();
            text = text.Replace("|", "").Trim();
            text = text.Replace("+", "").Trim();
            text = text.Replace("-", "").Trim();
            return string.Concat(new string[]
            {
                text,
                "|",
                text2,
                "|",
                text3
            });
        }

        /// <summary>
        /// Returns SerialNumber of the first Win32_UUID result; any exception or an empty result
        /// yields the fixed fallback string instead.
        /// </summary>
        private static string ReadHardwareSerial() {
            try {
                using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementObjectSearcher("Select * from Win32_UUID").Get().GetEnumerator()) {
                    if (enumerator.MoveNext()) {
                        ManagementObject managementObject = (ManagementObject)enumerator.Current;
                        return managementObject["SerialNumber"].ToString();
                    }
                }
            }
            catch {}
            return "00000000:00000000:00000000:00000000";
        }

        /// <summary>
        /// Returns 2015-01-01 plus the decrypted day count in the largest Attaching value; "10"
        /// gives 2015-01-11. Non-numeric text, a decryption failure or a query error each give
        /// null. The connection is opened only if closed and closed only in that case.
        /// </summary>
        public static DateTime? ReadStoredDate(OleDbConnection a) {
            DateTime? result;
            bool flag = a.State != System.Data.ConnectionState.Open;
            if (flag) {
                a.Open();
            }
            try {
                OleDbCommand oleDbCommand = new OleDbCommand("SELECT MAX(Attaching) from Clients", a);
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                oleDbDataReader.Read();
                // The unaliased MAX column is read under the provider-generated expression name.
                string s = oleDbDataReader["EXPR1000"].ToString();
                oleDbDataReader.Close();
                s = Decrypt(s, "PASSPHRASE_PLACEHOLDER");
                int days;
                if (int.TryParse(s, out days)) {
                    result = new DateTime?(new DateTime(2015, 1, 1).AddDays((double)days));
                }else {
                    result = null;
                }
            }catch(Exception e) {
                result = null;
            }
            if (flag) {
                a.Close();
            }
            return result;
        }

        /// <summary>
        /// Stores today's day offset from 2015-01-01, encrypted, into Attaching of every Clients
        /// row; on 2015-02-01 it stores 31. It follows the same open/close rule as ReadStoredDate,
        /// which reads it back.
        /// </summary>
        public static void SaveEncryptedDays(OleDbConnection a) {
            bool flag = a.State != System.Data.ConnectionState.Open;
            if (flag) {
                a.Open();
            }
            int days = DateTime.Today.Subtract(new DateTime(2015, 1, 1)).Days;
            string text = Encrypt(days.ToString(), "PASSPHRASE_PLACEHOLDER");
            OleDbCommand oleDbCommand = new OleDbCommand("Update Clients set Attaching = @atc", a);
            oleDbCommand.Parameters.AddWithValue("@atc", text);
            oleDbCommand.ExecuteNonQuery();
            if (flag) {
                a.Close();
            }
        }

        /// <summary>
        /// Encrypts with 256-bit Rijndael in its default CBC mode and returns Base64. Key and IV
        /// come from one PBKDF2 stream over c and Salt, so equal plaintexts with one passphrase
        /// always give equal ciphertexts. An empty text or passphrase throws ArgumentNullException.
        /// </summary>
        public static string Encrypt(string a, string c) {
            if (string.IsNullOrEmpty(a)) {
                throw new ArgumentNullException("plainText");
            }
            if (string.IsNullOrEmpty(c)) {
                throw new ArgumentNullException("passPhrase");
            }
            string result;
            RijndaelManaged rijndaelManaged = null;
            try {
                Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(c, Salt);
                rijndaelManaged = new RijndaelManaged {
                    KeySize = 256
                };
                // The key takes the first 32 derived bytes and the IV the next 16; Decrypt draws
                // them in the same order to reproduce both.
                rijndaelManaged.Key = rfc2898DeriveBytes.GetBytes(rijndaelManaged.KeySize / 8);
                rijndaelManaged.IV = rfc2898DeriveBytes.GetBytes(rijndaelManaged.BlockSize / 8);
                ICryptoTransform transform = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);
                using (MemoryStream memoryStream = new MemoryStream()) {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write)) {
                        // Disposing the writer and crypto stream writes the final padded block
                        // before the buffer is read below.
                        using (StreamWriter streamWriter = new StreamWriter(cryptoStream)) {
                            streamWriter.Write(a);
                        }
                    }
                    result = Convert.ToBase64String(memoryStream.ToArray());
                }
            } finally {
                if (rijndaelManaged != null) {
                    rijndaelManaged.Clear();
                }
            }
            return result;
        }

        /// <summary>
        /// Reverses Encrypt using the same derivation; a wrong passphrase usually fails on padding
        /// and throws.
        /// </summary>
        public static string Decrypt(string a, string c) {
            if (string.IsNullOrEmpty(a)) {
                throw new ArgumentNullException("cipherText");
            }
            if (string.IsNullOrEmpty(c)) {
                throw new ArgumentNullException("passPhrase");
            }
            string result;
            RijndaelManaged rijndaelManaged = null;
            try {
                Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(c, Salt);
                rijndaelManaged = new RijndaelManaged {
                    KeySize = 256
                };
                rijndaelManaged.Key = rfc2898DeriveBytes.GetBytes(rijndaelManaged.KeySize / 8);
                rijndaelManaged.IV = rfc2898DeriveBytes.GetBytes(rijndaelManaged.BlockSize / 8);
                ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor(rijndaelManaged.Key, rijndaelManaged.IV);
                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(a))) {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Read)) {
                        using (StreamReader streamReader = new StreamReader(cryptoStream)) {
                            result = streamReader.ReadToEnd();
                        }
                    }
                }
            } finally {
                if (rijndaelManaged != null) {
                    rijndaelManaged.Clear();
                }
            }
            // Any "*" in the recovered plaintext becomes "/" before returning.
            result = result.Replace("*", "/");
            return result;
        }

        public LicenseManager(string a) {
            passPhrase = a;
        }

        /// <summary>
        /// Checks key text a against customer code c. The result depends on decryptability, layout,
        /// customer code, machine code, the clock floor and expiry, checked in that order, and it
        /// sets ExpiryDate, LastCheckDay and IsExtended.
        /// </summary>
        public ValidationResult ValidateKey(string a, string c) {
            if (a.Length != 64) {
                return ValidationResult.InvalidCode;
            }
            // Stored keys may carry "*" for "/"; restoring "/" makes the text valid Base64 again.
            a = a.Replace("*", "/");
            string plainText;
            try {
                plainText = DecryptOrThrow(a, passPhrase);
            }catch (Exception e) {
                return ValidationResult.InvalidCode;
            }
            // Plaintext layout: a 7-character customer code, a 5-digit day count at positions 7 to
            // 11, then the 25-character machine code.
            if (plainText.Length != 37) {
                return ValidationResult.InvalidCode;
            }
            // Requiring digits here guarantees the int.Parse of positions 7 to 11 below cannot
            // throw.
            if (!Regex.IsMatch(plainText.Substring(0,12), "^[0-9]+$")) {
                return ValidationResult.InvalidCode;
            }
            if(c != plainText.Substring(0,7)) {
                return ValidationResult.CustomerMismatch;
            }
            // Strict equality means a machine code longer than 25 characters can never match.
            if(plainText.Substring(12) != BuildHardwareCode()) {
                return ValidationResult.HardwareMismatch;
            }
            DateTime dateTime = new DateTime(2015 , 1, 1);
            var timeSpan = new TimeSpan(DateTime.Now.Ticks);
            int num = int.Parse(plainText.Substring(7, 5));
            // Day count 87654 skips the clock and expiry checks and leaves LastCheckDay unchanged.
            if(num == 87654) {
                ExpiryDate = dateTime.AddDays((double)num);
                IsExtended = true;
                return ValidationResult.Valid;
            }
            // Whole days from 2015-01-01 to now; with LastCheckDay 400, a day of 399 returns
            // ClockRollback before LastCheckDay changes.
            int num2 = timeSpan.Subtract(new TimeSpan(dateTime.Ticks)).Days;
            if (num2 < 0 || num2 < LastCheckDay) {
                return ValidationResult.ClockRollback;
            }
            LastCheckDay = num2;
            // A day count of 365 gives 2016-01-01. Past that, Expired is returned, although
            // LastCheckDay has already advanced.
            ExpiryDate = dateTime.AddDays((double)num);
            if (ExpiryDate < DateTime.Now) {
                return ValidationResult.Expired;
            }
            return ValidationResult.Valid;
        }

        /// <summary>
        /// Returns true only when the stored key validates and today's day is written back. Every
        /// other outcome shows a message, and bad keys or expiry also show a form. An empty code or
        /// key instead returns whether the activation form closes with OK.
        /// </summary>
        public bool CheckActivation(OleDbConnection a) {
            string text;
            string text2;
            string text3;
            try {
                a.Open();
                OleDbCommand oleDbCommand = new OleDbCommand("SELECT cod_att,data_att,att_cou FROM Clients", a);
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                oleDbDataReader.Read();
                // cod_att serves both as the customer code for ValidateKey and as the value
                // SerialNumber exposes.
                StoredCode = (text = oleDbDataReader["cod_att"].ToString());
                text2 = oleDbDataReader["data_att"].ToString();
                text3 = oleDbDataReader["att_cou"].ToString();
                oleDbDataReader.Close();
                a.Close();
            }   catch (Exception ex2) {
                a.Close();
                MessageBoxFa.Show("Errore- " + ex2.Message, "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            // LastCheckDay must be loaded before ValidateKey compares today against it; an
            // unreadable att_cou aborts.
            try {
                text3 = Decrypt(text3, "PASSPHRASE_PLACEHOLDER");
                int checkDay;
                if (!int.TryParse(text3, out checkDay)) {
                    throw new Exception();
                }
                LastCheckDay = checkDay;
            } catch {
                MessageBoxFa.Show("Errore di dati", "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            // Created before the branch so the empty-field path and both bad-key paths can show
            // it.
            var activationForm = new tnpg3yTZqNrVPobRrtO.ActivationForm(ValdaLor.EasyLock.ActivationType.Activation, this, a);
            if (text == "" || text2 == "") {
                return activationForm.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
            ExpiryDate = DateTime.Now;
            string text4 = "Codice di attivazione errato";
            string text5 = "Installazione scaduta, contattare il tecnico";
            string text6 = "Errore di attivazione, contattare il tecnico";
            var result = ValidateKey(text2, text);
            switch (result) {
            case ValidationResult.InvalidCode:
                MessageBoxFa.Show(text4, "Password errata", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                // The form's outcome is not used; this path returns false either way.
                activationForm.ShowDialog();
                return false;
            case ValidationResult.HardwareMismatch:
            case ValidationResult.CustomerMismatch:
                MessageBoxFa.Show(text4, "Chiave errata", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                activationForm.ShowDialog();
                return false;
            case ValidationResult.ClockRollback:
                MessageBoxFa.Show(text5, "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            case ValidationResult.Expired:
            {
                var extensionForm = new tnpg3yTZqNrVPobRrtO.ActivationForm(ValdaLor.EasyLock.ActivationType.Extension, this, a);
                MessageBoxFa.Show("Installazione scaduta", "Scadenza", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                extensionForm.ShowDialog();
                return false;
            }
            case ValidationResult.Valid:
                try {
                    a.Open();
                    // The advanced LastCheckDay goes, as one ciphertext, into both Attaching and
                    // att_cou of every row, making today the next run's rollback floor.
                    string plainText = Encrypt(LastCheckDay.ToString(), "PASSPHRASE_PLACEHOLDER");
                    OleDbCommand oleDbCommand2 = new OleDbCommand("Update Clients set Attaching = @atc, att_cou = @cou", a);
                    oleDbCommand2.Parameters.AddWithValue("@atc", plainText);
                    oleDbCommand2.Parameters.AddWithValue("@cou", plainText);
                    oleDbCommand2.ExecuteNonQuery();
                    a.Close();
                }catch {
                    a.Close();
                    MessageBoxFa.Show("Errore di registrazione", "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    return false;
                }
                return true;
            // Reached only by a ValidationResult value not handled above.
            default:
                MessageBoxFa.Show(text6, "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                break;
            }
            return false;

        }

        /// <summary>
        /// Applies ValidateKey's date rules to the stored key using passphrase c. It fails, with a
        /// message, on an empty key, an unreadable att_cou or key, a day below the stored one, or
        /// an elapsed day count. It skips the length, customer and machine-code checks.
        /// </summary>
        public static bool IsLicenseValid(OleDbConnection a, string c) {
            string text;
            string text2;
            try {
                a.Open();
                OleDbCommand oleDbCommand = new OleDbCommand("SELECT data_att,att_cou FROM Clients", a);
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                oleDbDataReader.Read();
                text = oleDbDataReader["data_att"].ToString();
                text2 = oleDbDataReader["att_cou"].ToString();
                oleDbDataReader.Close();
                a.Close();
            }   catch (Exception ex2) {
                    a.Close();
                    MessageBoxFa.Show("Errore- " + ex2.Message, "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    return false;
            }
            int num;
            try {
                text2 = Decrypt(text2, "PASSPHRASE_PLACEHOLDER");
                if (!int.TryParse(text2, out num)) {
                    throw new Exception();
                }
            } catch {
                MessageBoxFa.Show("Errore di dati", "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            if (text == "") {
                MessageBoxFa.Show("Terminale non attivato", "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            text = text.Replace("*", "/");
            string plainText = "";
            try {
                plainText = DecryptOrThrow(text, c);
            }   catch {
                MessageBoxFa.Show("Errore di codice 1", "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            var dateTime = new DateTime(2015 , 1, 1);
            var timeSpan = new TimeSpan(DateTime.Now.Ticks);
            // The day count sits at positions 7 to 11, as in ValidateKey; 87654 returns true
            // before any date check.
            int num2 = int.Parse(plainText.Substring(7, 5));
            if(num2 == 87654) {
                return true;
            }
            int num3 = timeSpan.Subtract(new TimeSpan(dateTime.Ticks)).Days;
            // num is the day stored by the last successful CheckActivation, so a clock set earlier
            // than that fails here.
            if (num3 < 0 || num3 < num) {
                MessageBoxFa.Show("Errore", "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            if (dateTime.AddDays((double)num2) < DateTime.Now) {
                MessageBoxFa.Show("Terminale scaduto", "Errore", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            return true;    
        }

    }
}
