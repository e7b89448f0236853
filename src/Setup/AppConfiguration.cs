/*
 * Holds the program's process-wide settings as static fields and fills them in two ways.
 * InitializeSettings assigns the scalar settings: folder paths, a fixed product group and kind,
 * flags, an icon, a margin and a colour, plus strings fetched from ResourceLookup.StringTable by
 * integer key. It also replaces UserAccess.AccessForms with a freshly numbered list and returns
 * ConfigFilePath. The MessageLabels, SmsSections and PatternDefinitions arrays and the three
 * enable flags are set by static field initializers when the type initializes, not by
 * InitializeSettings. AddSettingsTabs builds settings pages into a caller's TabControl, and
 * Database.Settings.IsPeyamak decides which pages are added. Fields assigned only in
 * InitializeSettings keep their default values (null, false, 0 or an empty Color) until it has
 * run.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Classes.Constants;
using ValdaLor.Code;
using ValdaLor.SettingsUC;

namespace Setup
{


    /// <summary>
    /// Static class, so there are no instances and every field is shared by the whole process;
    /// nothing here locks, so concurrent calls to InitializeSettings would overwrite the same
    /// fields. If any static field initializer below throws (for example a string lookup during
    /// type initialization), the runtime raises a TypeInitializationException and every member of
    /// this class, InitializeSettings included, becomes unusable for the rest of the process.
    /// </summary>
    internal static class AppConfiguration
        {

            /// <summary>
            /// AppDirectory through ThemeColor have no initializers; each one gets its value only
            /// when InitializeSettings runs, and a second call simply assigns the same sources
            /// again.
            /// </summary>
            public static string AppDirectory;
            public static string DataDirectory;
            /// <summary>
            /// ServerHost, ApiEndpoint, LicenseKey, ProductCode and ProductVersion are all filled
            /// by string-table lookups in InitializeSettings, so their text depends entirely on the
            /// table, not on anything in this file.
            /// </summary>
            public static string ServerHost;
            public static string ApiEndpoint;
            public static string LicenseKey;
            public static string ProductCode;
            public static string ProductVersion;
            /// <summary>
            /// Assigned an empty string, not null, by InitializeSettings, so after that call a
            /// length or equality check on it will not throw.
            /// </summary>
            public static string ActivationToken;
            public static string RegistrationEmail;
            public static string CompanyName;
            /// <summary>
            /// Also the return value of InitializeSettings, so a caller can use either the return
            /// value or this field and get the same string.
            /// </summary>
            public static string ConfigFilePath;
            public static string BackupFolder;
            /// <summary>
            /// IsLicensed and IsDemoMode are assigned fixed literals in InitializeSettings rather
            /// than values computed from the other license fields.
            /// </summary>
            public static bool IsLicensed;
            public static string DatabaseName;
            public static bool IsDemoMode;
            public static string SupportEmail;
            public static string SupportPhone;
            public static string WebsiteUrl;
            public static string HelpUrl;
            /// <summary>
            /// ProxyUser and ProxyPassword are set to empty strings by InitializeSettings; no
            /// member in this class gives them any other value.
            /// </summary>
            public static string ProxyUser;
            public static string ProxyPassword;
            public static string ReportFolder;
            public static string ExportFolder;
            public static string LogFolder;
            /// <summary>
            /// Holds the one Bitmap reference taken from the project's resources at initialization;
            /// every reader of this field shares that object, so disposing it through any reader
            /// affects all of them.
            /// </summary>
            public static Bitmap AppIcon;
            /// <summary>
            /// SoftwareKind and SoftwareGroup are both fixed to their Accounting members by
            /// InitializeSettings and are not read anywhere in this class.
            /// </summary>
            public static Softwares SoftwareKind;
            public static SoftwareGroups SoftwareGroup;
            /// <summary>
            /// Set to 20 by InitializeSettings; the value is a float, so arithmetic with it is done
            /// in floating point.
            /// </summary>
            public static float MarginWidth;
            /// <summary>
            /// Color is a struct, so each read of this field hands out a copy of
            /// SoftwareColors.Blue and changing that copy leaves the field as it is.
            /// </summary>
            public static Color ThemeColor;

            /// <summary>
            /// Fills every scalar field in declaration-independent order, then rebuilds the
            /// access-form list, then returns ConfigFilePath. Each call repeats all lookups and
            /// allocates a new AccessForm array, replacing the previous one. Nothing here checks a
            /// lookup's result, so whatever GetString yields for a key is stored as is.
            /// </summary>
            public static string InitializeSettings()
            {
                // Path.GetDirectoryName drops the file name from the executable's full path, so an
                // executable at a path ending in \bin\app.exe yields the folder ending in \bin.
                // AppDirectory and DataDirectory are both derived this way and so start out equal.
                AppDirectory = Path.GetDirectoryName(Application.ExecutablePath);
                DataDirectory = Path.GetDirectoryName(Application.ExecutablePath);
                SoftwareGroup = SoftwareGroups.Accounting;
                SoftwareKind = Softwares.Accounting;
                // Each key is a constant integer expression that the compiler folds to one int.
                // Shifts bind tighter than ^, so this is (-1321616687 >> 6) ^ -20821353, and >> on
                // a negative int is an arithmetic shift that keeps the sign. Editing any operand
                // changes which table entry is fetched.
                ServerHost = ResourceLookup.StringTable.GetString(-1321616687 >> 6 ^ -20821353);
                // The cast binds tighter than the multiplication, so the long literal is first
                // converted to int and the product is then formed in int arithmetic; the unchecked
                // wrapper stops the compiler from rejecting a constant that leaves the int range.
                ApiEndpoint = ResourceLookup.StringTable.GetString(unchecked((int) -1323637934L * -1) ^ 1323544626);
                LicenseKey = ResourceLookup.StringTable.GetString(2084706296 << 5 ^ -2008788038);
                ProductCode = ResourceLookup.StringTable.GetString(-1297750702 ^ -1297756878);
                ProductVersion = ResourceLookup.StringTable.GetString(-766458157 ^ -766088653);
                // Set directly to an empty string rather than looked up, so the string table plays
                // no part in this value.
                ActivationToken = "";
                RegistrationEmail = ResourceLookup.StringTable.GetString(-1324365007 ^ -1324367403);
                CompanyName = ResourceLookup.StringTable.GetString(unchecked((int) -1747518817L * -1) ^ 1747521501);
                ConfigFilePath = ResourceLookup.StringTable.GetString(773432701 ^ 773785985);
                BackupFolder = ResourceLookup.StringTable.GetString(547775252 ^ 547409412);
                // Fixed literal rather than a lookup; it overwrites any value the field held
                // before the call.
                IsLicensed = true;
                DatabaseName = ResourceLookup.StringTable.GetString(unchecked(-(-806525703)) ^ 806630945);
                ReportFolder = ResourceLookup.StringTable.GetString(-183595973 ^ -184016635);
                ExportFolder = ResourceLookup.StringTable.GetString(unchecked(-(-1894189281)) ^ 1893836215);
                // Shifting a negative int left by 4 discards the top four bits, and the result is
                // then XORed with the second constant. The final key is still a single
                // compile-time constant.
                LogFolder = ResourceLookup.StringTable.GetString(-1277654283 << 4 ^ 1032716832);
                // Read from the project's embedded resources rather than from the string table;
                // the property getter runs on each call of this method, so repeated calls store a
                // new reference.
                AppIcon = EasyAccounting.Properties.Resources.EasyAccounting_64;
                // MarginWidth and ThemeColor are fixed values, not lookups, so changing them means
                // editing these lines.
                MarginWidth = 20f;
                ThemeColor = SoftwareColors.Blue;
                // Assigned after the lookups above; if any earlier GetString call throws, this and
                // every later assignment is skipped and the fields keep their previous values.
                IsDemoMode = false;
                SupportEmail = ResourceLookup.StringTable.GetString((int) -654574378L * -1 ^ 654487202);
                SupportPhone = ResourceLookup.StringTable.GetString(-2019789151 >> 3 ^ -252370062);
                // ^ is left-associative, so three-term keys like this are evaluated as (first ^
                // second) ^ third.
                WebsiteUrl = ResourceLookup.StringTable.GetString(-476531715 ^ 1469321967 ^ -1274409774);
                HelpUrl = ResourceLookup.StringTable.GetString(865055382 ^ 864624498);
                // ProxyUser and ProxyPassword are cleared here on every call, so values stored in
                // them before InitializeSettings runs are lost.
                ProxyUser = "";
                ProxyPassword = "";
                // fullAccess and basicAccess are the only two values passed as the last AccessForm
                // argument below; changing either changes it for every entry that uses it.
                var fullAccess = 15;
                var basicAccess = 1;
                // formId++ hands the current value to the constructor and then increments, so the
                // first entry gets 1 and leaves formId at 2, and the last of the 88 entries gets
                // 88 and leaves formId at 89, which nothing uses. Ids therefore follow array
                // position: inserting, removing or moving an entry renumbers every entry after it.
                var formId = 1;
                // Replaces UserAccess.AccessForms with a new 88-element array, with ids 1 to 88 in
                // order. 34 entries take fullAccess and 54 take basicAccess. Three entries pass an
                // empty string as their first string argument, and one entry passes the same key
                // for its first two strings, so those two strings are identical. The unchecked
                // wrapper lets constant key sums and differences that exceed the int range wrap
                // instead of failing to compile.
                UserAccess.AccessForms = unchecked(new[]
                {
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-2026573012 ^ -2026447254), ResourceLookup.StringTable.GetString(-332745017 ^ -332883071), ResourceLookup.StringTable.GetString(-1163165285 ^ -1163300751), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1739911321 ^ 1740037631), ResourceLookup.StringTable.GetString((781496976 + -2110204653) ^ -1328567611), ResourceLookup.StringTable.GetString(-1856949693 ^ -1856528459), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-1220113096 ^ -1220239192), ResourceLookup.StringTable.GetString(-932943933 ^ -932820397), ResourceLookup.StringTable.GetString(-1766757053 ^ -1766341811), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-2019789151 >> 3 ^ -252599432), ResourceLookup.StringTable.GetString(1962312844 << 5 ^ -1630356436), ResourceLookup.StringTable.GetString(-(1302292760) ^ -1301923640), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(44862522 << 1 ^ 89863612), ResourceLookup.StringTable.GetString(-1397323763 ^ -1397447227), ResourceLookup.StringTable.GetString(-894367810 ^ -1596513674 ^ 1784712184), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-(-654574378) ^ 654716614), ResourceLookup.StringTable.GetString(-(1302292760) ^ -1302152444), ResourceLookup.StringTable.GetString(-1766757053 ^ -1766341869), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(640669229 ^ 640546873), ResourceLookup.StringTable.GetString(-614694873 ^ 1491431739 ^ -2084839672), ResourceLookup.StringTable.GetString((-1694464859 + 737945925) ^ -956693628), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1277154352 >> 4 ^ 79942513), ResourceLookup.StringTable.GetString(640669229 ^ 640546847), ResourceLookup.StringTable.GetString(-258997302 ^ -258560686), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-183595973 ^ -183721353), ResourceLookup.StringTable.GetString(386405334 ^ -2116977564 ^ -1764015618), ResourceLookup.StringTable.GetString(-1277654283 << 4 ^ 1032716772), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(2073283291 ^ -1578286103 ^ -629659650), ResourceLookup.StringTable.GetString(-1324365007 ^ -1324784131), ResourceLookup.StringTable.GetString(2046476365 ^ 2046586553), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(699823138 << 5 ^ 919382578), ResourceLookup.StringTable.GetString(867970829 >> 3 ^ 108374931), ResourceLookup.StringTable.GetString(392755313 ^ -2033701042 ^ -1851361241), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-189865601 ^ 1737161919 ^ -1826213040), ResourceLookup.StringTable.GetString(~1207319258 ^ -1207178315), ResourceLookup.StringTable.GetString(1773622565 >> 2 ^ 443251299), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-258997302 ^ -258855584), ResourceLookup.StringTable.GetString(~-449337611 ^ 449476512), ResourceLookup.StringTable.GetString(1229522538 ^ 1229714532), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(652076519 ^ 652200747), ResourceLookup.StringTable.GetString(-309948296 ^ -310067532), ResourceLookup.StringTable.GetString((538344395 + 1059820068) ^ 1598095345), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(79914947 ^ 79776045), ResourceLookup.StringTable.GetString(-2019789151 >> 3 ^ -252600262), ResourceLookup.StringTable.GetString(-1138866300 ^ -1138928826), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(2084706296 << 5 ^ -2009018360), ResourceLookup.StringTable.GetString(-(1642784893) ^ -1642645365), ResourceLookup.StringTable.GetString(950811927 ^ 950702677), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(44862522 << 1 ^ 89864030), ResourceLookup.StringTable.GetString(448006915 ^ 448144425), ResourceLookup.StringTable.GetString(-1591201791 ^ -1636858697 ^ 1061231592), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-717941798 << 4 ^ 1397953254), ResourceLookup.StringTable.GetString(-472903485 ^ -472760443), ResourceLookup.StringTable.GetString(-1521297160 ^ -1521365526), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-767477149 >> 5 ^ -24107339), ResourceLookup.StringTable.GetString(-(-1323637934) ^ 1323774920), ResourceLookup.StringTable.GetString(-(-933086833) ^ 933155637), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-(-1894189281) ^ 1894066019), ResourceLookup.StringTable.GetString(-1163165285 ^ -1163284967), ResourceLookup.StringTable.GetString(773432701 ^ 773786115), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-2019789151 >> 3 ^ -252599952), ResourceLookup.StringTable.GetString(-1381922683 >> 4 ^ -86493396), ResourceLookup.StringTable.GetString(-351239091 ^ -350868523), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(797305894 ^ 797426670), ResourceLookup.StringTable.GetString((1733218732 - -2004812773) ^ -556795303), ResourceLookup.StringTable.GetString(-697819570 ^ -697388556), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString((1176701773 - -1108060307) ^ -2010342398), ResourceLookup.StringTable.GetString(640669229 ^ 640547279), ResourceLookup.StringTable.GetString(448006915 ^ 447915219), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(386405334 ^ -2116977564 ^ -1764008010), ResourceLookup.StringTable.GetString(-1591201791 ^ -1636858697 ^ 1061520562), ResourceLookup.StringTable.GetString((-1531564421 + -1129633569) ^ 1634203836), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-(-1147376325) ^ 1147249381), ResourceLookup.StringTable.GetString(-(1302292760) ^ -1302157624), ResourceLookup.StringTable.GetString(547775252 ^ 547409134), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-1381922683 >> 4 ^ -86497080), ResourceLookup.StringTable.GetString(-(1302292760) ^ -1302157656), ResourceLookup.StringTable.GetString(-808845632 - -1962466648 ^ 1153723412), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(44862522 << 1 ^ 89860118), ResourceLookup.StringTable.GetString(1962312844 << 5 ^ -1630363166), ResourceLookup.StringTable.GetString(-1324365007 ^ -1324778733), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-717941798 << 4 ^ 1397951966), ResourceLookup.StringTable.GetString(1883675433 ^ 1883548503), ResourceLookup.StringTable.GetString(1773622565 >> 2 ^ 443533459), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1962312844 << 5 ^ -1630363362), ResourceLookup.StringTable.GetString(-(787209940) ^ -787082830), ResourceLookup.StringTable.GetString(~925915263 ^ -926041538), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-808845632 - -1962466648 ^ 1153494234), ResourceLookup.StringTable.GetString(1568055537 ^ 1567920179), ResourceLookup.StringTable.GetString(170435202 + -2066044047 ^ -1895432757), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-871756049 ^ -871875063), ResourceLookup.StringTable.GetString(-932943933 ^ -932817115), ResourceLookup.StringTable.GetString(-(-1273873880) ^ 1273722240), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1101397553 ^ 1853211714 ^ 802294655), ResourceLookup.StringTable.GetString(~2106604724 ^ -2106723769), ResourceLookup.StringTable.GetString(~-1436913513 ^ 1437045066), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-697819570 ^ -697684098), ResourceLookup.StringTable.GetString((1856278121 - -1279120759) ^ -1159703856), ResourceLookup.StringTable.GetString(699823138 << 5 ^ 919378442), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-(-1147376325) ^ 1147249559), ResourceLookup.StringTable.GetString(1205005449 ^ 1204870619), ResourceLookup.StringTable.GetString(-894367810 ^ -1596513674 ^ 1784714672), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(~-449337611 ^ 449364640), ResourceLookup.StringTable.GetString(1229522538 ^ 1229561280), ResourceLookup.StringTable.GetString((1176701773 - -1108060307) ^ -2010240978), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1568055537 ^ 1567920515), ResourceLookup.StringTable.GetString(~-1436913513 ^ 1437056538), ResourceLookup.StringTable.GetString(-189865601 ^ 1737161919 ^ -1826164842), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString((-1759657560 - 1670750291) ^ 864686275), ResourceLookup.StringTable.GetString(395092110 ^ 395219224), ResourceLookup.StringTable.GetString(-1240468141 ^ -1240660229), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1703177234 ^ 1703304622), ResourceLookup.StringTable.GetString(-(-806525703) ^ 806398651), ResourceLookup.StringTable.GetString(-(-806525703) ^ 806381781), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-1591201791 ^ -1636858697 ^ 1061520724), ResourceLookup.StringTable.GetString(1945853946 ^ 1945726488), ResourceLookup.StringTable.GetString(319909409 ^ 320052655), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1229522538 ^ 1229665378), ResourceLookup.StringTable.GetString(-1261385044 ^ -1261242204), ResourceLookup.StringTable.GetString((-634081957 + -665340583) ^ -1299278580), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString((781496976 + -2110204653) ^ -1328564853), ResourceLookup.StringTable.GetString(-365860379 ^ -365732915), ResourceLookup.StringTable.GetString(395092110 ^ 394924038), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(2073283291 ^ -1578286103 ^ -629359746), ResourceLookup.StringTable.GetString(-1395013960 ^ -1394871052), ResourceLookup.StringTable.GetString(-932943933 ^ -932801473), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-1381922683 >> 4 ^ -86496524), ResourceLookup.StringTable.GetString(1739911321 ^ 1740030693), ResourceLookup.StringTable.GetString((-1759657560 - 1670750291) ^ 864736521), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString((781496976 + -2110204653) ^ -1328564977), ResourceLookup.StringTable.GetString(~-1853857403 ^ 1853730006), ResourceLookup.StringTable.GetString(79914947 ^ 80074607), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1739911321 ^ 1740030551), ResourceLookup.StringTable.GetString(-105196201 ^ -105322599), ResourceLookup.StringTable.GetString(1879816073 ^ 1879658217), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-1591201791 ^ -1636858697 ^ 1061521332), ResourceLookup.StringTable.GetString(-1934633570 >> 3 ^ -241710671), ResourceLookup.StringTable.GetString(1172413239 << 4 ^ 1579090834), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(~-1769177906 ^ 1769058329), ResourceLookup.StringTable.GetString(1229522538 ^ 1229665602), ResourceLookup.StringTable.GetString((-1055994074 + -1636194831) ^ 1603191827), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(395092110 ^ 395219910), ResourceLookup.StringTable.GetString((538344395 + 1059820068) ^ 1598045863), ResourceLookup.StringTable.GetString(-540949621 ^ -1472692610 ^ 2012956885), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1962312844 << 5 ^ -1630362906), ResourceLookup.StringTable.GetString(-(899298436) ^ -899155942), ResourceLookup.StringTable.GetString(-1474740402 >> 3 ^ -184429915), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(79914947 ^ 79778885), ResourceLookup.StringTable.GetString(-540949621 ^ -1472692610 ^ 2012974707), ResourceLookup.StringTable.GetString(-365860379 ^ -365716323), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString((-192682082 - 766001781) ^ -958818685), ResourceLookup.StringTable.GetString(1083255038 ^ 1083382612), ResourceLookup.StringTable.GetString(-351239091 ^ -351112709), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1277154352 >> 4 ^ 79941257), ResourceLookup.StringTable.GetString(-679720994 >> 2 ^ -170057155), ResourceLookup.StringTable.GetString(-(-1894189281) ^ 1893841405), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-1163165285 ^ -1163283861), ResourceLookup.StringTable.GetString(-1324365007 ^ -1324484415), ResourceLookup.StringTable.GetString(-1934633570 >> 3 ^ -241761751), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-717941798 << 4 ^ 1397950894), ResourceLookup.StringTable.GetString((-1531564421 + -1129633569) ^ 1633903444), ResourceLookup.StringTable.GetString(-992646351 ^ -992504947), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-767477149 >> 5 ^ -24101401), ResourceLookup.StringTable.GetString(-(-1747518817) ^ 1747661141), ResourceLookup.StringTable.GetString(1739911321 ^ 1739983291), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString((781496976 + -2110204653) ^ -1328565257), ResourceLookup.StringTable.GetString(~-1769177906 ^ 1769060197), ResourceLookup.StringTable.GetString(2046476365 ^ 2046310671), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-1220113096 ^ -1220232896), ResourceLookup.StringTable.GetString(1472492735 ^ 1472610503), ResourceLookup.StringTable.GetString(-1256271673 >> 2 ^ -314225425), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(~-1436913513 ^ 1437055990), ResourceLookup.StringTable.GetString(-1055994074 + -1636194831 ^ 1602896265), ResourceLookup.StringTable.GetString(-(899298436) ^ -899206532), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1568055537 ^ 1567625653), ResourceLookup.StringTable.GetString((538344395 + 1059820068) ^ 1598340267), ResourceLookup.StringTable.GetString(386405334 ^ -2116977564 ^ -1763713318), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-1212474803 ^ -1212306495), ResourceLookup.StringTable.GetString(-258997302 ^ -258559418), ResourceLookup.StringTable.GetString(-1856949693 ^ -1856535561), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-(-806525703) ^ 806399929), ResourceLookup.StringTable.GetString(-737743945 ^ -737878263), ResourceLookup.StringTable.GetString(865055382 ^ 864897850), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-(-806525703) ^ 806399969), ResourceLookup.StringTable.GetString(-1381922683 >> 4 ^ -86496146), ResourceLookup.StringTable.GetString(-1397323763 ^ -1397460511), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(857258308 ^ 857377876), ResourceLookup.StringTable.GetString(-717941798 << 4 ^ 1397950640), ResourceLookup.StringTable.GetString((-1055994074 + -1636194831) ^ 1602915587), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(2046476365 ^ 2046358901), ResourceLookup.StringTable.GetString(-871756049 ^ -871875625), ResourceLookup.StringTable.GetString(1205005449 ^ 1204819171), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-(-1147376325) ^ 1147250587), ResourceLookup.StringTable.GetString(-717941798 << 4 ^ 1397950718), ResourceLookup.StringTable.GetString(-132871635 + -304813761 ^ -437548252), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1074139465 ^ 1074013377), ResourceLookup.StringTable.GetString(1074139465 ^ 1074013377), ResourceLookup.StringTable.GetString(773432701 ^ 773542741), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(395092110 ^ 395220284), ResourceLookup.StringTable.GetString(857258308 ^ 857378038), ResourceLookup.StringTable.GetString(-1934633570 >> 3 ^ -242005137), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-365860379 ^ -365732859), ResourceLookup.StringTable.GetString(277066677 >> 3 ^ 34751382), ResourceLookup.StringTable.GetString(-540949621 ^ -1472692610 ^ 2013204479), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-894367810 ^ -1596513674 ^ 1784943552), ResourceLookup.StringTable.GetString(1945853946 ^ 1945725426), ResourceLookup.StringTable.GetString(163021555 ^ -1019081884 ^ -890029141), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(~-524524245 ^ 524397802), ResourceLookup.StringTable.GetString(1355982011 ^ 1355846277), ResourceLookup.StringTable.GetString((781496976 + -2110204653) ^ -1328859705), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(~-1436913513 ^ 1437055232), ResourceLookup.StringTable.GetString(769552409 ^ 769410673), ResourceLookup.StringTable.GetString(4784377 ^ 5223035), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-1521297160 ^ -1521422740), ResourceLookup.StringTable.GetString(-737743945 ^ -737878749), ResourceLookup.StringTable.GetString(-1220113096 ^ -1220526182), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(~-449337611 ^ 449474498), ResourceLookup.StringTable.GetString(-(1642784893) ^ -1642651317), ResourceLookup.StringTable.GetString(-1521297160 ^ -1521194446), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(392755313 ^ -2033701042 ^ -1851596331), ResourceLookup.StringTable.GetString(~-449337611 ^ 449474528), ResourceLookup.StringTable.GetString(-717941798 << 4 ^ 1398247256), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-2104235328 >> 4 ^ -131397214), ResourceLookup.StringTable.GetString(-1381922683 >> 4 ^ -86495354), ResourceLookup.StringTable.GetString(-577797690 ^ -578211090), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-540949621 ^ -1472692610 ^ 2012973791), ResourceLookup.StringTable.GetString(1703177234 ^ 1703303992), ResourceLookup.StringTable.GetString(-766458157 ^ -766085743), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-(-1273873880) ^ 1274016406), ResourceLookup.StringTable.GetString(2073283291 ^ -1578286103 ^ -629358980), ResourceLookup.StringTable.GetString(-1694464859 + 737945925 ^ -956686672), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1568055537 ^ 1567922075), ResourceLookup.StringTable.GetString(-679720994 >> 2 ^ -170056035), ResourceLookup.StringTable.GetString(857258308 ^ 857606704), fullAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(2073283291 ^ -1578286103 ^ -629358914), ResourceLookup.StringTable.GetString(1883675433 ^ 1883548837), ResourceLookup.StringTable.GetString(395092110 ^ 394924830), basicAccess),
                    new AccessForm(formId++, "", ResourceLookup.StringTable.GetString(1277154352 >> 4 ^ 79940339), ResourceLookup.StringTable.GetString(-392436591 ^ -366975788 ^ 45954031), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1260428564 ^ 1260563164), ResourceLookup.StringTable.GetString(-(-1323637934) ^ 1323772774), ResourceLookup.StringTable.GetString(1962312844 << 5 ^ -1630133694), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(~925915263 ^ -926052252), ResourceLookup.StringTable.GetString(-1661520015 ^ -1661665131), ResourceLookup.StringTable.GetString(-363050090 ^ -363136926), basicAccess),
                    new AccessForm(formId++, "", ResourceLookup.StringTable.GetString(-1869291788 << 3 ^ -2069577638), ResourceLookup.StringTable.GetString(-1297750702 ^ -1297919678), basicAccess),
                    new AccessForm(formId++, "", ResourceLookup.StringTable.GetString(-476531715 ^ 1469321967 ^ -1274111718), ResourceLookup.StringTable.GetString((-132871635 + -304813761) ^ -437270748), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-351239091 ^ -351093671), ResourceLookup.StringTable.GetString(-476531715 ^ 1469321967 ^ -1274111738), ResourceLookup.StringTable.GetString(-737743945 ^ -738172945), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(1962312844 << 5 ^ -1630361172), ResourceLookup.StringTable.GetString(1739911321 ^ 1740032181), ResourceLookup.StringTable.GetString(-992646351 ^ -992747707), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(-2026573012 ^ -2026452118), ResourceLookup.StringTable.GetString(-1934633570 >> 3 ^ -241712395), ResourceLookup.StringTable.GetString(-906430607 ^ -906083353), basicAccess),
                    new AccessForm(formId++, ResourceLookup.StringTable.GetString(640669229 ^ 640544331), ResourceLookup.StringTable.GetString((-1531564421 + -1129633569) ^ 1633906492), ResourceLookup.StringTable.GetString(-906430607 ^ -906083401), basicAccess)
                });
                // Returned only after every field and the access list are assigned, so a caller
                // that receives this value can rely on the rest of the configuration being set.
                return ConfigFilePath;
            }

            /// <summary>
            /// Appends new TabPage objects to the end of tabSettings and removes none. With
            /// IsPeyamak false it adds five pages in the order pattern, factor, network, movadian
            /// and barcode price; with it true it adds only the network page. Each call creates
            /// fresh pages and controls, so calling it twice adds a second set. Passing null throws
            /// a NullReferenceException when the first page is added, after its control has already
            /// been built and initialized.
            /// </summary>
            public static void AddSettingsTabs(TabControl tabSettings)
            {
                // Read here and again before the movadian and barcode tabs. With the flag false,
                // the pages end up in the tab strip as pattern, factor, network, movadian, barcode
                // price.
                if (!Database.Settings.IsPeyamak)
                {
                    // Every page in this method has the same fixed 925 by 478 size; Dock.Fill on
                    // the inner control makes that control follow whatever size the page ends up
                    // with. In a TabControl the tab order comes from the order of Controls.Add,
                    // and TabIndex only affects keyboard focus order.
                    var tabPattern = new TabPage
                    {
                        Name = ResourceLookup.StringTable.GetString(547775252 ^ 547411936),
                        Size = new Size(925, 478),
                        TabIndex = 8,
                        Text = ResourceLookup.StringTable.GetString(857258308 ^ 857607244),
                        UseVisualStyleBackColor = true
                    };
                    // Each settings control is built the same way: create it, set Dock, call Init,
                    // add it to its page, then add the page to the TabControl.
                    var patternSettings = new PatternSettings();
                    patternSettings.Dock = DockStyle.Fill;
                    // Init runs before the control is added to its page, so while it runs the
                    // control has no parent and no final size.
                    patternSettings.Init();
                    tabPattern.Controls.Add(patternSettings);
                    // Adding the page appends it after any tabs tabSettings already holds, so
                    // existing pages keep their positions.
                    tabSettings.Controls.Add(tabPattern);
                    // Same construction as the pattern page, with TabIndex 9; it is added only in
                    // the same branch, so the pattern and factor pages appear together or not at
                    // all.
                    var TabFactor = new TabPage
                    {
                        Name = ResourceLookup.StringTable.GetString(-1256271673 >> 2 ^ -314506989),
                        Size = new Size(925, 478),
                        TabIndex = 9,
                        Text = ResourceLookup.StringTable.GetString(~-449337611 ^ 449768508),
                        UseVisualStyleBackColor = true
                    };
                    // The factor control follows the same steps as the pattern control: Dock.Fill
                    // and Init before it goes into its page.
                    var factorSettings = new FactorSettings();
                    factorSettings.Dock = DockStyle.Fill;
                    factorSettings.Init();
                    TabFactor.Controls.Add(factorSettings);
                    tabSettings.Controls.Add(TabFactor);
                }
                // The only page added whatever the flag's value, with TabIndex 10; with the flag
                // true it is the single page this method adds.
                var tabLocalNetwork = new TabPage
                {
                    Name = ResourceLookup.StringTable.GetString((-1694464859 + 737945925) ^ -956688220),
                    Size = new Size(925, 478),
                    TabIndex = 10,
                    Text = ResourceLookup.StringTable.GetString(-540949621 ^ -1472692610 ^ 2013202577),
                    UseVisualStyleBackColor = true
                };
                // Built and initialized even when the other pages are skipped, so its Init always
                // runs on every call of this method.
                var networkSettings = new NetworkSettings();
                networkSettings.Dock = DockStyle.Fill;
                networkSettings.Init();
                tabLocalNetwork.Controls.Add(networkSettings);
                // With the flag false this page lands after the factor page; with it true it is
                // appended directly after whatever tabs tabSettings already had.
                tabSettings.Controls.Add(tabLocalNetwork);

                // A second check of the same flag; both blocks use the same condition, so the
                // pages added before and after the network page are either all present or all
                // absent.
                if (!Database.Settings.IsPeyamak)
                {
                    // TabIndex 11; it is appended after the network page and before the
                    // barcode-price page.
                    var tabMovadian = new TabPage
                    {
                        Name = ResourceLookup.StringTable.GetString(-258997302 ^ -258558278),
                        Size = new Size(925, 478),
                        TabIndex = 11,
                        Text = ResourceLookup.StringTable.GetString(unchecked(1856278121 - -1279120759) ^ -1159408026),
                        UseVisualStyleBackColor = true
                    };
                    var movadianSettings = new MovadianSettings();
                    movadianSettings.Dock = DockStyle.Fill;
                    movadianSettings.Init();
                    tabMovadian.Controls.Add(movadianSettings);
                    tabSettings.Controls.Add(tabMovadian);
                    // TabIndex 12, the last page this method can add; its Text key negates a value
                    // cast to int from a long literal, and the cast binds tighter than the outer
                    // minus.
                    var tabBarcodePrice = new TabPage
                    {
                        Name = ResourceLookup.StringTable.GetString(-603585168 ^ -603934490),
                        Size = new Size(925, 478),
                        TabIndex = 12,
                        Text = ResourceLookup.StringTable.GetString(-(int) -654574378L ^ 654489222),
                        UseVisualStyleBackColor = true
                    };
                    // Same steps as the other settings controls; this is the final Controls.Add,
                    // so the page appears last in the strip.
                    var priceBarcodeSettings = new PriceBarcodeSettings();
                    priceBarcodeSettings.Dock = DockStyle.Fill;
                    priceBarcodeSettings.Init();
                    tabBarcodePrice.Controls.Add(priceBarcodeSettings);
                    tabSettings.Controls.Add(tabBarcodePrice);
                }
            }

            /// <summary>
            /// IsSmsEnabled, IsAuxiliaryEnabled and IsFactorEnabled start as false when the type
            /// initializes. InitializeSettings does not reset them, and no member of this class
            /// assigns them again.
            /// </summary>
            public static bool IsSmsEnabled = false;
            public static bool IsAuxiliaryEnabled = false;
            public static bool IsFactorEnabled = false;


            /// <summary>
            /// Filled when the type initializes, before InitializeSettings runs. The position of
            /// each element carries meaning: indexes 0 to 3 are empty strings, and the first
            /// looked-up label sits at index 4, followed by lookups at 5 and 6 and empty strings at
            /// 7 and 8. Inserting or removing any element, empty ones included, shifts every later
            /// label to a different index.
            /// </summary>
            public static string[] MessageLabels = unchecked(new[]
            {
                "", "", "", "",
                ResourceLookup.StringTable.GetString(1739911321 ^ 1739870555),
                ResourceLookup.StringTable.GetString(857258308 ^ 857607296),
                ResourceLookup.StringTable.GetString(-1474740402 >> 3 ^ -184184265), "", "",
                ResourceLookup.StringTable.GetString(-634081957 + -665340583 ^ -1299415818),
                "",
                ResourceLookup.StringTable.GetString(1172413239 << 4 ^ 1579091590),
                ResourceLookup.StringTable.GetString(163021555 ^ -1019081884 ^ -890028155),
                ResourceLookup.StringTable.GetString(386405334 ^ -2116977564 ^ -1763714660),
                ResourceLookup.StringTable.GetString(170435202 + -2066044047 ^ -1895433295),
                ResourceLookup.StringTable.GetString(-932943933 ^ -932939275),
                ResourceLookup.StringTable.GetString(-154394285 + -2071916921 ^ 2068552076),
                ResourceLookup.StringTable.GetString(170435202 + -2066044047 ^ -1895433313),
                ResourceLookup.StringTable.GetString(-(787209940) ^ -787310680),
                ResourceLookup.StringTable.GetString(770240429 >> 1 ^ 385007936),
                ResourceLookup.StringTable.GetString(-1896090426 ^ -1896005114),
                ResourceLookup.StringTable.GetString(-767477149 >> 5 ^ -23806165),
                ResourceLookup.StringTable.GetString(4784377 ^ 4979837), "", "", "", "", "",
                ResourceLookup.StringTable.GetString(79914947 ^ 80072957),
                ResourceLookup.StringTable.GetString(~-449337611 ^ 449769040),
                ResourceLookup.StringTable.GetString(~-1769177906 ^ 1769288777),
                ResourceLookup.StringTable.GetString(-737743945 ^ -737741699),
                ResourceLookup.StringTable.GetString(448006915 ^ 447921299),
                ResourceLookup.StringTable.GetString(988353523 ^ 988783669), "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
                ResourceLookup.StringTable.GetString(-577797690 ^ -578209340), "",
                ResourceLookup.StringTable.GetString(-1474740402 >> 3 ^ -184180781),
                ResourceLookup.StringTable.GetString(1739911321 ^ 1739910685),
                ResourceLookup.StringTable.GetString(781496976 + -2110204653 ^ -1328703169), "", "", "", "", "", "",
                "", ResourceLookup.StringTable.GetString(-1055994074 + -1636194831 ^ 1603194215),
                ResourceLookup.StringTable.GetString(-1277654283 << 4 ^ 1032722392),
                ResourceLookup.StringTable.GetString(-1531564421 + -1129633569 ^ 1634201486),
                ResourceLookup.StringTable.GetString(392755313 ^ -2033701042 ^ -1851363809), "",
                ResourceLookup.StringTable.GetString(-932943933 ^ -933044591), "",
                ResourceLookup.StringTable.GetString(-(-806525703) ^ 806625935), "",
                ResourceLookup.StringTable.GetString(1342296841 ^ -2103093140 ^ -761122083), "", "",
                ResourceLookup.StringTable.GetString(-332887298 ^ -332516604)
            });

            /// <summary>
            /// 14 sections, each built from a distinct integer and two looked-up strings, filled
            /// during type initialization. The array is not ordered by that integer: element 0
            /// carries 3, element 1 carries 1, and element 3 carries 44. So the integer cannot be
            /// used as an index into the array.
            /// </summary>
            public static SMSSection[] SmsSections = unchecked(new[]
            {
                new SMSSection(3,
                    ResourceLookup.StringTable.GetString(1176701773 - -1108060307 ^ -2010641974),
                    ResourceLookup.StringTable.GetString(-332887298 ^ -332517210)),
                new SMSSection(1,
                    ResourceLookup.StringTable.GetString(-472903485 ^ -472773215),
                    ResourceLookup.StringTable.GetString(1773622565 >> 2 ^ 443248445)),
                new SMSSection(2,
                    ResourceLookup.StringTable.GetString(~-1853857403 ^ 1853719304),
                    ResourceLookup.StringTable.GetString(781496976 + -2110204653 ^ -1328857641)),
                new SMSSection(44,
                    ResourceLookup.StringTable.GetString(-1321616687 >> 6 ^ -20513999),
                    ResourceLookup.StringTable.GetString(-472903485 ^ -472470945)),
                new SMSSection(43,
                    ResourceLookup.StringTable.GetString(-(-1747518817) ^ 1747654879),
                    ResourceLookup.StringTable.GetString(304497087 - 1237365637 ^ -933022554)),
                new SMSSection(46,
                    ResourceLookup.StringTable.GetString(-472903485 ^ -472773283),
                    ResourceLookup.StringTable.GetString(387853889 ^ 387486773)),
                new SMSSection(45,
                    ResourceLookup.StringTable.GetString(-2026573012 ^ -2026443134),
                    ResourceLookup.StringTable.GetString(-1240468141 ^ -1240903897)),
                new SMSSection(37,
                    ResourceLookup.StringTable.GetString(-1055994074 + -1636194831 ^ 1602906539),
                    ResourceLookup.StringTable.GetString(-363050090 ^ -363138776)),
                new SMSSection(38,
                    ResourceLookup.StringTable.GetString(-1381922683 >> 4 ^ -86375932),
                    ResourceLookup.StringTable.GetString(-1138866300 ^ -1139212958)),
                new SMSSection(39,
                    ResourceLookup.StringTable.GetString(-(-654574378) ^ 654712348),
                    ResourceLookup.StringTable.GetString(-1324365007 ^ -1324781169)),
                new SMSSection(40,
                    ResourceLookup.StringTable.GetString(~-1631513540 ^ 1631093757),
                    ResourceLookup.StringTable.GetString(-1321616687 >> 6 ^ -20816811)),
                new SMSSection(47,
                    ResourceLookup.StringTable.GetString(387853889 ^ 387724107),
                    ResourceLookup.StringTable.GetString(769552409 ^ 769182375)),
                new SMSSection(41,
                    ResourceLookup.StringTable.GetString(-1474740402 >> 3 ^ -184468965),
                    ResourceLookup.StringTable.GetString(1879816073 ^ 1879903389)),
                new SMSSection(42,
                    ResourceLookup.StringTable.GetString(-540949621 ^ -1472692610 ^ 2012980223),
                    ResourceLookup.StringTable.GetString(1883675433 ^ 1883250809))
            });

            /// <summary>
            /// Five patterns filled during type initialization. Element 0 carries 12 and a trailing
            /// 1001, and elements 1 to 4 carry 0 to 3 with a trailing 1. So for every element
            /// except the first, the leading number is one less than its array position.
            /// </summary>
            public static Pattern[] PatternDefinitions = unchecked(new[]
            {
                new Pattern(12,
                    ResourceLookup.StringTable.GetString(-(-654574378) ^ 654766802),
                    ResourceLookup.StringTable.GetString(1355982011 ^ 1355977501),
                    ResourceLookup.StringTable.GetString(-1055994074 + -1636194831 ^ 1603194523), 1001),
                new Pattern(0, ResourceLookup.StringTable.GetString(857258308 ^ 857384440),
                        ResourceLookup.StringTable.GetString(448006915 ^ 447918231),
                        ResourceLookup.StringTable.GetString(387853889 ^ 387487211), 1),
                new Pattern(1, ResourceLookup.StringTable.GetString(44862522 << 1 ^ 89719544),
                        ResourceLookup.StringTable.GetString(773432701 ^ 773791439),
                        ResourceLookup.StringTable.GetString(-1694464859 + 737945925 ^ -956688832), 1),
                new Pattern(2,
                    ResourceLookup.StringTable.GetString(773432701 ^ 773568587),
                    ResourceLookup.StringTable.GetString(-816104538 ^ -815955858),
                    ResourceLookup.StringTable.GetString(-679720994 >> 2 ^ -170284451), 1),
                new Pattern(3,
                    ResourceLookup.StringTable.GetString(-2046101138 + -1502839636 ^ 745892624),
                    ResourceLookup.StringTable.GetString(-1220113096 ^ -1220528424),
                    ResourceLookup.StringTable.GetString(1176701773 - -1108060307 ^ -2010642358), 1)
            });
        }
}
