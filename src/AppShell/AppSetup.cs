/*
 * Keeps the shell's program-wide settings in static fields, fills them in one call, and builds the
 * settings pages of a tab control. InitializeSettings stores paths, texts, icon, theme colour and
 * database values, most of them fetched from StringLookup.Lookup by integer key. It then replaces
 * UserAccess.AccessForms with a fresh table of access entries and hands back the culture value it
 * just stored. MenuLabels, SmsSections and PatternDefinitions are built by the type's static
 * initializer when the class is first used, apart from that call. BuildSettingsTabs reads
 * DataHelper.UseLocalStorage to decide which pages it appends. Fields read before
 * InitializeSettings runs still hold their defaults: null for strings and objects, false for
 * flags, zero for numbers.
 */
using DataAccess;
using ValdaLor.Classes;
using ValdaLor.Classes.Constants;
using ValdaLor.Code;
using ValdaLor.SettingsUC;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using StringLookup = Strings.StringLookup;
namespace AppShell
{
    /// <summary>
    /// All state lives in public static fields shared across the process, so a value written here
    /// or by any other code is seen by every later reader.
    /// </summary>
    internal static class AppSetup
    {
        #region Main Set

        /// <summary>
        /// InitializeSettings sets this to the folder holding the running executable, and gives
        /// StartupDirectory the same value from the same expression. The two match right after that
        /// call unless other code changes one of them.
        /// </summary>
        public static string ExecutableDirectory;
        public static string StartupDirectory;
        public static string CompanyName;
        public static string ProductName;
        /// <summary>
        /// Assigning SupportPhone also changes what ProductCode returns, since the property reads
        /// this field directly.
        /// </summary>
        public static string SupportEmail;
        public static string SupportPhone;
        public static string WebsiteAddress;
        public static string AlternateAddress;
        public static string BackupFolder;
        public static string ReportFolder;
        /// <summary>
        /// InitializeSettings also returns this value, reading it back right after assigning it.
        /// </summary>
        public static string Culture;
        public static string DateFormat;
        public static bool IsFirstRun;
        public static string TrialMessage;
        public static bool IsDemoMode;
        public static string ServerAddress;
        public static string DatabaseServer;
        public static string DatabaseName;
        public static string DatabaseUser;
        public static string BackupPassword;
        public static string ReportPassword;
        public static string ExportFolder;
        public static string ImportFolder;
        public static string HelpUrl;
        /// <summary>
        /// A folder beside the program that the database backups of the other parts take with
        /// them; empty for none.
        /// </summary>
        public static string BackupExtraFolder = "";

        /// <summary>
        /// The product code: the value at the fourth place of the settings, which the renamed copy
        /// of this class (Setup.AppConfiguration) calls ProductCode and this one SupportPhone.
        /// </summary>
        public static string ProductCode
        {
            // The property has no field of its own, so it is null until InitializeSettings runs
            // and follows any later assignment to SupportPhone.
            get { return SupportPhone; }
        }

        /// <summary>
        /// Filled from the program's embedded resources during InitializeSettings; null until then.
        /// </summary>
        public static Bitmap AppIcon;
        /// <summary>
        /// InitializeSettings sets both CurrentSoftware and CurrentSoftwareGroup to their
        /// Accounting members, and this class assigns no other value to either.
        /// </summary>
        public static Softwares CurrentSoftware;
        public static SoftwareGroups CurrentSoftwareGroup;
        /// <summary>
        /// Float set to 20 by InitializeSettings; zero before that call.
        /// </summary>
        public static float IconSpacing;
        public static Color ThemeColor;

