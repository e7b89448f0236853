/*
 * Spells decimal digit strings as Persian number words and turns a ten-character date string into
 * words. NumberToWords left-pads its input to fifteen digits and splits it into five three-digit
 * groups. Each nonzero group goes through HundredsToWords, which picks a hundreds word from the
 * group's first digit and passes the last two digits to TensToWords for a table lookup.
 * DateToWords reads the year, month and day at fixed positions, spells the day and year through
 * NumberToWords and looks the month up in MonthName. The class keeps no fields, so calls need no
 * particular order and one instance can be reused.
 */
using System;
using System.Windows.Forms;

namespace NumberWords
{
    class DateWordConverter
    {
        /// <summary>
        /// Returns its argument unchanged when it is one of the nine listed words, and an empty
        /// string for any other input, including digit strings such as "1".
        /// </summary>
        public string UnitsToWords(string word)
        {
            string result = "";
            switch (word)
            {
                case "یک":
                    result = "یک";
                    break;
                case "دو":
                    result = "دو";
                    break;
                case "سه":
                    result = "سه";
                    break;
                case "چهار":
                    result = "چهار";
                    break;
                case "پنج":
                    result = "پنج";
                    break;
                case "شش":
                    result = "شش";
                    break;
                case "هفت":
                    result = "هفت";
                    break;
                case "هشت":
                    result = "هشت";
                    break;
                case "نه":
                    result = "نه";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gets its result by exact lookup over every string from "00" to "99", so the input must
        /// already be one or two digit characters.
        /// </summary>
        public string TensToWords(string digits)
        {
            string words = "";
            if (digits.Length == 0)
                return "";
            // Pads a single digit so that "7" becomes "07" and matches the two-character cases
            // below.
            if (digits.Length == 1)
                digits = "0" + digits;
            // Strings longer than two characters or holding non-digits match no case and fall
            // through to an empty result. "00" also yields an empty string, so HundredsToWords can
            // append this result for a group like "300" without a zero word.
            switch (digits)
            {
                case "00":
                    words = "";
                    break;
                case "01":
                    words = "یک";
                    break;
                case "02":
                    words = "دو";
                    break;
                case "03":
                    words = "سه";
                    break;
                case "04":
                    words = "چهار";
                    break;
                case "05":
                    words = "پنج";
                    break;
                case "06":
                    words = "شش";
                    break;
                case "07":
                    words = "هفت";
                    break;
                case "08":
                    words = "هشت";
                    break;
                case "09":
                    words = "نه";
                    break;
                case "10":
                    words = "ده";
                    break;
                case "11":
                    words = "یازده";
                    break;
                case "12":
                    words = "دوازده";
                    break;
                case "13":
                    words = "سیزده";
                    break;
                case "14":
                    words = "چهارده";
                    break;
                case "15":
                    words = "پانزده";
                    break;
                case "16":
                    words = "شانزده";
                    break;
                case "17":
                    words = "هفده";
                    break;
                case "18":
                    words = "هجده";
                    break;
                case "19":
                    words = "نوزده";
                    break;
                case "20":
                    words = "بیست";
                    break;
                case "21":
                    words = "بیست و یک";
                    break;
                case "22":
                    words = "بیست و دو";
                    break;
                case "23":
                    words = "بیست و سه";
                    break;
                case "24":
                    words = "بیست و چهار";
                    break;
                case "25":
                    words = "بیست و پنج";
                    break;
                case "26":
                    words = "بیست و شش";
                    break;
                case "27":
                    words = "بیست و هفت";
                    break;
                case "28":
                    words = "بیست و هشت";
                    break;
                case "29":
                    words = "بیست و نه";
                    break;
                case "30":
                    words = "سی";
                    break;
                case "31":
                    words = "سی و یک";
                    break;
                case "32":
                    words = "سی و دو";
                    break;
                case "33":
                    words = "سی و سه";
                    break;
                case "34":
                    words = "سی و چهار";
                    break;
                case "35":
                    words = "سی و پنج";
                    break;
                case "36":
                    words = "سی و شش";
                    break;
                case "37":
                    words = "سی و هفت";
                    break;
                case "38":
                    words = "سی و هشت";
                    break;
                case "39":
                    words = "سی و نه";
                    break;
                case "40":
                    words = "چهل";
                    break;
                case "41":
                    words = "چهل و یک";
                    break;
                case "42":
                    words = "چهل و دو";
                    break;
                case "43":
                    words = "چهل و سه";
                    break;
                case "44":
                    words = "چهل و چهار";
                    break;
                case "45":
                    words = "چهل و پنج";
                    break;
                case "46":
                    words = "چهل و شش";
                    break;
                case "47":
                    words = "چهل و هفت";
                    break;
                case "48":
                    words = "چهل و هشت";
                    break;
                case "49":
                    words = "چهل و نه";
                    break;
                case "50":
                    words = "پنجاه";
                    break;
                case "51":
                    words = "پنجاه و یک";
                    break;
                case "52":
                    words = "پنجاه و دو";
                    break;
                case "53":
                    words = "پنجاه و سه";
                    break;
                case "54":
                    words = "پنجاه و چهار";
                    break;
                case "55":
                    words = "پنجاه و پنج";
                    break;
                case "56":
                    words = "پنجاه و شش";
                    break;
                case "57":
                    words = "پنجاه و هفت";
                    break;
                case "58":
                    words = "پنجاه و هشت";
                    break;
                case "59":
                    words = "پنجاه و نه";
                    break;
                case "60":
                    words = "شصت";
                    break;
                case "61":
                    words = "شصت و یک";
                    break;
                case "62":
                    words = "شصت و دو";
                    break;
                case "63":
                    words = "شصت و سه";
                    break;
                case "64":
                    words = "شصت و چهار";
                    break;
                case "65":
                    words = "شصت و پنج";
                    break;
                case "66":
                    words = "شصت و شش";
                    break;
                case "67":
                    words = "شصت و هفت";
                    break;
                case "68":
                    words = "شصت و هشت";
                    break;
                case "69":
                    words = "شصت و نه";
                    break;
                case "70":
                    words = "هفتاد";
                    break;
                case "71":
                    words = "هفتاد و یک";
                    break;
                case "72":
                    words = "هفتاد و دو";
                    break;
                case "73":
                    words = "هفتاد و سه";
                    break;
                case "74":
                    words = "هفتاد و چهار";
                    break;
                case "75":
                    words = "هفتاد و پنج";
                    break;
                case "76":
                    words = "هفتاد و شش";
                    break;
                case "77":
                    words = "هفتاد و هفت";
                    break;
                case "78":
                    words = "هفتاد و هشت";
                    break;
                case "79":
                    words = "هفتاد و نه";
                    break;
                case "80":
                    words = "هشتاد";
                    break;
                case "81":
                    words = "هشتاد و یک";
                    break;
                case "82":
                    words = "هشتاد و دو";
                    break;
                case "83":
                    words = "هشتاد و سه";
                    break;
                case "84":
                    words = "هشتاد و چهار";
                    break;
                case "85":
                    words = "هشتاد و پنج";
                    break;
                case "86":
                    words = "هشتاد و شش";
                    break;
                case "87":
                    words = "هشتاد و هفت";
                    break;
                case "88":
                    words = "هشتاد و هشت";
                    break;
                case "89":
                    words = "هشتاد و نه";
                    break;
                case "90":
                    words = "نود";
                    break;
                case "91":
                    words = "نود و یک";
                    break;
                case "92":
                    words = "نود و دو";
                    break;
                case "93":
                    words = "نود و سه";
                    break;
                case "94":
                    words = "نود و چهار";
                    break;
                case "95":
                    words = "نود و پنج";
                    break;
                case "96":
                    words = "نود و شش";
                    break;
                case "97":
                    words = "نود و هفت";
                    break;
                case "98":
                    words = "نود و هشت";
                    break;
                case "99":
                    words = "نود و نه";
                    break;
            }
            return words;
        }

        /// <summary>
        /// Pads to three characters, so "5" becomes "005" and "42" becomes "042". The first
        /// character picks the hundreds word and the last two go to TensToWords.
        /// </summary>
        public string HundredsToWords(string digits)
        {
            if (digits.Length == 0)
                return "";
            if (digits.Length == 1)
                digits = "00" + digits;
            if (digits.Length == 2)
                digits = "0" + digits;
            // An all-zero group gives an empty string rather than a zero word; only NumberToWords
            // speaks the zero word, and only for a wholly zero number.
            if (digits == "000" )
                return "";
            string joiner = "";
            // The joiner is set only when both the hundreds digit and the last two digits are
            // nonzero. For example "305" gets it, while "300" and "045" do not.
            if (digits.Substring(1, 2) != "00" && digits.Substring(0, 1) != "0")
                joiner = " و";
            // The array is indexed by the first character's digit value, so '3' picks index 3.
            // Index 0 is empty, so "045" yields only the tens words. A first character outside '0'
            // to '9' indexes outside the array and throws IndexOutOfRangeException.
            return (new[] { "", "صد", "دویست", "سیصد", "چهارصد", "پانصد", "ششصد", "هفتصد", "هشتصد", "نهصد" }[digits[0] - '0'] + joiner + TensToWords(digits.Substring(1, 2)));
        }

        public string NumberToWords(string number)
        {
            string words = "";
            // An empty input is spelled as zero instead of being padded.
            if (number.Length == 0)
                return "صفر";
            // Each branch adds exactly enough zeros to reach fifteen characters, e.g. "1402" gets
            // eleven zeros. Once one branch fires the length is 15, so no later branch matches.
            // Inputs that are already fifteen or more characters long are left as they are.
            if (number.Length == 1)
                number = "00000000000000" + number;
            if (number.Length == 2)
                number = "0000000000000" + number;
            if (number.Length == 3)
                number = "000000000000" + number;
            if (number.Length == 4)
                number = "00000000000" + number;
            if (number.Length == 5)
                number = "0000000000" + number;
            if (number.Length == 6)
                number = "000000000" + number;
            if (number.Length == 7)
                number = "00000000" + number;
            if (number.Length == 8)
                number = "0000000" + number;
            if (number.Length == 9)
                number = "000000" + number;
            if (number.Length == 10)
                number = "00000" + number;
            if (number.Length == 11)
                number = "0000" + number;
            if (number.Length == 12)
                number = "000" + number;
            if (number.Length == 13)
                number = "00" + number;
            if (number.Length == 14)
                number = "0" + number;
            // A wholly zero number such as "0" or "00" pads to fifteen zeros and is spelled as
            // zero here. Every group check below would otherwise skip it and leave an empty
            // result.
            if (number == "000000000000000" )
                return "صفر";
            // The padded string is read as five groups at offsets 0, 3, 6, 9 and 12, from highest
            // to lowest. Each nonzero group is spelled by HundredsToWords and followed by its
            // scale word, except the last group, which has none.
            if (number.Substring(0, 3) != "000")
            {
                words = words + HundredsToWords(number.Substring(0, 3)) + " بیلیارد";
                // The connector follows the top group only when some lower digit is nonzero and
                // the next group is nonzero too. When the next group is zero, the else branch
                // further down adds the connector instead.
                if (number.Substring(3, 12) != "000000000000" && number.Substring(3, 3) != "000")
                {
                    words = words + " و";
                }
            }
            // Like the other middle groups, this one appends the connector whenever any digit
            // after it is nonzero, so the next nonzero group is always joined.
            if (number.Substring(3, 3) != "000")
            {
                words = words + HundredsToWords(number.Substring(3, 3)) + " میلیارد";
                if (number.Substring(6, 9) != "000000000")
                {
                    words = words + " و";
                }
            }
            else if (number.Substring(0, 3) != "000")
                words = words + " و";
            if (number.Substring(6, 3) != "000")
            {
                words = words + HundredsToWords(number.Substring(6, 3)) + " میلیون";
                if (number.Substring(9, 6) != "000000")
                {
                    words = words + " و";
                }
            }
            // For "1402", padded to "000000000001402", this group is "001". It gives the word for
            // one plus the thousands word, then a connector because the last group "402" is
            // nonzero.
            if (number.Substring(9, 3) != "000")
            {
                words = words + HundredsToWords(number.Substring(9, 3)) + " هزار";
                if (number.Substring(12, 3) != "000")
                {
                    words = words + " و";
                }
            }
            // The last group carries no scale word. In the "1402" example, HundredsToWords("402")
            // joins the index-4 hundreds word to TensToWords("02").
            if (number.Substring(12, 3) != "000")
            {
                words += HundredsToWords(number.Substring(12, 3));
            }
            // The trim removes the two characters of a trailing " و", which can only come from the
            // unconditional connector added in the else branch.
            if (words.EndsWith(" و"))
                return words.Substring(0, words.Length - 2);
            return words;
        }

        /// <summary>
        /// Maps a two-character month code "01" to "12" to a month name. Any other value, including
        /// an unpadded "1", "13" or an empty string, falls to the default and gets the same name as
        /// "01".
        /// </summary>
        public string MonthName(string month)
        {
            switch (month)
            {
                case "01":
                    return "فروردین";
                case "02":
                    return "اردیبهشت";
                case "03":
                    return "خرداد";
                case "04":
                    return "تیر";
                case "05":
                    return "مرداد";
                case "06":
                    return "شهریور";
                case "07":
                    return "مهر";
                case "08":
                    return "آبان";
                case "09":
                    return "آذر";
                case "10":
                    return "دی";
                case "11":
                    return "بهمن";
                case "12":
                    return "اسفند";
                default:
                    return "فروردین";
            }
        }

        /// <summary>
        /// Expects exactly ten characters, with the year at positions 0 to 3, the month at 5 to 6
        /// and the day at 8 to 9. The characters at 4 and 7 are never checked, and any other length
        /// returns an empty string.
        /// </summary>
        public string DateToWords(string date)
        {
            if (date.Length != 10)
                return "";
            // By default only year characters 2 and 3 are spelled. For "1398/05/12" the day is
            // "12", the month code is "05" and the year part is "98"; NumberToWords pads each
            // number, so "05" in a day becomes just the word for five.
            string words = NumberToWords(date.Substring(8, 2)) + " " + MonthName(date.Substring(5, 2)) + " " + NumberToWords(date.Substring(2, 2));
            // int.Parse throws FormatException if the first four characters are not a number. For
            // years above 1399, the whole string is rebuilt with the full four-digit year, so
            // "1402" is spelled through both the thousands group and the last group.
            if (int.Parse(date.Substring(0, 4)) > 1399)
            {
                words = NumberToWords(date.Substring(8, 2)) + " " + MonthName(date.Substring(5, 2)) + " " + NumberToWords(date.Substring(0, 4));
            }
            return words;
        }

    }
}
