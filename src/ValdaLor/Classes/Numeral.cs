/*
 * Static helpers that turn code numbers into text for barcode rendering, check their format and
 * compute check digits. EAN13 normalizes its input to twelve digits, appends a check digit and
 * maps each digit to a letter chosen by its position and by the first digit. Code128 appends a
 * modulo-103 check character, and Code39 only adds asterisks. BarcodeValid picks a format check by
 * barcode type, and ToNumberStringDouble round-trips a number through a formatting helper.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Code;
using System.Text.RegularExpressions;

namespace ValdaLor.Classes
{
    public class Numeral
    {
        /// <summary>
        /// این تابع یک رشته دریافت و بارکد ایی که از انها پشتیبانی می کند
        /// را تولید می کند.
        /// </summary>
        public static string EAN13(string chaine)
        {
            // ean13 ;  ean8
            if (chaine.Length == 13)
            {
                // A 13-character input drops its last character; the check digit is recomputed
                // below.
                chaine = chaine.Substring(0, 12);
            }
            else if (chaine.Length == 12)
            {
                // A 12-character input gets a leading "0" and loses its last character; an
                // 8-character input becomes five zeros plus its first seven; other lengths under
                // 12 are left-padded with zeros, so "123" becomes "000000000123". A non-digit
                // makes Convert.ToInt32 throw.
                chaine = "0" + chaine.Substring(0, 11);
            }
            else if (chaine.Length == 8)
            {
                chaine = "00000" + chaine.Substring(0, 7);
            }
            else if (chaine.Length < 12)
            {
                int a = 12 - chaine.Length;
                for (int i = 0; i < a; i++)
                {
                    chaine = "0" + chaine;
                }
            }

            // Digits at odd indexes weigh 3 and those at even indexes 1. For "123456789012" that
            // is 3×22 + 26 = 92, and (10 − 92 % 10) % 10 gives check digit 8; the outer % 10 turns
            // 10 into 0 when the sum is a multiple of ten.
            int checksum = 0;
            string barcode = "";
            for (int i = 1; i < 12; i += 2)
            {
                checksum += Convert.ToInt32(chaine.Substring(i, 1));
            }

            checksum *= 3;
            for (int i = 0; i < 12; i += 2)
            {
                checksum += Convert.ToInt32(chaine.Substring(i, 1));
            }

            chaine = chaine + ((10 - checksum % 10) % 10).ToString();
            // Output starts with the first digit as-is, then the second digit as 'A'+digit.
            barcode = chaine.Substring(0, 1) + Convert.ToChar(65 + Convert.ToInt32(chaine.Substring(1, 1)));

            int chiffre1 = Convert.ToInt32(chaine.Substring(0, 1));

            // Digits at indexes 2 to 6 become 'A'+digit when the switch sets rechange for that
            // index and first digit, otherwise 'K'+digit; with first digit 1, indexes 2 and 4 use
            // 'A' and indexes 3, 5 and 6 use 'K'.
            for (int i =2; i <= 6; i++)
            {
                bool rechange = false;
                switch (i)
                {
                    case 2:
                        if (chiffre1 >= 0 & chiffre1 <= 3)
                        {
                            rechange = true;
                        }
                        break;
                    case 3:
                        if (chiffre1 == 0 || chiffre1 == 4 || chiffre1 == 7 || chiffre1 == 8)
                        {
                            rechange = true;
                        }
                        break;
                    case 4:
                        if (chiffre1 == 0 || chiffre1 == 1 || chiffre1 == 4 || chiffre1 == 5 || chiffre1 == 9)
                        {
                            rechange = true;
                        }
                        break;
                    case 5:
                        if (chiffre1 == 0 || chiffre1 == 2 || chiffre1 == 5 || chiffre1 == 6 || chiffre1 == 7)
                        {
                            rechange = true;
                        }
                        break;
                    case 6:
                        if (chiffre1 == 0 || chiffre1 == 3 || chiffre1 == 6 || chiffre1 == 8 || chiffre1 == 9)
                        {
                            rechange = true;
                        }
                        break;
                }

                if (rechange == true)
                {
                    barcode += Convert.ToChar(65 + Convert.ToInt32(chaine.Substring(i, 1)));
                }
                else
                {
                    barcode += Convert.ToChar(75 + Convert.ToInt32(chaine.Substring(i, 1)));
                }
            }
            // A "*" separates the halves; digits 7 to 12, the check digit last, become 'a'+digit,
            // and "±" ends the string.
            barcode += "*";
            for (int i = 7; i <= 12; i++)
            {
                barcode += Convert.ToChar(97 + Convert.ToInt32(chaine.Substring(i, 1)));
            }
            barcode += "±";
            return barcode;
        }
        /// <summary>
        /// با ورود نوع بارکد؛ مقدار بارکد را بررسی می کنید که برای ان بارکد صحیح است امکان نیز دارد
        /// </summary>
        public static bool BarcodeValid(int barcodeType, string barcode)
        {
            // Unlisted types return false. Types 0 and 1 accept only decimal digits with no
            // leading zero, except "0" itself, and fewer than 14 characters; the other pairs defer
            // to StringTools.
            bool valid = false;
            switch (barcodeType)
            {
                case 0:
                case 1:
                    if (Regex.IsMatch(barcode,@"^(0|[1-9][0-9]*)$") && barcode.Length < 14)
                    {
                        valid = true;
                    }
                    break;
                case 2:
                case 3:
                    if (StringTools.CodeASCII(barcode))
                    {
                        valid = true;
                    }
                    break;
                case 4:
                case 5:
                    if (StringTools.Code39(barcode))
                    {
                        valid = true;
                    }
                    break;

            }
            return valid;
        }
       
        /// <summary>
        ///  بدست اوردن چک سام ؛برای EAN13
        /// </summary>
        public static int GetCheckSum(string eanCode)
        {
            // Any length other than 12 returns 0, the same value as a genuine check digit of 0.
            if (eanCode.Length != 12) return 0;

            double sum = 0;

            // Even indexes weigh 1 and odd ones 3; the result is the gap to the next multiple of
            // ten. For "123456789012" the sum is 92 and ceil(9.2)×10 = 100, giving 8, as EAN13
            // computes.
            for (int i = 0; i < eanCode.Length; i++)
            {
                var digit = Convert.ToInt32(eanCode[i].ToString());
                sum += (i % 2 == 0) ? digit : 3 * digit;
            }
            return (int)(Math.Ceiling(sum / 10) * 10 - sum);

        }
        public static string Code128(string x)
        {
            // Check values 95 to 102 cannot be shown by adding 32, so they take characters from
            // this table instead.
            char[] impr = new char[8] { 'Ã', 'Ä', 'Å', 'Æ', 'Ç', 'È', 'É', 'Ê' };
            int[] code = new int[x.Length + 3];
            int l = x.Length;
            int i;

            // The weighted sum starts at 104, and each character adds its code minus 32 times its
            // position; for "1" that is 104 + 17 = 121, 121 % 103 = 18, shown as char 50, '2'.
            code[0] = 104;
            int sum = 104;

            for (i = 0; i < l; i++)
            {
                code[i + 1] = (int)(x[i] - 32);
                int j = i + 1;
                sum += j * code[i + 1];
            }
            
            code[i + 1] = sum % 103;
            code[i + 2] = 106;
            
            char pr;
            if(code[i + 1] > 94 )
            {
                pr = impr[code[i + 1] - 95];
            }
            else
            {
                pr = (char)(code[i + 1] + 32);
            }
            
            // Fixed leading and trailing characters wrap the input and the check character.
            return  "Éû" + x + pr.ToString() + "Î";


        }
        public static string Code39(string barcode)
        {
            return "*" + barcode + "*";
        }
        /// <summary>
        /// Negative values are negated before formatting and the sign is restored after parsing;
        /// commas are stripped from the helper's output so that double.Parse can read it.
        /// </summary>
        public static double ToNumberStringDouble(double value, bool money)
        {
            if (value >= 0)
            {
                return double.Parse(Code.Utils.ToNumberStringList(value,money).Replace(",", ""));
            }
            value *= -1;
            return double.Parse(Code.Utils.ToNumberStringList(value,money).Replace(",", "")) * -1;
        }
    }
}