        /// <summary>
        /// Assigns each field of the Main Set region except BackupExtraFolder in a fixed sequence,
        /// then replaces UserAccess.AccessForms and returns Culture. Calling it again overwrites
        /// all of those fields, including values changed since the last call, and allocates a new
        /// AccessForms array rather than editing the old one. The three flags declared with
        /// SkipLicenseCheck and the three static arrays are not touched here, so they keep whatever
        /// values they hold.
        /// </summary>
        public static string InitializeSettings()
        {
            // GetDirectoryName drops the file name from the full executable path, so a path such
            // as C:\Programs\App.exe becomes C:\Programs.
            ExecutableDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            // Same expression as the line above, so both directory fields start out equal.
            StartupDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            // Fixed choice: no input or stored setting decides these two values.
            CurrentSoftwareGroup = SoftwareGroups.Accounting;
            CurrentSoftware = Softwares.Accounting;
            // Each text is resolved at run time through StringLookup.Lookup with an integer key.
            // Every key is a constant expression built from shifts, XOR, negation, complement,
            // addition and subtraction. Inside unchecked, constant arithmetic that overflows int
            // wraps around instead of being rejected, which is why some of these expressions are
            // wrapped that way.
            CompanyName = StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694362801);
            ProductName = StringLookup.Lookup(-993879807 >> 5 ^ -31405416);
            SupportEmail = StringLookup.Lookup(322992122 << 5 ^ 1745363246);
            SupportPhone = StringLookup.Lookup(-1527830779 ^ -1527815065);
            WebsiteAddress = StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488971915);
            AlternateAddress = "";
            BackupFolder = StringLookup.Lookup(2046756000 >> 6 ^ 31976998);
            ReportFolder = StringLookup.Lookup(2136573552 >> 2 ^ 534150600);
            Culture = StringLookup.Lookup(2129416022 ^ 2129301990);
            DateFormat = StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866600442);
            // Unconditional: every call marks this as a first run again, whatever happened before.
            IsFirstRun = true;
            TrialMessage = StringLookup.Lookup(1816610964 ^ 1816237646);
            ExportFolder = StringLookup.Lookup(-187324359 << 1 ^ -374501760);
            ImportFolder = StringLookup.Lookup(1988236148 ^ 1988414584);
            HelpUrl = StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644198806);
            // The bitmap comes from the program's generated resources class.
            AppIcon = EasyAccounting.Properties.Resources.EasyAccounting_64;
            IconSpacing = 20;
            ThemeColor = SoftwareColors.Blue;
            // Reset to false on every call, overriding any earlier assignment.
            IsDemoMode = false;
            ServerAddress = StringLookup.Lookup(1557644860 >> 4 ^ 97231709);
            DatabaseServer = StringLookup.Lookup(~-280075468 ^ 280445847);
            DatabaseName = StringLookup.Lookup(~-280075468 ^ 280445885);
            DatabaseUser = StringLookup.Lookup(-450559235 >> 2 ^ -112222427);
            // BackupPassword and ReportPassword are reset on every call, discarding anything
            // assigned to them since the previous call.
            BackupPassword = "";
            ReportPassword = "";
            
            // roleac (15) and StandardUser (1) are the only two values passed as the last
            // AccessForm argument. idx numbers the entries and starts at 1.
            int roleac = 15, StandardUser = 1, idx = 1;
            
            // Each entry passes idx++, which hands over the current value and then increments, so
            // the first entry receives 1, the second 2, and the last of the 89 entries 89.
            // Inserting or removing an entry renumbers every entry after it. The first 19 entries
            // and a few later ones take roleac; the rest take StandardUser. Three entries pass an
            // empty string instead of a lookup as their first text. The finished array replaces
            // UserAccess.AccessForms as a whole.
            UserAccess.AccessForms = new AccessForm[] {
                new AccessForm(idx++, StringLookup.Lookup(756291079 >> 1 ^ 378032943), StringLookup.Lookup(1973879806 ^ 1973771218), StringLookup.Lookup(-2003487257 ^ -2003424969), roleac),
                new AccessForm(idx++, StringLookup.Lookup(1381404704 ^ 1381288044), StringLookup.Lookup(559193677 ^ 559334913), StringLookup.Lookup(-578667607 ^ -578493435), roleac),
                new AccessForm(idx++, StringLookup.Lookup(-1744126110 ^ -1744247020), StringLookup.Lookup(-1444579062 << 3 ^ 1328123942), StringLookup.Lookup(1973879806 ^ 1973541946), roleac),
                new AccessForm(idx++, StringLookup.Lookup(1764068568 ^ 1764217930), StringLookup.Lookup(1973879806 ^ 1973771116), StringLookup.Lookup(361801021 ^ 362183403), roleac),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049392209), StringLookup.Lookup(-1912051834 ^ -1911931096), StringLookup.Lookup(-993879807 >> 5 ^ -31405266), roleac),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(1107378954 - -941892597 ^ 2049392173), StringLookup.Lookup(-(1608633717) ^ -1608750503), StringLookup.Lookup(-1718308644 ^ -1718464294), roleac)),
                new AccessForm(idx++, StringLookup.Lookup(-1338806415 ^ -1338951797), StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919066418), StringLookup.Lookup(-233643148 ^ -233569456), roleac),
                new AccessForm(idx++, StringLookup.Lookup(2100587739 ^ 2100704707), StringLookup.Lookup(-1155856046 >> 2 ^ -289105076), StringLookup.Lookup(-993879807 >> 5 ^ -31394682), roleac),
                new AccessForm(idx++, StringLookup.Lookup(322992122 << 5 ^ 1745659506), StringLookup.Lookup(203870157 ^ 700887497 ^ 635578166), StringLookup.Lookup(876662852 ^ 877015086), roleac),
                new AccessForm(idx++, StringLookup.Lookup(-1699505938 ^ -1699383188), StringLookup.Lookup(1973879806 ^ 1973543804), StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608986079), roleac),
                new AccessForm(idx++, StringLookup.Lookup(322992122 << 5 ^ 1745659416), StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240920877), StringLookup.Lookup(500780590 ^ 943413214 ^ 635763006), roleac),
                new AccessForm(idx++, StringLookup.Lookup(617303486 ^ 617157832), StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511524587), StringLookup.Lookup(1906049854 ^ 1905976286), roleac),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105747132), StringLookup.Lookup(1471644372 ^ -420187603 ^ -1321096855), StringLookup.Lookup(-1823654912 ^ -1823596300), roleac),
                new AccessForm(idx++, StringLookup.Lookup(87305422 ^ 365649417 ^ 285027189), StringLookup.Lookup(812841301 ^ 812687591), StringLookup.Lookup(1328762817 ^ 1328566981), roleac),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(1048863300 + 1327145968 ^ -1919066144), StringLookup.Lookup(-1449884748 >> 2 ^ -362317511), StringLookup.Lookup(181297543 + 1296148396 ^ 1477654193), roleac)),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608750235), StringLookup.Lookup(-1449884748 >> 2 ^ -362317565), StringLookup.Lookup(-627983815 >> 2 ^ -157118858), roleac),
                new AccessForm(idx++, StringLookup.Lookup(~-1751100720 ^ 1750988607), StringLookup.Lookup(1993872155 << 4 ^ 1837329312), StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055591427), roleac),
                new AccessForm(idx++, StringLookup.Lookup(203870157 ^ 700887497 ^ 635577384), StringLookup.Lookup(617303486 ^ 617158546), StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488587213), roleac),
                new AccessForm(idx++, StringLookup.Lookup(654629713 >> 3 ^ 81969446), StringLookup.Lookup(395924449 ^ 396036525), StringLookup.Lookup(2129416022 ^ 2129596242), roleac),
                new AccessForm(idx++, StringLookup.Lookup(-1749703843 << 6 ^ -311784152), StringLookup.Lookup(unchecked(-(523379465)) ^ -523270497), StringLookup.Lookup(-777998655 ^ -777629707), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477596089), StringLookup.Lookup(-1912051834 ^ -1911931636), StringLookup.Lookup(-187324359 << 1 ^ -374492868), StandardUser),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(529422181 ^ 26754362 ^ 504639729), StringLookup.Lookup(595471062 + 510384726 ^ 1105747842), StringLookup.Lookup(-1003803703 + -1235743922 ^ 2055591527), roleac)),
                new AccessForm(idx++, StringLookup.Lookup(-995025195 >> 2 ^ -248636035), StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055302623), StringLookup.Lookup(812841301 ^ 812914899), roleac),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(181297543 + 1296148396 ^ 1477596121), StringLookup.Lookup(~-1751100720 ^ 1750988741), StringLookup.Lookup(-(-940260233) ^ 940431893), roleac)),
                new AccessForm(idx++, StringLookup.Lookup(-627983815 >> 2 ^ -156879480), StringLookup.Lookup(-1444579062 << 3 ^ 1328124758), StringLookup.Lookup(-1338806415 ^ -1338667327), roleac),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(-611853266 ^ -612006136), StringLookup.Lookup(595471062 + 510384726 ^ 1105747466), StringLookup.Lookup(-(-1501862988) ^ 1501724046), roleac)),
                new AccessForm(idx++, StringLookup.Lookup(1906049854 ^ 1906202742), StringLookup.Lookup(1993872155 << 4 ^ 1837329144), StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092900730), roleac),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049392027), StringLookup.Lookup(-1594088424 ^ -1593933956), StringLookup.Lookup(159332225 ^ 159219521), roleac),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511523865), StringLookup.Lookup(-(-940260233) ^ 940138509), StringLookup.Lookup(-379150090 + -348156870 ^ -727423596), roleac)),
                new AccessForm(idx++, StringLookup.Lookup(2046756000 >> 6 ^ 31827898), StringLookup.Lookup(2135267997 ^ 2135408949), StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608985755), roleac),
                new AccessForm(idx++, StringLookup.Lookup(~22690189 ^ -22569538), StringLookup.Lookup(87305422 ^ 365649417 ^ 285026571), StringLookup.Lookup(-1338806415 ^ -1338667649), roleac),
                new AccessForm(idx++, StringLookup.Lookup(-1718308644 ^ -1718162642), StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511523951), StringLookup.Lookup(-677408946 ^ -677525946), roleac),
                new AccessForm(idx++, StringLookup.Lookup(-464532813 << 5 ^ -1980036490), StringLookup.Lookup(1906049854 ^ 1906204456), StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511520429), roleac),
                new AccessForm(idx++, StringLookup.Lookup(435620426 ^ 435508850), StringLookup.Lookup(-298533081 ^ -298392801), StringLookup.Lookup(-712509263 >> 1 ^ -356180362), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1973879806 ^ 1973928504), StringLookup.Lookup(1328762817 ^ 1328778759), StringLookup.Lookup(247497120 ^ 475656477 ^ 312062295), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866894694), StringLookup.Lookup(559193677 ^ 559333909), StringLookup.Lookup(-712509263 >> 1 ^ -356458140), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-995025195 >> 2 ^ -248636471), StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511523809), StringLookup.Lookup(-1444579062 << 3 ^ 1328076510), StandardUser),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(159332225 ^ 159214371), StringLookup.Lookup(-(1382523261) ^ -1382415839), StringLookup.Lookup(-(-940260233) ^ 940057905), StandardUser)),
                new AccessForm(idx++, StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224339219), StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187908289), StringLookup.Lookup(-1930339570 ^ -1930279558), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-1629534323 ^ -1629676701), StringLookup.Lookup(-1798085353 ^ -1798227463), StringLookup.Lookup(-1215782223 >> 6 ^ -19070956), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303109615), StringLookup.Lookup(1663411617 ^ 1663563951), StringLookup.Lookup(-1923038351 >> 4 ^ -120525303), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1046447736 ^ 1046338378), StringLookup.Lookup(159332225 ^ 159214259), StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571784449), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-1535538110 ^ -1535389408), StringLookup.Lookup(~-1750034660 ^ 1749890433), StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866976892), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-2003487257 ^ -2003343243), StringLookup.Lookup(247497120 ^ 475656477 ^ 312159535), StringLookup.Lookup(-187324359 << 1 ^ -374492656), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1030190469 ^ 1030039601), StringLookup.Lookup(2135267997 ^ 2135410473), StringLookup.Lookup(2122859666 >> 4 ^ 132882447), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(654629713 >> 3 ^ 81970818), StringLookup.Lookup(-2126235505 ^ -2126092953), StringLookup.Lookup(-1685063782 ^ -1685515006), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(2100587739 ^ 2100703957), StringLookup.Lookup(1559098692 ^ 1559210826), StringLookup.Lookup(1629920559 ^ 1629519765), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(~-1751100720 ^ 1750987521), StringLookup.Lookup(-1685063782 ^ -1685214796), StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939254500), StandardUser),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(-(-940260233) ^ 940139973), StringLookup.Lookup(-1239870362 - 1313453362 ^ 1741488504), StringLookup.Lookup(-1048495741 ^ -1048438351), StandardUser)),
                new AccessForm(idx++, StringLookup.Lookup(-187324359 << 1 ^ -374796770), StringLookup.Lookup(unchecked(-(523379465)) ^ -523271525), StringLookup.Lookup(419326159 ^ 419252369), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1557644860 >> 4 ^ 97460979), StringLookup.Lookup(unchecked(-(523379465)) ^ -523271577), StringLookup.Lookup(~-1750034660 ^ 1749829759), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1471644372 ^ -420187603 ^ -1321095607), StringLookup.Lookup(1982050530 ^ 1981935186), StringLookup.Lookup(-1338806415 ^ -1338667613), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-712509263 >> 1 ^ -356408690), StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336560781), StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919146572), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-1444579062 << 3 ^ 1328125604), StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939170834), StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1693978915), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1993872155 << 4 ^ 1837330090), StringLookup.Lookup(1642317394 << 4 ^ 507394618), StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105797412), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-627983815 >> 2 ^ -156880460), StringLookup.Lookup(2135267997 ^ 2135410087), StringLookup.Lookup(~-1751100720 ^ 1750894855), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(619731841 ^ 619840735), StringLookup.Lookup(876662852 ^ 876777242), StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415266340), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(~-280075468 ^ 280216399), StringLookup.Lookup(1973879806 ^ 1973771386), StringLookup.Lookup(419326159 ^ 419253033), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-1338806415 ^ -1338667637), StringLookup.Lookup(-1892573510 << 3 ^ 2039093034), StringLookup.Lookup(-846930342 << 2 ^ 907385462), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1394794025 ^ 1394883947), StringLookup.Lookup(-1923038351 >> 4 ^ -120524939), StringLookup.Lookup(-2099190044 ^ -2098854514), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329736804), StringLookup.Lookup(-710394759 >> 1 ^ -355057256), StringLookup.Lookup(-1685063782 ^ -1685269734), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-1048495741 ^ -1048353201), StringLookup.Lookup(-464532813 << 5 ^ -1980036692), StringLookup.Lookup(-2000289735 ^ -2000345863), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1993872155 << 4 ^ 1837329990), StringLookup.Lookup(1079238550 ^ 1079083104), StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382318983), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-1718308644 ^ -1718169406), StringLookup.Lookup(1328762817 ^ 1328623583), StringLookup.Lookup(1993872155 << 4 ^ 1837241056), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(619731841 ^ 619854789), StringLookup.Lookup(601326409 ^ 601219853), StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329653994), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1973879806 ^ 1973773200), StringLookup.Lookup(361801021 ^ 361940307), StringLookup.Lookup(-1685063782 ^ -1685268844), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(322992122 << 5 ^ 1745657816), StringLookup.Lookup(419326159 ^ 419170391), StringLookup.Lookup(-2000289735 ^ -2000624725), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-632566290 ^ -632705752), StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485900712), StringLookup.Lookup(500780590 ^ 943413214 ^ 635763248), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-1629534323 ^ -1629673629), StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092671056), StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608986247), StandardUser),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(-1338806415 ^ -1338962347), StringLookup.Lookup(-(523379465) ^ -523256365), StringLookup.Lookup(-(1382523261) ^ -1382106471), StandardUser)),
                new AccessForm(idx++, StringLookup.Lookup(-627983815 >> 2 ^ -156889152), StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694061519), StringLookup.Lookup(2136573552 >> 2 ^ 533759396), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(~-1751100720 ^ 1750977621), StringLookup.Lookup(-712509263 >> 1 ^ -356410078), StringLookup.Lookup(1906049854 ^ 1905977190), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-710394759 >> 1 ^ -355272004), StringLookup.Lookup(-1506937551 ^ -1507126863), StringLookup.Lookup(2100587739 ^ 2100463723), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1559098692 ^ 1559205098), StringLookup.Lookup(159332225 ^ 159209007), StringLookup.Lookup(-640864240 ^ 845294541 ^ -341180623), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(1497746464 ^ 1497869808), StringLookup.Lookup(1370345698 >> 4 ^ 85507294), StringLookup.Lookup(~290223424 ^ -290099291), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(297802909 ^ 297958761), StringLookup.Lookup(-1444579062 << 3 ^ 1328130468), StringLookup.Lookup(361801021 ^ 362168439), roleac),
                new AccessForm(idx++, StringLookup.Lookup(2135267997 ^ 2135423117), StringLookup.Lookup(-846930342 << 2 ^ 907090808), StringLookup.Lookup(-1527830779 ^ -1528184223), roleac),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(-677408946 ^ -677515910), StringLookup.Lookup(-(-1488533023) ^ 1488671787), StringLookup.Lookup(-(523379465) ^ -523552373), StandardUser)),
                new AccessForm(idx++, StringLookup.Lookup(529422181 ^ 26754362 ^ 504629263), StringLookup.Lookup(unchecked(-(-940260233)) ^ 940136921), StringLookup.Lookup(-1338806415 ^ -1338668313), roleac),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608756999), StringLookup.Lookup(1663411617 ^ 1663551443), StringLookup.Lookup(1995763990 ^ 1995576484), StandardUser),
                new AccessForm(idx++, "", StringLookup.Lookup(-1338806415 ^ -1338962457), StringLookup.Lookup(756291079 >> 1 ^ 378334927), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(-(523379465)) ^ -523256231), StringLookup.Lookup(1642317394 << 4 ^ 507381646), StringLookup.Lookup(617303486 ^ 617457754), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-2126235505 ^ -2126185509), StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608584737), StringLookup.Lookup(-1685063782 ^ -1685113624), StandardUser),
                new AccessForm(idx++, "", StringLookup.Lookup(1988236148 ^ 1988129172), StringLookup.Lookup(-993879807 >> 5 ^ -31395106), StandardUser),
                new AccessForm(idx++, "", StringLookup.Lookup(-578667607 ^ -578791097), StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918915994), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105749974), StringLookup.Lookup(1663411617 ^ 1663551323), StringLookup.Lookup(-298533081 ^ -298690197), StandardUser),
                new AccessForm(idx++, StringLookup.Lookup(-1823654912 ^ -1823514862), StringLookup.Lookup(2122859666 >> 4 ^ 132835163), StringLookup.Lookup(~290223424 ^ -290100009), StandardUser),
                unchecked(new AccessForm(idx++, StringLookup.Lookup(-(1382523261) ^ -1382400593), StringLookup.Lookup(-640864240 ^ 845294541 ^ -340952847), StringLookup.Lookup(-(-1501862988) ^ 1501723334), StandardUser)),
                new AccessForm(idx++, StringLookup.Lookup(-2126235505 ^ -2126095421), StringLookup.Lookup(361801021 ^ 361940593), StringLookup.Lookup(-1718308644 ^ -1718462874), StandardUser)
            };

            // Gives the caller the lookup result just stored in Culture without a separate field
            // read.
            return Culture;
        }

        #region Program
        /// <summary>
        /// All three flags start false at declaration, and InitializeSettings never assigns them,
        /// so they change only if other code sets them.
        /// </summary>
        public static bool  SkipLicenseCheck = false, ShowSplash = false, SkipUpdateCheck = false;
        /// <summary>
        /// Built by the static initializer, not by InitializeSettings. The empty strings take up
        /// slots, so each non-empty label sits at a fixed index. Adding or removing any entry,
        /// empty or not, moves every later label to a new index. Labels come from
        /// StringLookup.Lookup by key, like the settings texts.
        /// </summary>
        public static string[] MenuLabels = unchecked(new string[] {"", "", "", "", StringLookup.Lookup(1982050530 ^ 1982036484), StringLookup.Lookup(-233643148 ^ -233569076), StringLookup.Lookup(-450559235 >> 2 ^ -112220307), "", "", StringLookup.Lookup(1497746464 ^ 1497756794), "",
            StringLookup.Lookup(~-1751100720 ^ 1750682309), StringLookup.Lookup(-1449884748 >> 2 ^ -362559253), StringLookup.Lookup(-1798085353 ^ -1797944011), StringLookup.Lookup(-993879807 >> 5 ^ -31392514), StringLookup.Lookup(-298533081 ^ -298547351), StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336867345),
            StringLookup.Lookup(-1506937551 ^ -1507123887), StringLookup.Lookup(812841301 ^ 812912941), StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224104785), StringLookup.Lookup(617303486 ^ 617456906), StringLookup.Lookup(419326159 ^ 418938915), StringLookup.Lookup(419326159 ^ 419254155),
            "", "", "", "", "",
            StringLookup.Lookup(529422181 ^ 26754362 ^ 504398701), StringLookup.Lookup(395924449 ^ 396343983), StringLookup.Lookup(159332225 ^ 158981869), StringLookup.Lookup(-1035863727 ^ -1035878221), StringLookup.Lookup(247497120 ^ 475656477 ^ 312449337), StringLookup.Lookup(-948273496 - 239522993 ^ -1187692467),
            "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
            StringLookup.Lookup(595471062 + 510384726 ^ 1106046170), "", StringLookup.Lookup(-846930342 << 2 ^ 907383622), StringLookup.Lookup(-1912051834 ^ -1912053990), StringLookup.Lookup(-640864240 ^ 845294541 ^ -340843671),
            "", "", "", "", "", "", "",
            StringLookup.Lookup(812841301 ^ 812913457), StringLookup.Lookup(-(-1488533023) ^ 1488968803), StringLookup.Lookup(-611853266 ^ -612288794), StringLookup.Lookup(-712509263 >> 1 ^ -356182196), "", StringLookup.Lookup(-187324359 << 1 ^ -374490316), "",
            StringLookup.Lookup(2122859666 >> 4 ^ 133066549), "", StringLookup.Lookup(~290223424 ^ -290103021), "", "", StringLookup.Lookup(-677408946 ^ -677813088)});
        /// <summary>
        /// Each SMSSection pairs a numeric id with a Persian label and a literal text value. The
        /// ids are neither sorted nor contiguous, so an entry's id does not equal its position in
        /// the array. The values are stored exactly as written, including inner and trailing
        /// spaces.
        /// </summary>
        public static SMSSection[] SmsSections = unchecked(new SMSSection[] { new SMSSection(3, "شماره حسابداری حواله مالیاتی", @"    0210000000"), new SMSSection(1, "اشماره حسابداری سند", @"500068")
            , new SMSSection(2, "شماره حسابداری فاکتور", "2     0000000"), new SMSSection(44, "تنظيمات فاکتور اتوماسيون مالياتي  ##", @"120000000002"), new SMSSection(43, "شماره اشتراک", @"246569V"), new SMSSection(46, "تنظيمات قفل گذاري  سيستم   ##", @"120000100000 "),
            new SMSSection(45, "تنظيمات قفل گذاري  رسيد و هزينه  ##", @"110000000000"), new SMSSection(37, "شماره حسابداری فاکتور دفتر 37", @"200000000000"),new SMSSection(38, "شماره حسابداری فاکتور دفتر 38", @"210000010071"),new SMSSection(39, "تنظيمات اتوماسيون مالياتي  ##", @"100000262730"),new SMSSection(40, "تنظيمات خاص 2    ##", @"10000001000000"),new SMSSection(47, "تنظیمات سامانه تولید     ##", @"00000028020000"),new SMSSection(41, "تنظيمات خاص    ##", @"100000100000"),new SMSSection(42, "تنظيمات انبار گردانی    ##", @"05100000001"),
            new SMSSection(0, "دریافت", "«کسردار» «موجودی» «تاریخ سند»"), new SMSSection(4, "درآمد", "«کسردار» «موجودی» «تاریخ سند»"), new SMSSection(5, "بستانکار", "«موجودی» «تاریخ سند»"), new SMSSection(6, "بدهکار", "«موجودی» «تاریخ سند»")});
        /// <summary>
        /// Each Pattern takes an id, a Persian label, two strings of digits and spaces, and a final
        /// number. The first entry uses id 12 with final value 1001, and the other four use ids 0
        /// to 3 with final value 1, so here too the id is not the array position.
        /// </summary>
        public static Pattern[] PatternDefinitions = unchecked(new Pattern[] { new Pattern(12, "قيمت تمام شده", "1 1", "1 1 1 1 1 1", 1001)
            , new Pattern(0, " (دفتر اطلاعات کالاها و خدمات خواربار", @"00100010000", "1110 0 1", 1), new Pattern(1, "دفتر اطلاعات کالاها و خدمات میوه و   تره بار", "2110 00000", "0 0 1 0 0 1", 1)
            , new Pattern(2, "دفتر اطلاعات کالاها و خدمات  لبنیات", @"2201 0 0", "2000    0    2", 1)
            , new Pattern(3, "دفتر اطلاعات کالاها و خدمات  گوشت قرمز", "1000     00", "0000 00000 1", 1)});
        #endregion

        /// <summary>
        /// Appends settings pages after any pages the control already has; it never clears them.
        /// Order is pattern and factor pages when UseLocalStorage is false, the network page
        /// always, then two more pages under the same condition. With UseLocalStorage true only the
        /// network page is added. Each call creates new pages and controls, so calling it twice on
        /// one control adds a second set of pages.
        /// </summary>
        public static void BuildSettingsTabs(TabControl tabControl)
        {
            // UseLocalStorage is read here and again further down. As long as it does not change
            // between the reads, the four conditional pages are added together or not at all.
            if (!DataHelper.UseLocalStorage)
            {
                // Every page follows the same steps: create the page and its settings control, set
                // name, size, TabIndex and text, dock the control to fill, call Init, put the
                // control on the page, then put the page on the tab control.
                TabPage tabPage13 = new TabPage();
                PatternSettings patternSettings = new PatternSettings();
                // This page name comes from a lookup, while other pages use literal names such as
                // tpFactor. Code that finds a page by Name has to use the same resolved value.
                tabPage13.Name = StringLookup.Lookup(1030190469 ^ 1029804909);
                // All pages get the same fixed 925 by 478 size. The tab control sizes its pages to
                // its own display area, so this is only a starting size.
                tabPage13.Size = new Size(925, 478);
                // TabIndex values 8 to 12 are fixed per page and are not adjusted when the
                // conditional pages are skipped. The pages' order in the control comes from the
                // order of the Controls.Add calls, not from TabIndex.
                tabPage13.TabIndex = 8;
                tabPage13.Text = "الگوها";
                tabPage13.UseVisualStyleBackColor = true;
                // Fill docking makes the settings control cover the page's whole client area and
                // resize with it.
                patternSettings.Dock = DockStyle.Fill;
                // Init runs before the control is put on the page and before the page is added to
                // the tab control, so at that point the control has no parent.
                patternSettings.Init();
                tabPage13.Controls.Add(patternSettings);
                tabControl.Controls.Add(tabPage13);
                // The factor page goes in directly after the pattern page, under the same
                // condition.
                TabPage tabPage14 = new TabPage();
                FactorSettings factorSettings1 = new FactorSettings();
                tabPage14.Name = "tpFactor";
                tabPage14.Size = new Size(925, 478);
                tabPage14.TabIndex = 9;
                tabPage14.Text = "فاکتور";
                tabPage14.UseVisualStyleBackColor = true;
                factorSettings1.Dock = DockStyle.Fill;
                factorSettings1.Init();
                tabPage14.Controls.Add(factorSettings1);
                tabControl.Controls.Add(tabPage14);
            }
            
            // Added in both storage modes; with UseLocalStorage false it lands after the factor
            // page, otherwise it is the only page this method adds.
            TabPage tabPage15 = new TabPage();
            NetworkSettings networkSettings = new NetworkSettings();
            tabPage15.Name = "tpNetwork";
            tabPage15.Size = new Size(925, 478);
            tabPage15.TabIndex = 10;
            tabPage15.Text = "شبکه";
            tabPage15.UseVisualStyleBackColor = true;
            networkSettings.Dock = DockStyle.Fill;
            networkSettings.Init();
            tabPage15.Controls.Add(networkSettings);
            tabControl.Controls.Add(tabPage15);

            // Pages added in this block come after the network page.
            if (!DataHelper.UseLocalStorage)
            {
                TabPage tabPage12 = new TabPage();
                MovadianSettings movadianSettings = new MovadianSettings();
                // Like the pattern page, this page name is a lookup result rather than a literal.
                tabPage12.Name = StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919295152);
                tabPage12.Size = new Size(925, 478);
                tabPage12.TabIndex = 11;
                tabPage12.Text = "مودیان";
                tabPage12.UseVisualStyleBackColor = true;
                movadianSettings.Dock = DockStyle.Fill;
                movadianSettings.Init();
                tabPage12.Controls.Add(movadianSettings);
                tabControl.Controls.Add(tabPage12);

                // Last page appended when UseLocalStorage is false, with TabIndex 12.
                TabPage tabPage16 = new TabPage();
                PriceBarcodeSettings priceBarcodeSettings = new PriceBarcodeSettings();
                tabPage16.Name = "tpPriceBarcode";
                tabPage16.Size = new Size(925, 478);
                tabPage16.TabIndex = 12;
                tabPage16.Text = "بارکود قیمت";
                tabPage16.UseVisualStyleBackColor = true;
                priceBarcodeSettings.Dock = DockStyle.Fill;
                priceBarcodeSettings.Init();
                tabPage16.Controls.Add(priceBarcodeSettings);
                tabControl.Controls.Add(tabPage16);
            }
        }
        #endregion
    }
}
