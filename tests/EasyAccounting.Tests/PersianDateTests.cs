/*
 * Checks the program's date, digit, number and text helpers against fixed examples, mostly on
 * `PersianDateHelper`. They cover Shamsi and Gregorian dates, a month/day/year literal that reads
 * back under any culture, Persian and English digits, Arabic-letter cleanup, blank-amount
 * detection, Persian number words, chart month and season labels, and Qamari day and month names.
 * Tests that switch the shared `DisplayData` language settings put them back in a finally block.
 */
using System;
using System.Globalization;
using System.Threading;
using DateFormat;
using ValdaLor.Classes;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// Tests of one collection never run in parallel, so the `DisplayData` switches below can't
    /// reach a test that runs at the same time.
    /// </summary>
    [Collection("Program state")]
    public class PersianDateTests
    {
        /// <summary>
        /// Reaches the internal converter by its full type name and creates it with `nonPublic`
        /// true, so a non-public constructor also works; `GetMethod` without flags finds only a
        /// public method, and a missing type or method fails with a null reference.
        /// </summary>
        private static string NumberToWords(string number)
        {
            // DateWordConverter is internal to the program.
            var type = typeof(PersianDateHelper).Assembly.GetType("NumberWords.DateWordConverter");
            return (string)type.GetMethod("NumberToWords").Invoke(Activator.CreateInstance(type, true), new object[] { number });
        }

        [Fact]
        public void DatesFollowTheDateLanguage_ShamsiByDefault()
        {
            // 20 March 2024 is 1 Farvardin 1403, so the day before is the last day of 1402, the
            // 29th of Esfand.
            Assert.Equal("1403/01/01", PersianDateHelper.FormatDateByLanguage(new DateTime(2024, 3, 20)));
            Assert.Equal("1402/12/29", PersianDateHelper.FormatDateByLanguage(new DateTime(2024, 3, 19)));
            // 1403 is a leap year: Esfand has 30 days.
            Assert.Equal("1403/12/30", PersianDateHelper.FormatPersianDateNumeric(new DateTime(2025, 3, 20)));
            // The words form writes the day without a leading zero, then the month name, then the
            // year.
            Assert.Equal("1 فروردین 1403", PersianDateHelper.FormatPersianDateWords(new DateTime(2024, 3, 20)));
            Assert.Equal("چهارشنبه", PersianDateHelper.GetPersianWeekdayName(new DateTime(2024, 3, 20)));
            try
            {
                // With the date language set to 1, dates come out Gregorian with a 24-hour time:
                // 14:05, not 2:05.
                ValdaLor.Code.Utils.DisplayData.DateLanguage = 1;
                Assert.Equal("2024/03/20 14:05", PersianDateHelper.FormatDateTimeByLanguage(new DateTime(2024, 3, 20, 14, 5, 0)));
            }
            finally
            {
                // Runs even when an assert fails, so later tests don't see Gregorian dates.
                ValdaLor.Code.Utils.DisplayData.DateLanguage = 2;
            }
        }

        [Fact]
        public void StoredBackupDate_ReadsBackWhateverTheCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // en-GB reads "03/20/2024" as day 3 of month 20, which is invalid, so a passing
                // parse shows that the literal and the parse don't follow the thread culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                var literal = PersianDateHelper.FormatMonthDayYear(new DateTime(2024, 3, 20));
                Assert.Equal("03/20/2024", literal);
                Assert.Equal(new DateTime(2024, 3, 20), PersianDateHelper.ParseGregorianDateSafe(literal));
                // A date typed with Persian digits and dashes parses as well.
                Assert.Equal(new DateTime(2024, 3, 20), PersianDateHelper.ParseGregorianDateSafe("۲۰۲۴-۰۳-۲۰"));
                // Unreadable text throws rather than giving a default date.
                Assert.Throws<FormatException>(() => PersianDateHelper.ParseGregorianDateSafe("x"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Digits_ConvertBothWays()
        {
            Assert.Equal("۱۴۰۳/۰۱/۰۱", PersianDateHelper.ToPersianDigits("1403/01/01"));
            // Both Persian (`۱۴۰۳`) and Arabic-Indic (`١٢`) digits become English digits.
            Assert.Equal("1403 12", PersianDateHelper.ToEnglishDigits("۱۴۰۳ ١٢"));
            // The Excel export reads amounts typed with Persian digits and a trailing minus.
            Assert.Equal("-1250.5", StringTools.GetExcellNumber("۱,۲۵۰/۵-"));
            // The Arabic kaf and yeh become their Persian forms, and the digits become English.
            Assert.Equal("کیک 12", PersianDateHelper.NormalizePersianText("كيك ۱۲"));
        }

        [Fact]
        public void Numbers_FollowTheNumberLanguage()
        {
            // The decimal point is shown as a slash and the digits as Persian; the thousands
            // commas stay.
            Assert.Equal("۱,۲۵۰/۵", PersianDateHelper.FormatNumberForDisplaySlash("1,250.5"));
            Assert.Equal("-۱,۲۵۰/۵", PersianDateHelper.FormatMoneyAmount(-1250.5));
            Assert.Equal("۰", PersianDateHelper.FormatMoneyAmount(0));
            try
            {
                ValdaLor.Code.Utils.DisplayData.NumberLanguage = 1;
                // Number language 1 turns the Persian digits back to English and the slash back to
                // a point.
                Assert.Equal("1403/01/01", PersianDateHelper.FormatNumberByLanguage("۱۴۰۳/۰۱/۰۱"));
                Assert.Equal("1,250.5", PersianDateHelper.FormatNumberForDisplaySlash("۱,۲۵۰/۵"));
            }
            finally
            {
                ValdaLor.Code.Utils.DisplayData.NumberLanguage = 2;
            }
        }

        [Fact]
        public void EmptyOrZeroValues_AreHidden()
        {
            // True means there is no amount to show: empty text, a zero written with a Persian
            // slash, and a zero with a trailing minus; any nonzero amount gives false.
            Assert.True(PersianDateHelper.IsHolidayName(""));
            Assert.True(PersianDateHelper.IsHolidayName("۰/۰۰"));
            Assert.True(PersianDateHelper.IsHolidayName("0-"));
            Assert.False(PersianDateHelper.IsHolidayName("1,000"));
            Assert.False(PersianDateHelper.IsHolidayName("۵-"));
        }

        [Fact]
        public void NumbersInWords_KeepHundredsAndTwo()
        {
            Assert.Equal("پانصد", NumberToWords("500"));
            Assert.Equal("دو", NumberToWords("2"));
            // The hundreds part follows the millions word, with "و" joined to it and no space.
            Assert.Equal("دو میلیون وپانصد", NumberToWords("2000500"));
            // Empty input gives the word for zero.
            Assert.Equal("صفر", NumberToWords(""));
        }

        [Fact]
        public void ChartLabels_NameMonthsAndSeasons()
        {
            // The label helpers take a month or season number: 12 gives Esfand, 3 gives March, and
            // season 1 is spring in Persian but winter in English.
            Assert.Equal("اسفند", PersianDateHelper.SpellHundredsWithTens(12));
            Assert.Equal("March", PersianDateHelper.SpellHundredsGroup(3));
            Assert.Equal("بهار", PersianDateHelper.SpellTensDigitNumber(1));
            Assert.Equal("Winter", PersianDateHelper.SpellTwoDigitNumber(1));
        }

        [Fact]
        public void QamariDate_NamesDayAndMonth()
        {
            Assert.Equal("الأربعاء", Zaman.GetQamariDay(new DateTime(2024, 3, 20)));
            // Only the ending is checked, so the Qamari day number is not pinned.
            Assert.EndsWith(" رمضان 1445", Zaman.GetLongQamariDate(new DateTime(2024, 3, 20)));
        }
    }
}
