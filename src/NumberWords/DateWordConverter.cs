using System;
using System.Windows.Forms;

namespace NumberWords
{
    /// <summary>
    /// Converts number strings to Persian words in the fixed-width digit groups that NumberToWords
    /// splits out, and turns "yyyy?mm?dd" date strings into words. Every method takes and returns
    /// strings and does no numeric checks of its own.
    /// </summary>
    class DateWordConverter
    {
        /// <summary>
        /// Matches only the nine listed words, not digit characters, and returns the input
        /// unchanged when it is one of them. Any other input, including "0"-"9", gives "".
        /// </summary>
        public string UnitsToWords(string a)
        {
            string c = "";
            switch (a)
            {
                case "یک":
                    c = "یک";
                    break;
                case "دو":
                    c = "دو";
                    break;
                case "سه":
                    c = "سه";
                    break;
                case "چهار":
                    c = "چهار";
                    break;
                case "پنج":
                    c = "پنج";
                    break;
                case "شش":
                    c = "شش";
                    break;
                case "هفت":
                    c = "هفت";
                    break;
                case "هشت":
                    c = "هشت";
                    break;
                case "نه":
                    c = "نه";
                    break;
            }
            return c;
        }

        /// <summary>
        /// Takes a one- or two-character digit string and returns its wording. A single digit is
        /// left-padded, so "7" is looked up as "07". "00" and any unmatched text give "".
        /// </summary>
        public string TensToWords(string a)
        {
            string c = "";
            if (a.Length == 0)
                return "";
            if (a.Length == 1)
                a = "0" + a;
            // Every value from 00 to 99 has its own case, so 21-99 come back already joined with "
            // و ". Callers must not add a separator between the tens and the units.
            switch (a)
            {
                case "00":
                    c = "";
                    break;
                case "01":
                    c = "یک";
                    break;
                case "02":
                    c = "دو";
                    break;
                case "03":
                    c = "سه";
                    break;
                case "04":
                    c = "چهار";
                    break;
                case "05":
                    c = "پنج";
                    break;
                case "06":
                    c = "شش";
                    break;
                case "07":
                    c = "هفت";
                    break;
                case "08":
                    c = "هشت";
                    break;
                case "09":
                    c = "نه";
                    break;
                case "10":
                    c = "ده";
                    break;
                case "11":
                    c = "یازده";
                    break;
                case "12":
                    c = "دوازده";
                    break;
                case "13":
                    c = "سیزده";
                    break;
                case "14":
                    c = "چهارده";
                    break;
                case "15":
                    c = "پانزده";
                    break;
                case "16":
                    c = "شانزده";
                    break;
                case "17":
                    c = "هفده";
                    break;
                case "18":
                    c = "هجده";
                    break;
                case "19":
                    c = "نوزده";
                    break;
                case "20":
                    c = "بیست";
                    break;
                case "21":
                    c = "بیست و یک";
                    break;
                case "22":
                    c = "بیست و دو";
                    break;
                case "23":
                    c = "بیست و سه";
                    break;
                case "24":
                    c = "بیست و چهار";
                    break;
                case "25":
                    c = "بیست و پنج";
                    break;
                case "26":
                    c = "بیست و شش";
                    break;
                case "27":
                    c = "بیست و هفت";
                    break;
                case "28":
                    c = "بیست و هشت";
                    break;
                case "29":
                    c = "بیست و نه";
                    break;
                case "30":
                    c = "سی";
                    break;
                case "31":
                    c = "سی و یک";
                    break;
                case "32":
                    c = "سی و دو";
                    break;
                case "33":
                    c = "سی و سه";
                    break;
                case "34":
                    c = "سی و چهار";
                    break;
                case "35":
                    c = "سی و پنج";
                    break;
                case "36":
                    c = "سی و شش";
                    break;
                case "37":
                    c = "سی و هفت";
                    break;
                case "38":
                    c = "سی و هشت";
                    break;
                case "39":
                    c = "سی و نه";
                    break;
                case "40":
                    c = "چهل";
                    break;
                case "41":
                    c = "چهل و یک";
                    break;
                case "42":
                    c = "چهل و دو";
                    break;
                case "43":
                    c = "چهل و سه";
                    break;
                case "44":
                    c = "چهل و چهار";
                    break;
                case "45":
                    c = "چهل و پنج";
                    break;
                case "46":
                    c = "چهل و شش";
                    break;
                case "47":
                    c = "چهل و هفت";
                    break;
                case "48":
                    c = "چهل و هشت";
                    break;
                case "49":
                    c = "چهل و نه";
                    break;
                case "50":
                    c = "پنجاه";
                    break;
                case "51":
                    c = "پنجاه و یک";
                    break;
                case "52":
                    c = "پنجاه و دو";
                    break;
                case "53":
                    c = "پنجاه و سه";
                    break;
                case "54":
                    c = "پنجاه و چهار";
                    break;
                case "55":
                    c = "پنجاه و پنج";
                    break;
                case "56":
                    c = "پنجاه و شش";
                    break;
                case "57":
                    c = "پنجاه و هفت";
                    break;
                case "58":
                    c = "پنجاه و هشت";
                    break;
                case "59":
                    c = "پنجاه و نه";
                    break;
                case "60":
                    c = "شصت";
                    break;
                case "61":
                    c = "شصت و یک";
                    break;
                case "62":
                    c = "شصت و دو";
                    break;
                case "63":
                    c = "شصت و سه";
                    break;
                case "64":
                    c = "شصت و چهار";
                    break;
                case "65":
                    c = "شصت و پنج";
                    break;
                case "66":
                    c = "شصت و شش";
                    break;
                case "67":
                    c = "شصت و هفت";
                    break;
                case "68":
                    c = "شصت و هشت";
                    break;
                case "69":
                    c = "شصت و نه";
                    break;
                case "70":
                    c = "هفتاد";
                    break;
                case "71":
                    c = "هفتاد و یک";
                    break;
                case "72":
                    c = "هفتاد و دو";
                    break;
                case "73":
                    c = "هفتاد و سه";
                    break;
                case "74":
                    c = "هفتاد و چهار";
                    break;
                case "75":
                    c = "هفتاد و پنج";
                    break;
                case "76":
                    c = "هفتاد و شش";
                    break;
                case "77":
                    c = "هفتاد و هفت";
                    break;
                case "78":
                    c = "هفتاد و هشت";
                    break;
                case "79":
                    c = "هفتاد و نه";
                    break;
                case "80":
                    c = "هشتاد";
                    break;
                case "81":
                    c = "هشتاد و یک";
                    break;
                case "82":
                    c = "هشتاد و دو";
                    break;
                case "83":
                    c = "هشتاد و سه";
                    break;
                case "84":
                    c = "هشتاد و چهار";
                    break;
                case "85":
                    c = "هشتاد و پنج";
                    break;
                case "86":
                    c = "هشتاد و شش";
                    break;
                case "87":
                    c = "هشتاد و هفت";
                    break;
                case "88":
                    c = "هشتاد و هشت";
                    break;
                case "89":
                    c = "هشتاد و نه";
                    break;
                case "90":
                    c = "نود";
                    break;
                case "91":
                    c = "نود و یک";
                    break;
                case "92":
                    c = "نود و دو";
                    break;
                case "93":
                    c = "نود و سه";
                    break;
                case "94":
                    c = "نود و چهار";
                    break;
                case "95":
                    c = "نود و پنج";
                    break;
                case "96":
                    c = "نود و شش";
                    break;
                case "97":
                    c = "نود و هفت";
                    break;
                case "98":
                    c = "نود و هشت";
                    break;
                case "99":
                    c = "نود و نه";
                    break;
            }
            return c;
        }

