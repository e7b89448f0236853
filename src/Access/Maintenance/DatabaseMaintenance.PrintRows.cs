/*
 * Runs a fixed sequence of forty-one commands through DataHelper.ExecuteCommand, each built by
 * filling one looked-up format string with seven values. The format and every text value come from
 * StringLookup.Lookup, keyed by integers that arithmetic and bitwise expressions produce, so the
 * code shows only ordinals and flags, not the text itself. The calls run one after another in
 * ordinal order, and the only thing they share is the format string read once at the start.
 * Nothing is returned, and no call's result is inspected before the next one runs.
 */
using DataAccess;
using StringLookup = Strings.StringLookup;

namespace Access.Maintenance
{
    internal partial class DatabaseMaintenance : DataAccess.DataHelper
    {
        /// <summary>
        /// Takes no input and returns nothing; its whole effect lies in the commands handed to
        /// ExecuteCommand. Being private and static, it is callable only from inside
        /// DatabaseMaintenance, including its other partial parts, and it needs no instance.
        /// </summary>
        private static void PrintRows()
        {
            // The format is read once and reused by all forty-one calls, so its placeholders may
            // refer only to indexes 0 to 6; string.Format throws FormatException for any index
            // past the seven supplied arguments.
            string format = StringLookup.Lookup(1079238550 ^ 1079035232);
            // Every row uses the same layout: index 0 is the row's ordinal, 1 and 2 are looked-up
            // strings, 3 is a flag, 4 is another looked-up string, and 5 and 6 are fixed true
            // values. string.Format renders booleans as the words True or False, not as 1 or 0. In
            // a key such as 2136573552 >> 2 ^ 534084930, the shift is applied before the XOR
            // because shift binds tighter than ^.
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 1, StringLookup.Lookup(-1718308644 ^ -1718113268), StringLookup.Lookup(1030190469 ^ 1030180699), true, StringLookup.Lookup(2136573552 >> 2 ^ 534084930), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 2, StringLookup.Lookup(-2003487257 ^ -2003425005), StringLookup.Lookup(-1930339570 ^ -1930337452), true, StringLookup.Lookup(1995763990 ^ 1995753784), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 3, StringLookup.Lookup(1230958206 << 1 ^ -1832992264), StringLookup.Lookup(~-280075468 ^ 280134105), true, StringLookup.Lookup(-995025195 >> 2 ^ -248554861), true, true }));
            // unchecked(-(-725377512)) is simply 725377512; this negation cannot overflow, so
            // unchecked leaves the value unchanged.
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 4, StringLookup.Lookup(unchecked(-(-725377512)) ^ 725581012), StringLookup.Lookup(-1923038351 >> 4 ^ -120254231), true, StringLookup.Lookup(~-280075468 ^ 280134045), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 5, StringLookup.Lookup(2122859666 >> 4 ^ 132880699), StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049342311), true, StringLookup.Lookup(-993879807 >> 5 ^ -31038478), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 6, StringLookup.Lookup(-846930342 << 2 ^ 907044044), StringLookup.Lookup(-1685063782 ^ -1685263790), true, StringLookup.Lookup(-182606229 >> 5 ^ -5508907), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 7, StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488595949), StringLookup.Lookup(-710394759 >> 1 ^ -355198324), true, StringLookup.Lookup(-1749703843 << 6 ^ -311703190), true, true }));
            // Row 8 is one of only two rows, the other being 29, that pass false at index 3; every
            // other row passes true.
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 8, StringLookup.Lookup(-993879807 >> 5 ^ -31126800), StringLookup.Lookup(1906049854 ^ 1906050958), false, StringLookup.Lookup(159332225 ^ 159336937), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 9, StringLookup.Lookup(1973879806 ^ 1973689738), StringLookup.Lookup(435620426 ^ 435427160), true, StringLookup.Lookup(-1215782223 >> 6 ^ -19054676), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 10, StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485965792), StringLookup.Lookup(361801021 ^ 361799015), true, StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382521171), true, true }));
            // XOR is associative, so a three-way chain like this gives the same key however it is
            // grouped; it is read left to right.
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 11, StringLookup.Lookup(247497120 ^ 475656477 ^ 312110597), StringLookup.Lookup(159332225 ^ 159322075), true, StringLookup.Lookup(-640864240 ^ 845294541 ^ -340843533), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 12, StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741439446), StringLookup.Lookup(-677408946 ^ -677398764), true, StringLookup.Lookup(-2000289735 ^ -2000275433), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 13, StringLookup.Lookup(-640864240 ^ 845294541 ^ -341048115), StringLookup.Lookup(1988236148 ^ 1988242222), true, StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866787088), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 14, StringLookup.Lookup(-1798085353 ^ -1798276523), StringLookup.Lookup(876662852 ^ 876668958), true, StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918943718), true, true }));
            // Here the subtraction overflows: 1708236457 + 942128291 = 2650364748, which is above
            // int.MaxValue (2147483647). It wraps to 2650364748 - 4294967296 = -1644602548 before
            // the XOR. Without unchecked, the expression would be rejected as a constant overflow.
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 15, StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644542940), StringLookup.Lookup(1328762817 ^ 1328773019), true, StringLookup.Lookup(unchecked(-(852083578)) ^ -852097880), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 16, StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415281786), StringLookup.Lookup(1030190469 ^ 1029991001), true, StringLookup.Lookup(-640864240 ^ 845294541 ^ -341048275), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 17, StringLookup.Lookup(unchecked(-(-940260233)) ^ 940055439), StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488532143), true, StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644542294), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 18, StringLookup.Lookup(2135267997 ^ 2135341743), StringLookup.Lookup(unchecked(-(-940260233)) ^ 940261177), true, StringLookup.Lookup(247497120 ^ 475656477 ^ 312110427), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 19, StringLookup.Lookup(-1939163508 ^ -1939237166), StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241071301), true, StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336610749), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 20, StringLookup.Lookup(2135267997 ^ 2135341569), StringLookup.Lookup(385232044 ^ 385230876), true, StringLookup.Lookup(-450559235 >> 2 ^ -112566951), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 21, StringLookup.Lookup(-23804674 ^ -23600092), StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477447043), true, StringLookup.Lookup(-993879807 >> 5 ^ -31127250), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 22, StringLookup.Lookup(654629713 >> 3 ^ 82033252), StringLookup.Lookup(322992122 << 5 ^ 1745812464), true, StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092725576), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 23, StringLookup.Lookup(-1535538110 ^ -1535464072), StringLookup.Lookup(1381404704 ^ 1381405840), true, StringLookup.Lookup(756291079 >> 1 ^ 378083045), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 24, StringLookup.Lookup(1982050530 ^ 1981845900), StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091266140), true, StringLookup.Lookup(-1744126110 ^ -1744199036), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 25, StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336620025), StringLookup.Lookup(unchecked(-(-940260233)) ^ 940261177), true, StringLookup.Lookup(1993872155 << 4 ^ 1837247574), true, true }));
            // This second-slot key expression is identical to the one in row 20, so both rows
            // receive the same looked-up text there. Editing one copy changes only its own row.
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 26, StringLookup.Lookup(-578667607 ^ -578741695), StringLookup.Lookup(385232044 ^ 385230876), true, StringLookup.Lookup(1381404704 ^ 1381338566), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 27, StringLookup.Lookup(529422181 ^ 26754362 ^ 504711281), StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329595256), true, StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415282178), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 28, StringLookup.Lookup(247497120 ^ 475656477 ^ 312103639), StringLookup.Lookup(654629713 >> 3 ^ 81829850), true, StringLookup.Lookup(-1594088424 ^ -1593886210), true, true }));
            // The ordinal at index 0 is a literal, not a counter. If rows are inserted, removed or
            // reordered, every following ordinal must be renumbered by hand to keep the sequence 1
            // to 41 unbroken.
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 29, StringLookup.Lookup(87305422 ^ 365649417 ^ 284971097), StringLookup.Lookup(619731841 ^ 619936073), false, StringLookup.Lookup(unchecked(-(-940260233)) ^ 940054895), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 30, StringLookup.Lookup(812841301 ^ 812768175), StringLookup.Lookup(-1527830779 ^ -1527831627), true, StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090187636), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 31, StringLookup.Lookup(-1449884748 >> 2 ^ -362413117), StringLookup.Lookup(619731841 ^ 619732785), true, StringLookup.Lookup(-1506937551 ^ -1506875177), true, true }));
            // The fourth-slot key here repeats the expression used in rows 19 and 35, so those
            // three rows share that text. Rows 18, 25 and 33 likewise share their second-slot key.
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 32, StringLookup.Lookup(247497120 ^ 475656477 ^ 312103917), StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364854022), true, StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336610749), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 33, StringLookup.Lookup(-1772053787 ^ -1771849371), StringLookup.Lookup(unchecked(-(-940260233)) ^ 940261177), true, StringLookup.Lookup(654629713 >> 3 ^ 82019980), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 34, StringLookup.Lookup(-1939163508 ^ -1939237586), StringLookup.Lookup(395924449 ^ 395925329), true, StringLookup.Lookup(812841301 ^ 812770483), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 35, StringLookup.Lookup(-2099190044 ^ -2099002080), StringLookup.Lookup(-1535538110 ^ -1535538958), true, StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336610749), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 36, StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608707731), StringLookup.Lookup(-993879807 >> 5 ^ -31059848), true, StringLookup.Lookup(1642317394 << 4 ^ 507476166), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 37, StringLookup.Lookup(1982050530 ^ 1981846762), StringLookup.Lookup(1906049854 ^ 1906050958), true, StringLookup.Lookup(361801021 ^ 362002651), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 38, StringLookup.Lookup(689264228 ^ 689336908), StringLookup.Lookup(-1749703843 << 6 ^ -311897104), true, StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364794448), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 39, StringLookup.Lookup(-1772053787 ^ -1771848029), StringLookup.Lookup(2128312169 ^ 2128112567), true, StringLookup.Lookup(-182606229 >> 5 ^ -5756185), true, true }));
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 40, StringLookup.Lookup(1816610964 ^ 1816423444), StringLookup.Lookup(395924449 ^ 395999053), true, StringLookup.Lookup(1968023757 << 3 ^ -1435608178), true, true }));
            // Final row, ordinal 41. ~22690189 is the bitwise complement, -22690190, taken before
            // the XOR. No try/catch surrounds any call, so an exception from Lookup, Format or
            // ExecuteCommand ends the method, and the rows after it are not run.
            DataHelper.ExecuteCommand(string.Format(format, new object[] { 41, StringLookup.Lookup(~22690189 ^ -22617422), StringLookup.Lookup(unchecked(-(852083578)) ^ -852158422), true, StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049342233), true, true }));
        }
    }
}
