/*
 * Gathers static string checks and conversions used when validating and formatting text, mostly
 * for numbers, barcodes and identity serials. The checks scan each character and return false on
 * the first one outside the allowed set. IsNumber and GetExcellNumber form a pair: the first
 * rejects malformed numeric text, and the second rewrites accepted text into a plain form with a
 * leading minus and a dot as decimal point. The remaining helpers append a control character,
 * build a serial string, or reverse text.
 */
namespace ValdaLor.Classes
{
    #region Using Directives

    using System;    
    using System.Text;

    #endregion // Using Directives

    public class StringTools
    {
        /// <summary>
        /// Returns true only when every UTF-16 unit is at most 0x7F; an empty string yields true
        /// and a null string throws on Length.
        /// </summary>
        public static bool CodeASCII(string str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] > 0x7f)
                {
                    return false;
                }
            }
            return true;
        } // CodeASCII


        /// <summary>
        /// Allows digits, uppercase A to Z and the seven listed symbols; lowercase letters fail,
        /// and an empty string returns true.
        /// </summary>
        public static bool Code39(string str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                if (!(((ch >= '0') && (ch <= '9')) || ((ch >= 'A') && (ch <= 'Z'))))
                {
                    switch (ch)
                    {
                        case '-':
                        case '.':
                        case ' ':
                        case '$':
                        case '/':
                        case '+':
                        case '%':
                            break;

                        default:
                            return false;
                    }
                }
            }
            return true;
        } // Code39


        public static bool IsNumber(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            // Rejects a few exact placeholder texts before any scanning; other zero forms such as
            // "00" still pass.
            if ((((str == "0") || (str == "000.0000")) || (str == ".")) || (str == "."))
            {
                return false;
            }

            if (str.Contains("---"))
            {
                return false;
            }

            // Catches inputs made only of minus signs and spaces, such as "-" or " - ".
            if (str.Replace("-", "").Trim() == "")
            {
                return false;
            }

            str = str.Trim();
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            else if (str.Length > 20)
            {
                return false;
            }

            int minusCount = 0;
            int slashCount = 0;
            int dotCount = 0;
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                switch (ch)
                {
                    case '.':
                        dotCount++;
                        if (dotCount > 1)
                        {
                            return false;
                        }
                        break;
                    
                    case '/':
                        slashCount++;
                        if (slashCount > 1)
                        {
                            return false;
                        }
                        break;
                    
                    // A minus is allowed only at the first or last position and only once, so
                    // "-12" and "12-" pass while "1-2" fails.
                    case '-':
                        if (i > 0 && i < (str.Length - 1))
                        {
                            return false;
                        }
                        minusCount++;
                        if (minusCount > 1)
                        {
                            return false;
                        }
                        break;

                    default:
                        if ((ch < '0') || (ch > '9'))
                        {
                            // Besides ASCII digits, accepts U+06F0 to U+06F9 (Extended
                            // Arabic-Indic digits) and commas used as group separators.
                            if ((ch < 0x6f0) || (ch > 0x6f9))
                            {
                                if (ch != ',')
                                {
                                    return false;
                                }
                            }
                        }
                        break;
                } // switch
            }
            return true;
        } // IsNumber



        public static string GetExcellNumber(string str)
        {
            // The maximum capacity is 20, so Append throws ArgumentOutOfRangeException if the
            // converted text is longer.
            StringBuilder sb = new StringBuilder(Math.Min(str.Length, 20), 20);
            sb.Append(DateFormat.PersianDateHelper.ToEnglishDigits(str.Trim()));
            // Moves a trailing minus to the front, so "12-" becomes "-12".
            if (sb[sb.Length - 1] == '-')
            {
                sb.Remove(sb.Length - 1, 1);
                sb.Insert(0, '-');
            }
            // Drops group commas and treats a slash as the decimal point, so "1,250/5" becomes
            // "1250.5".
            sb.Replace(",", "").Replace('/', '.');
            
            return sb.ToString();
        } // GetExcellNumber


        public static string AddHiddenChar()
        {
            // Returns U+001F, the ASCII unit separator control character.
            return Char.ConvertFromUtf32(0x1f);
        } // AddHiddenChar


        public static string AddHiddenChar(string str)
        {
            string returnValue = null;
            
            if(string.IsNullOrEmpty(str))
            {
                returnValue = "";
            }
            else if(str.Length > 1 && str[1] == '\0')
            {
                returnValue = "";
            }
            else
            {
                returnValue = str + AddHiddenChar();
            }
            
            return returnValue;
        } // AddHiddenChar


        public static string GetShenasnamehSerial(string serialNumber, string seriNumber, string seriText)
        {
            string s = null;
            
            // Uses equality with "", so null parts fall through to the later branches and are
            // concatenated as empty text. For example, "123", "4" and "X" give "123 - 4 / X",
            // while "", "4" and "X" give "4 / X".
            if(seriNumber == "" && seriText == "")
            {
                s = serialNumber;
            }
            else if (serialNumber == "")
            {
                s = (seriNumber + " / " + seriText).Trim();
            }
            else
            {
                s = (serialNumber + " - " + seriNumber + " / " + seriText).Trim();
            }
        
            return s;
        } // GetShenasnamehSerial


        public static bool IsEnglishString(string str)
        {
            // Accepts any character up to 255, the Latin-1 range, which is wider than CodeASCII's
            // limit of 0x7F.
            foreach (char ch in str)
            {
                if(ch > 255)
                {
                    return false;
                }
            }
            
            return true;
        } // IsEnglishString
        
        
        public static string Reverse(string s)
        {
            // Reverses UTF-16 code units, so a surrogate pair ends up split and in the wrong
            // order.
            char[] charArray = s.ToCharArray();
            Array.Reverse( charArray );
            return new string( charArray );
        }
    } // class StringTools
} // namespace ValdaLor.Classes