        /// <summary>
        /// Pads to three characters, so "5" becomes "005" and "42" becomes "042". The first
        /// character picks the hundreds word and the last two go to TensToWords.
        /// </summary>
        public string HundredsToWords(string a)
        {
            if (a.Length == 0)
                return "";
            if (a.Length == 1)
                a = "00" + a;
            if (a.Length == 2)
                a = "0" + a;
            // An all-zero group must give "" so that NumberToWords can tell empty groups apart
            // when it places separators.
            if (a == "000" )
                return "";
            string c = "";
            // The joiner goes in only when both the first character and the last two are non-zero.
            // For "500" or "042", one side is empty and a joiner would dangle.
            if (a.Substring(1, 2) != "00" && a.Substring(0, 1) != "0")
                c = " و";
            return (new[] { "", "صد", "دویست", "سیصد", "چهارصد", "پانصد", "ششصد", "هفتصد", "هشتصد", "نهصد" }[a[0] - '0'] + c + TensToWords(a.Substring(1, 2)));
        }

        /// <summary>
        /// Wording for up to fifteen digits, read as five groups of three. Positions 0-2 are
        /// followed by "بیلیارد", 3-5 by "میلیارد", 6-8 by "میلیون", 9-11 by "هزار", and 12-14 have
        /// no suffix. Empty or all-zero input gives "صفر".
        /// </summary>
        public string NumberToWords(string a)
        {
            string c = "";
            if (a.Length == 0)
                return "صفر";
            // Left-pads to exactly fifteen characters so every Substring below stays in range. For
            // example, "1005" becomes "000000000001005". Input longer than fifteen characters is
            // left as it is, and only its first fifteen characters are read.
            if (a.Length == 1)
                a = "00000000000000" + a;
            if (a.Length == 2)
                a = "0000000000000" + a;
            if (a.Length == 3)
                a = "000000000000" + a;
            if (a.Length == 4)
                a = "00000000000" + a;
            if (a.Length == 5)
                a = "0000000000" + a;
            if (a.Length == 6)
                a = "000000000" + a;
            if (a.Length == 7)
                a = "00000000" + a;
            if (a.Length == 8)
                a = "0000000" + a;
            if (a.Length == 9)
                a = "000000" + a;
            if (a.Length == 10)
                a = "00000" + a;
            if (a.Length == 11)
                a = "0000" + a;
            if (a.Length == 12)
                a = "000" + a;
            if (a.Length == 13)
                a = "00" + a;
            if (a.Length == 14)
                a = "0" + a;
            if (a == "000000000000000" )
                return "صفر";
            // Each group is skipped when it is "000". This keeps zero groups from producing a
            // suffix with no number, as in "1000000" giving only the million group.
            if (a.Substring(0, 3) != "000")
            {
                c = c + HundredsToWords(a.Substring(0, 3)) + " بیلیارد";
                // The joiner is added here only if the next group is non-zero. When the next group
                // is zero, the else-if on the milliard block adds it instead, so the joiner is
                // never added twice.
                if (a.Substring(3, 12) != "000000000000" && a.Substring(3, 3) != "000")
                {
                    c = c + " و";
                }
            }
            if (a.Substring(3, 3) != "000")
            {
                c = c + HundredsToWords(a.Substring(3, 3)) + " میلیارد";
                // A joiner follows a group whenever any lower digit is non-zero. For example,
                // "2000001" puts " و" after the million group and then writes the units group
                // directly.
                if (a.Substring(6, 9) != "000000000")
                {
                    c = c + " و";
                }
            }
            else if (a.Substring(0, 3) != "000")
                c = c + " و";
            if (a.Substring(6, 3) != "000")
            {
                c = c + HundredsToWords(a.Substring(6, 3)) + " میلیون";
                if (a.Substring(9, 6) != "000000")
                {
                    c = c + " و";
                }
            }
            if (a.Substring(9, 3) != "000")
            {
                c = c + HundredsToWords(a.Substring(9, 3)) + " هزار";
                // The thousands group only looks at the final group, because nothing else follows
                // it.
                if (a.Substring(12, 3) != "000")
                {
                    c = c + " و";
                }
            }
            if (a.Substring(12, 3) != "000")
            {
                c += HundredsToWords(a.Substring(12, 3));
            }
            // A trailing " و" is left whenever the lower groups that looked non-zero added no
            // words. Dropping the last two characters removes exactly the space and the joiner
            // letter.
            if (c.EndsWith(" و"))
                return c.Substring(0, c.Length - 2);
            return c;
        }

