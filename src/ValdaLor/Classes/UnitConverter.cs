/*
 * Converts numbers between units of one group and formats the results for display. Each
 * UnitConverter pairs a group, names, a symbol and a coefficient that counts base units of its
 * group, and the static Units table holds one list of these per group, with the coefficient-1 unit
 * first in every list. Convert multiplies by the source coefficient and divides by the target one,
 * except when the source unit's group has the Persian name tested there, in which case it hands
 * both symbols to Temperature, which goes through kelvin. ConvertString passes that result to
 * ToSuperscriptScientificNotation, which calls ConvertToSuperscript to render the exponent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace ValdaLor.Classes
{
    /// <summary>
    /// A mutable record for one unit: Convert reads only Group, UnitSymbol and Coefficient, while
    /// ToString joins the two name fields and the symbol.
    /// </summary>
    public class UnitConverter
    {
        /// <summary>
        /// گروه مربوط به این واحد
        /// </summary>
        private UnitGroup _group;
        /// <summary>
        /// گروه مربوط به این واحد
        /// </summary>
        public UnitGroup Group
        {
            get { return _group; }
            set { _group = value; }
        }
        private string _unitName;
        /// <summary>
        /// نام واحد
        /// </summary>
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }
        private string _unitPersianName;
        /// <summary>
        /// نام فارسی واحد
        /// </summary>
        public string UnitPersianName
        {
            get { return _unitPersianName; }
            set { _unitPersianName = value; }
        }
        private string _unitSymbol;
        /// <summary>
        /// نماد واحد
        /// </summary>
        public string UnitSymbol
        {
            get { return _unitSymbol; }
            set { _unitSymbol = value; }
        }
        private double _coefficient;
        /// <summary>
        /// ضریب تبدیل ـ یک واحد به واحد پایه گروه تقسیم بر ضریب واحد موردنظر به واحد پایه گروه
        /// </summary>
        public double Coefficient
        {
            // Going by Convert, this is how many base units one of this unit holds, so meter is 1
            // and kilometer is 1000; two units of the same group convert by the ratio of their
            // coefficients.
            get { return _coefficient; }
            set { _coefficient = value; }
        }

        /// <summary>
        /// Assigns through the properties in argument order and checks nothing, so null names or a
        /// zero coefficient are stored as given.
        /// </summary>
        public UnitConverter(UnitGroup group, string unitName, string unitPersianName,string unitSymbol, double coefficient)
        {
            Group = group;
            UnitName = unitName;
            UnitPersianName = unitPersianName;
            UnitSymbol = unitSymbol;
            Coefficient = coefficient;
        }
        /// <summary>
        /// For the meter entry this gives its Persian name followed by " /meter {m}".
        /// </summary>
        public override string ToString() => UnitPersianName + " /" + UnitName + " {" + UnitSymbol + "}";

        public static string ConvertString(double value, UnitConverter fromUnit, UnitConverter toUnit)
        {
            // Converts first and formats second, so the display string follows the same exponent
            // rules as ToSuperscriptScientificNotation with its default of seven decimal places.
            return ToSuperscriptScientificNotation(UnitConverter.Convert(value, fromUnit, toUnit));
        }
        /// <summary>
        /// Only fromUnit's group is checked, so it alone decides which path is taken. On the
        /// coefficient path 2 km to m is 2 * 1000 / 1 = 2000, and 1 km to mi is 1000 / 1609.344 ≈
        /// 0.6214. The Coefficient values of units sent down the Temperature path are never read
        /// here.
        /// </summary>
        public static double Convert(double value, UnitConverter fromUnit, UnitConverter toUnit)
        {
            //اگر این دو واحد هر دو واحد دما باشند باید به این صورت عمل کنیم
            if (fromUnit.Group.PersianName == "دما")
                return Temperature(value, fromUnit.UnitSymbol, toUnit.UnitSymbol);
            //در غیر این صورت مقدار باید در ضریب واحد مبدا ضرب و بر ضریب واحد مقصد تقسیم شود
            else
                return value * fromUnit.Coefficient / toUnit.Coefficient;
        }
        /// <summary>
        /// Temperature cannot use a single multiplying coefficient because the scales have offsets.
        /// Each switch matches the unit symbol exactly and is case-sensitive, and any symbol it does
        /// not list throws ArgumentException.
        /// </summary>
        private static double Temperature(double t, string fromUnit, string toUnit)
        {
                            
            // Holds the input expressed in kelvin, the common scale that both switches meet on.
            double t2;
            //واحد ورودی باید به درجه کلوین تبدیل شود
            switch (fromUnit)
            {
                case "K":
                    t2 = t;
                    break;
                case "C":
                    t2 = t + 273.15;
                    break;
                case "F":
                    // 100 °F becomes (100 - 32) * 5 / 9 + 273.15 ≈ 310.93 K.
                    t2 = (t - 32) * 5 / 9 + 273.15;
                    break;
                case "Re":
                    t2 = t * 5 / 4 + 273.15;
                    break;
                case "°R":
                    // Rankine is an absolute scale like kelvin, so only the 5/9 factor is applied
                    // and no 273.15 offset is added.
                    t2 = t * 5 / 9;
                    break;
                case "°N":
                    // One Newton degree equals 100/33 kelvin steps, so the value is scaled by that
                    // factor and then shifted from the Celsius zero.
                    t2 = t * 100 / 33 + 273.15;
                    break;
                default:
                    // Thrown before any output is computed, so an unknown source symbol fails even
                    // when the target symbol is valid.
                    throw new ArgumentException("Invalid temperature unit: " + fromUnit);
            }

            //در نهایت تبدیل به واحد مقصد
            switch (toUnit)
            {
                case "K":
                    return t2;
                case "C":
                    return t2 - 273.15;
                case "F":
                    // Inverse of the Fahrenheit input case: 310.93 K gives 37.78 * 9 / 5 + 32 ≈
                    // 100 °F.
                    return (t2 - 273.15) * 9 / 5 + 32;
                case "Re":
                    return (t2 - 273.15) * 4 / 5;
                case "°R":
                    // Multiplies kelvin by 9/5 with no offset, mirroring the Rankine input case.
                    return t2 * 9 / 5;
                case "°N":
                    return (t2 - 273.15) * 33 / 100;
                default:
                    throw new ArgumentException("Invalid temperature unit: " + toUnit);
            }
        }
        /// <summary>
        /// تبدیل عددهای خیلی بزرگ و خیلی کوچک به نماد علمی با توان هایی که در مبنای توان ۱۰ نمایش داده شده است
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimalPlaces">دقت نمایش بعد از ممیز در نماد علمی است</param>
        /// <returns></returns>
        public static string ToSuperscriptScientificNotation(double value,int decimalPlaces=7)
        {
            // The && binds tighter than ||, so the test reads |v| > 1e6 or (|v| < 1e-6 and v ≠ 0),
            // which keeps exactly zero on the fixed-point path. That path formats with F and trims
            // trailing zeros and then a trailing '.', so 100 gives "100.0000000", then "100.",
            // then "100", and 12.5 gives "12.5".
            if (Math.Abs(value) > 1e+6 || Math.Abs(value) < 1e-6 && value != 0)
            {
                // fixed decimal places
                string format = $"E{decimalPlaces}";
                // Standard E format always writes a sign and at least three exponent digits, so
                // 1234567 becomes "1.2345670E+006" and 0.0000005 becomes "5.0000000E-007".
                string scientificNotation = value.ToString(format);

                // جدا کردن عدد پایه و بخش توان
                int exponentIndex = scientificNotation.IndexOf('E');
                // A value such as infinity formats without an 'E', so its text is returned as is.
                if (exponentIndex == -1) return scientificNotation;

                string baseNumber = scientificNotation.Substring(0, exponentIndex);
                // int.TryParse accepts the leading sign and the zero padding, so "+006" becomes 6
                // and "-007" becomes -7.
                if (!int.TryParse(scientificNotation.Substring(exponentIndex + 1), out int exponent))
                    return scientificNotation;

                string superscriptExponent = ConvertToSuperscript(exponent);
                // Gives "1.2345670×10⁶" for 1234567 and "5.0000000×10⁻⁷" for 0.0000005, with the
                // mantissa keeping all its trailing zeros.
                return baseNumber + "×10" + superscriptExponent;
            }
            else
            {
                // نمایش عادی با دقت بالا
                return value.ToString($"F{decimalPlaces}").TrimEnd('0').TrimEnd('.');
            }
        }
        /// <summary>
        /// تبدیل یک عدد به عددی که به نمایش توان پایه ده است
        /// </summary>
        /// <param name="exponent"></param>
        /// <returns></returns>
        public static string ConvertToSuperscript(int exponent)
        {

            // int.ToString writes '-' for negatives and no '+' for positives, so -12 yields '-',
            // '1', '2' and maps to "⁻¹²".
            string exponentStr = exponent.ToString();
            StringBuilder result = new StringBuilder();
            // Each character is mapped on its own, so the output has the same length as the
            // decimal text of the exponent.
            foreach (char c in exponentStr)
            {
                switch (c)
                {
                    case '-':
                        result.Append('⁻');
                        break;
                    case '+':
                        result.Append('⁺');
                        break;
                    case '0':
                        result.Append('⁰');
                        break;
                    case '1':
                        result.Append('¹');
                        break;
                    case '2':
                        result.Append('²');
                        break;
                    case '3':
                        result.Append('³');
                        break;
                    case '4':
                        result.Append('⁴');
                        break;
                    case '5':
                        result.Append('⁵');
                        break;
                    case '6':
                        result.Append('⁶');
                        break;
                    case '7':
                        result.Append('⁷');
                        break;
                    case '8':
                        result.Append('⁸');
                        break;
                    case '9':
                        result.Append('⁹');
                        break;
                    default:
                        // Any character not listed is copied unchanged rather than dropped.
                        result.Append(c); // در صورت وجود حرف غیرمنتظره
                        break;
                }
            }
            // For 0 the result is "⁰", since the loop still sees the single character '0'.
            return result.ToString();
        }
        /// <summary>
        /// لیست واحدهای تبدیل با توجه به گروه واحد    
        /// </summary>
        public static List<UnitConverter>[] Units = new List<UnitConverter>[7] {
               new List<UnitConverter>(){
                   // Each inner list is one group, and every entry inside it passes the same
                   // UnitGroup.UnitGroups element. Coefficients are in the list's first unit: 1 mi
                   // is 1609.344 m, 1 lb is 453.59237 g, 1 km² is 1e6 m², 1 h is 3600 s, 1 atm is
                   // 101325 Pa, and 1 km/h is 1 / 3.6 m/s in floating-point division. So 36 km/h
                   // converts to 36 * (1 / 3.6) / 1 = 10 m/s, and 1 bar converts to 100000 /
                   // 101325 ≈ 0.98692 atm. The table is public, static and built from mutable
                   // instances, so a change made through any entry is seen by every caller.
                   new UnitConverter(UnitGroup.UnitGroups[0],"meter","متر","m",1),
                   new UnitConverter(UnitGroup.UnitGroups[0],"kilometer","کیلومتر","km",1000),
                   new UnitConverter(UnitGroup.UnitGroups[0],"decimeter","دسیمتر","dm",0.1),
                   new UnitConverter(UnitGroup.UnitGroups[0],"centimeter","سانتی متر","cm",0.01),
                   new UnitConverter(UnitGroup.UnitGroups[0],"milimeter","میلی متر","mm",0.001),
                   new UnitConverter(UnitGroup.UnitGroups[0],"micrometer","میکرو متر","μm",1e-6),
                   new UnitConverter(UnitGroup.UnitGroups[0],"nanometer","نانو متر","nm",1e-9),
                   new UnitConverter(UnitGroup.UnitGroups[0],"picometer","پیکو متر","pm",1e-12),
                   new UnitConverter(UnitGroup.UnitGroups[0],"Angstrom","آنگستروم","Å",1e-10),
                   new UnitConverter(UnitGroup.UnitGroups[0],"mile","مایل","mi",1609.344),
                   new UnitConverter(UnitGroup.UnitGroups[0],"yard","یارد","yd",0.9144),
                   new UnitConverter(UnitGroup.UnitGroups[0],"foot","فوت","ft",0.3048),
                   new UnitConverter(UnitGroup.UnitGroups[0],"inch","اینچ","in",0.0254),
               },
               new List<UnitConverter>(){
                   // Gram is the base weight unit, and every other weight coefficient is a count
                   // of grams.
                   new UnitConverter(UnitGroup.UnitGroups[1],"gram","گرم","g",1),
                   new UnitConverter(UnitGroup.UnitGroups[1],"kilogram","کیلوگرم","kg",1000),
                   new UnitConverter(UnitGroup.UnitGroups[1],"milligram","میلی گرم","mg",1e-3),
                   new UnitConverter(UnitGroup.UnitGroups[1],"microgram","میکروگرم","μg",1e-6),
                   new UnitConverter(UnitGroup.UnitGroups[1],"nanogram","نانوگرم","ng",1e-9),
                   new UnitConverter(UnitGroup.UnitGroups[1],"pound","پوند","lb",453.59237),
                   new UnitConverter(UnitGroup.UnitGroups[1],"ounce","اونس","oz",28.349523125),
                   new UnitConverter(UnitGroup.UnitGroups[1],"stone","سنگ","st",6350.29318),
                   new UnitConverter(UnitGroup.UnitGroups[1],"carat","قیراط","ct",0.2),
                   new UnitConverter(UnitGroup.UnitGroups[1],"technical","فنی","tech.",1e-06),
               },
               new List<UnitConverter>(){
                   new UnitConverter(UnitGroup.UnitGroups[2],"square meter","متر مربع","m²",1),
                   new UnitConverter(UnitGroup.UnitGroups[2],"square  kilometer","کیلومتر مربع","km²",1e+06),
                   new UnitConverter(UnitGroup.UnitGroups[2],"hectare"," هکتار","ha",10000),
                   new UnitConverter(UnitGroup.UnitGroups[2],"","","",1e-06),
                   new UnitConverter(UnitGroup.UnitGroups[2],"surface","سطح","surf",10000),
                   new UnitConverter(UnitGroup.UnitGroups[2],"acre","آکر","ac",4046.8564224),
                   new UnitConverter(UnitGroup.UnitGroups[2],"square mile"," مایل مربع","mi²",2.589988110336e+06),
                   new UnitConverter(UnitGroup.UnitGroups[2],"square yard"," یارد مربع","yd²",0.83612736),
                   new UnitConverter(UnitGroup.UnitGroups[2],"square foot"," فوت مربع","ft²",0.09290304),
                   new UnitConverter(UnitGroup.UnitGroups[2],"square inch"," اینچ مربع","in²",0.00064516),
               },
               new List<UnitConverter>(){
                   new UnitConverter(UnitGroup.UnitGroups[7],"kelvin","کلوین","K",1),
                   new UnitConverter(UnitGroup.UnitGroups[7],"Celsius"," سانتی گراد","C",0.001){},
                   new UnitConverter(UnitGroup.UnitGroups[7],"Fahrenheit","فارنهایت","F",1e-06){},
                   new UnitConverter(UnitGroup.UnitGroups[7],"Réaumur","رئومور","Re",0.00378541),
                   new UnitConverter(UnitGroup.UnitGroups[7],"Rankine","رانکین","°R",1e-06),
                   new UnitConverter(UnitGroup.UnitGroups[7],"Newton","نیوتن","°N",1e-06),
               },
               new List<UnitConverter>(){
                   new UnitConverter(UnitGroup.UnitGroups[4],"second","ثانیه","s",1),
                   new UnitConverter(UnitGroup.UnitGroups[4],"millisecond","میلی ثانیه","ms",0.001),
                   new UnitConverter(UnitGroup.UnitGroups[4],"microsecond","میکروثانیه","μs",1e-6),
                   new UnitConverter(UnitGroup.UnitGroups[4],"minute","دقیقه","min",60),
                   new UnitConverter(UnitGroup.UnitGroups[4],"hour","ساعت","h",3600),
                   new UnitConverter(UnitGroup.UnitGroups[4],"day","روز","d",86400),
                   new UnitConverter(UnitGroup.UnitGroups[4],"week","هفته","w",604800),
               },
               new List<UnitConverter>(){
                   new UnitConverter(UnitGroup.UnitGroups[5],"pascal","پاسکال","Pa",1),
                   new UnitConverter(UnitGroup.UnitGroups[5],"bar","بار","bar",100000),
                   new UnitConverter(UnitGroup.UnitGroups[5],"hectopascal","هکتوبار","hPa",100),
                   new UnitConverter(UnitGroup.UnitGroups[5],"","","",6894.7572931),
                   new UnitConverter(UnitGroup.UnitGroups[5],"gigapascal","گیگاپاسکال","GPa",1e+09),
                   new UnitConverter(UnitGroup.UnitGroups[5],"megapascal","مگاپاسکال","MPa",1e+06),
                   new UnitConverter(UnitGroup.UnitGroups[5],"kilopascal","کیلوپاسکال","kPa",1000),
                   new UnitConverter(UnitGroup.UnitGroups[5],"atmosphere","اتمسفر","atm",101325),
                   new UnitConverter(UnitGroup.UnitGroups[5],"mmHg","میلی متر جیوه","mmHg",133.32238742),
                   new UnitConverter(UnitGroup.UnitGroups[5],"Torr","تور","torr",133.32236842),
               },
               new List<UnitConverter>(){
                   new UnitConverter(UnitGroup.UnitGroups[6],"Meter / Second","متر بر ثانیه","m/s",1){},
                   new UnitConverter(UnitGroup.UnitGroups[6],"Kilometer / Hour","کیلومتر بر ساعت","km/h",1 / 3.6){},
                   new UnitConverter(UnitGroup.UnitGroups[6],"Mile / Hour","مایل بر ساعت","mi/h",0.44704){},
               },
        
        };
    }
}