        /// <summary>
        /// Maps a two-character month "01"-"12" to a solar month name. Anything else, including "1"
        /// without padding, falls back to the first month, so an out-of-range month never raises an
        /// error.
        /// </summary>
        public string MonthName(string a)
        {
            switch (a)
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
        /// Expects exactly ten characters, with the year at 0-3, the month at 5-6 and the day at
        /// 8-9. The characters at 4 and 7 are not checked. Any other length gives "".
        /// </summary>
        public string DateToWords(string a)
        {
            if (a.Length != 10)
                return "";
            // By default the year is spoken from its last two digits only. For example,
            // "1398/07/15" is worded with the day 15, the month for "07", and the number 98.
            string c = NumberToWords(a.Substring(8, 2)) + " " + MonthName(a.Substring(5, 2)) + " " + NumberToWords(a.Substring(2, 2));
            // Years after 1399 are spoken in full, so "1402/01/05" uses the four-digit year.
            // int.Parse throws if the first four characters are not digits, so malformed
            // ten-character input does not return "".
            if (int.Parse(a.Substring(0, 4)) > 1399)
            {
                c = NumberToWords(a.Substring(8, 2)) + " " + MonthName(a.Substring(5, 2)) + " " + NumberToWords(a.Substring(0, 4));
            }
            return c;
        }

    }
}
