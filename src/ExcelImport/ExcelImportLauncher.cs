/*
 * Shows one of two Excel import wizards and writes the rows the user accepts into the database
 * through OleDb. Each Show method builds an ExcelData from a two-row string table, a save method
 * and an ordered list of ExcelField definitions, then opens ExcelImportWizardForm modally. Each
 * save method walks the row list and resolves or creates a group from column 0. It then looks up
 * an existing record, inserts with locally numbered ids or updates when asked, and stamps each
 * row's AddResult. The Map and ToIntText helpers turn cell text into stored values, and the same
 * helpers are attached to field definitions and applied again while building the save parameters.
 * Field position, Values index and OleDb parameter order must stay aligned across the two halves
 * of each kind.
 */
namespace ExcelImport
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing carries over between wizard runs. The
    /// counters that number new groups and records are locals that each save call reloads from the
    /// database. Kind1 and Kind2 share the same shape: a Show method that defines the columns,
    /// paired with a Save method that reads the same columns back by position. Changing one side of
    /// a pair without the other shifts every Values index after the change.
    /// </summary>
    internal class ExcelImportLauncher
    {
        /// <summary>
        /// Defines the first import layout (29 fields, Values indexes 0 to 28) and runs the wizard
        /// with SaveKind1Rows as the method handed to ExcelData. It returns nothing and keeps no
        /// reference to the data or the form, so any outcome is visible only through what the save
        /// method wrote and the AddResult it set on each row.
        /// </summary>
        public static void ShowImportWizardKind1()
        {
            // Two rows of 29 text cells, one column per field added below, in the same order as
            // the Fields.Add calls. Each text comes from Strings.StringLookup.Lookup with an
            // integer built from constant arithmetic. The unchecked block lets those constant
            // expressions wrap around instead of being rejected as a compile-time overflow. The
            // lookups themselves still run every time this method is called. The second argument,
            // SaveKind1Rows, matches the (row list, bool) returning bool shape the constructor
            // takes.
            ValdaLor.Forms.ExcelData excelData = new ValdaLor.Forms.ExcelData(unchecked(new string[,]
            {
                {
                    Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311702824),
                    Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511474499),
                    Strings.StringLookup.Lookup(-1034493920 - -704897560 ^ -329599742),
                    Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090187716),
                    Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 284972213),
                    Strings.StringLookup.Lookup(-1003803703 + -1235743922 ^ 2055233779),
                    Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31112390),
                    Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866987552),
                    Strings.StringLookup.Lookup(181297543 + 1296148396 ^ 1477652349),
                    Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312104677),
                    Strings.StringLookup.Lookup(-2003487257 ^ -2003484405),
                    Strings.StringLookup.Lookup(-1003803703 + -1235743922 ^ 2055422377),
                    Strings.StringLookup.Lookup(~-1750034660 ^ 1750029559),
                    Strings.StringLookup.Lookup(2129416022 ^ 2129425252),
                    Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31116724),
                    Strings.StringLookup.Lookup(689264228 ^ 689336568),
                    Strings.StringLookup.Lookup(-233643148 ^ -233640226),
                    Strings.StringLookup.Lookup(1394794025 ^ 1394735261),
                    Strings.StringLookup.Lookup(-1211302887 ^ -1211316241),
                    Strings.StringLookup.Lookup(-388736297 - -1480001557 ^ 1091061160),
                    Strings.StringLookup.Lookup(-1035863727 ^ -1035804873),
                    Strings.StringLookup.Lookup(-2000289735 ^ -2000345405),
                    Strings.StringLookup.Lookup(-578667607 ^ -578722901),
                    Strings.StringLookup.Lookup(-777998655 ^ -777783573),
                    Strings.StringLookup.Lookup(-1744126110 ^ -1744181454),
                    Strings.StringLookup.Lookup(1973879806 ^ 1973691606),
                    Strings.StringLookup.Lookup(2128312169 ^ 2128105555),
                    Strings.StringLookup.Lookup(601326409 ^ 601138549),
                    Strings.StringLookup.Lookup(2135267997 ^ 2135343853)
                },
                {
                    Strings.StringLookup.Lookup(159332225 ^ 159149827),
                    Strings.StringLookup.Lookup(1381404704 ^ 1381410236),
                    Strings.StringLookup.Lookup(-233643148 ^ -233718814),
                    Strings.StringLookup.Lookup(-1715201060 - 885582171 ^ 1694001699),
                    Strings.StringLookup.Lookup(689264228 ^ 689311444),
                    Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240989009),
                    Strings.StringLookup.Lookup(-1506937551 ^ -1506890357),
                    Strings.StringLookup.Lookup(-1699505938 ^ -1699500792),
                    Strings.StringLookup.Lookup(2024106954 ^ 2024157976),
                    Strings.StringLookup.Lookup(2129416022 ^ 2129598394),
                    Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132898137),
                    Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092743050),
                    Strings.StringLookup.Lookup(-1772053787 ^ -1771846827),
                    Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19039422),
                    Strings.StringLookup.Lookup(1328762817 ^ 1328551445),
                    Strings.StringLookup.Lookup(-712976130 ^ -712802036),
                    Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435624322),
                    Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328058992),
                    Strings.StringLookup.Lookup(-1699505938 ^ -1699691848),
                    "",
                    Strings.StringLookup.Lookup(419326159 ^ 419246755),
                    Strings.StringLookup.Lookup(-1823654912 ^ -1823578500),
                    Strings.StringLookup.Lookup(-388736297 - -1480001557 ^ 1091268070),
                    Strings.StringLookup.Lookup(1328762817 ^ 1328551245),
                    Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534067978),
                    Strings.StringLookup.Lookup(435620426 ^ 435441916),
                    "",
                    Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090204242),
                    Strings.StringLookup.Lookup(876662852 ^ 876841622)
                }
            }), SaveKind1Rows);
            // Position 0. SaveKind1Rows reads Values[0] as the group text: an empty string sends
            // the row to group 1, and any other text is looked up or inserted as a group of its
            // own.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1394794025 ^ 1394721713), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Positions 1 and 2 are the only fields in this layout that pass false as the second
            // argument, and they are also the only ones with a non-empty third argument and no
            // mapper. Values[1] is the first thing SaveKind1Rows uses to find an existing record.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-578667607 ^ -578738313), false, Strings.StringLookup.Lookup(1394794025 ^ 1394705655), null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 2. Values[2] feeds the fallback record lookup together with Values[3] and
            // Values[6], and it is the first column bound in both the insert and the update.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-995025195 >> 2 ^ -248762225), false, Strings.StringLookup.Lookup(1046447736 ^ 1046269134), null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Positions 3 and 4 are plain text. Values[3] also takes part in the fallback lookup,
            // and both are bound near the end of the insert and update lists rather than in field
            // order.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608699939), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608706823), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 5 carries MapKind. SaveKind1Rows also calls MapKind on Values[5] when it
            // builds its parameters, so the same translation table is used on this field and on
            // the stored value. Any cell text that MapKind does not recognise becomes an empty
            // string.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(~22690189 ^ -22638186), true, Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85558840), MapKind, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 6. Values[6] is the third value in the fallback lookup and is bound third
            // in the insert and update lists.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1321149977), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(617303486 ^ 617298606), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(876662852 ^ 876869130), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477652331), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Positions 7 to 19 are plain text fields with no mapper. Their Values are bound in a
            // scrambled order (7, 6, 8, 9, 19, then 11 to 18 and 10 out of sequence), so look up
            // the parameter list before assuming any column's position in the SQL.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090259066), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608629195), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(~-280075468 ^ 280076511), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(~290223424 ^ -290212211), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049327227), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(2018995296 ^ 2018790140), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571591241), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939254866), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241060739), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19069490), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 20 carries MapSwitch, which SaveKind1Rows applies again to Values[20]. Two
            // distinct input texts map to one result, and every other input maps to the other
            // result.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(~-1751100720 ^ 1750895433), true, Strings.StringLookup.Lookup(-1772053787 ^ -1771847349), MapSwitch, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 284972093), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1030190469 ^ 1029975431), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105812742), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852138794), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-712976130 ^ -712769578), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-710394759 >> 1 ^ -354993914), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 27 carries MapToggle, which SaveKind1Rows applies again to Values[27].
            // Exactly one input text gives the first result; anything else, including an empty
            // cell, gives the second.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741453576), true, Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336626799), MapToggle, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 28 is the last field. Values[28] is the last value bound in the insert, and
            // in the update it comes just before the record id.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364810182), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // ShowDialog blocks the caller until the form is closed. The ExcelData built above is
            // the form's only input.
            new ValdaLor.Forms.ExcelImportWizardForm(excelData).ShowDialog();
        }

        /// <summary>
        /// Defines the second import layout (53 fields, Values indexes 0 to 52) and runs the wizard
        /// with SaveKind2Rows. Compared with Kind1 it adds three Date fields and nine more mapped
        /// fields, and its save method has no fallback lookup for records.
        /// </summary>
        public static void ShowImportWizardKind2()
        {
            // Two rows of 53 text cells, one per field added below and in the same order. The
            // first row has no empty cells, while the second row leaves several positions as empty
            // strings. As in Kind1, unchecked only lets the constant key arithmetic wrap at
            // compile time.
            ValdaLor.Forms.ExcelData excelData = new ValdaLor.Forms.ExcelData(unchecked(new string[,]
            {
                {
                    Strings.StringLookup.Lookup(595471062 + 510384726 ^ 1105795252),
                    Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837247854),
                    Strings.StringLookup.Lookup(1995763990 ^ 1995736620),
                    Strings.StringLookup.Lookup(385232044 ^ 385167866),
                    Strings.StringLookup.Lookup(1079238550 ^ 1079048676),
                    Strings.StringLookup.Lookup(1906049854 ^ 1906255348),
                    Strings.StringLookup.Lookup(-1912051834 ^ -1911864996),
                    Strings.StringLookup.Lookup(1079238550 ^ 1079019634),
                    Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85557666),
                    Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635642560),
                    Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415058680),
                    Strings.StringLookup.Lookup(~-1751100720 ^ 1750893617),
                    Strings.StringLookup.Lookup(830003018 ^ 830206212),
                    Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97409595),
                    Strings.StringLookup.Lookup(-1685063782 ^ -1685094108),
                    Strings.StringLookup.Lookup(-2003487257 ^ -2003484405),
                    Strings.StringLookup.Lookup(1030190469 ^ 1029974375),
                    Strings.StringLookup.Lookup(-23804674 ^ -23619074),
                    Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362381833),
                    Strings.StringLookup.Lookup(1497746464 ^ 1497743154),
                    Strings.StringLookup.Lookup(1497746464 ^ 1497796960),
                    Strings.StringLookup.Lookup(-1239870362 - 1313453362 ^ 1741423210),
                    Strings.StringLookup.Lookup(812841301 ^ 812753961),
                    Strings.StringLookup.Lookup(1030190469 ^ 1029985049),
                    Strings.StringLookup.Lookup(-1798085353 ^ -1798084419),
                    Strings.StringLookup.Lookup(1973879806 ^ 1973706334),
                    Strings.StringLookup.Lookup(-1772053787 ^ -1771848623),
                    Strings.StringLookup.Lookup(-233643148 ^ -233645950),
                    Strings.StringLookup.Lookup(2128312169 ^ 2128095953),
                    Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31116404),
                    Strings.StringLookup.Lookup(-1308945444 - -1005691715 ^ -303066759),
                    Strings.StringLookup.Lookup(-25727230 + 1486962492 ^ 1461422276),
                    Strings.StringLookup.Lookup(1906049854 ^ 1906268988),
                    Strings.StringLookup.Lookup(1328762817 ^ 1328551915),
                    Strings.StringLookup.Lookup(297802909 ^ 298009805),
                    Strings.StringLookup.Lookup(-(852083578) ^ -852157522),
                    Strings.StringLookup.Lookup(-1772053787 ^ -1771848225),
                    Strings.StringLookup.Lookup(-712976130 ^ -712800974),
                    Strings.StringLookup.Lookup(-2000289735 ^ -2000331291),
                    Strings.StringLookup.Lookup(1708236457 - -942128291 ^ -1644558664),
                    Strings.StringLookup.Lookup(-1003803703 + -1235743922 ^ 2055235869),
                    Strings.StringLookup.Lookup(654629713 >> 3 ^ 82036084),
                    Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356474266),
                    Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336626179),
                    Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866960716),
                    Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635520894),
                    Strings.StringLookup.Lookup(-1211302887 ^ -1211129157),
                    Strings.StringLookup.Lookup(~-1750034660 ^ 1749825109),
                    Strings.StringLookup.Lookup(-710394759 >> 1 ^ -354991890),
                    Strings.StringLookup.Lookup(-1527830779 ^ -1528006153),
                    Strings.StringLookup.Lookup(-187324359 << 1 ^ -374835634),
                    Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511459309),
                    Strings.StringLookup.Lookup(-710394759 >> 1 ^ -354991832)
                },
                {
                    Strings.StringLookup.Lookup(-710394759 >> 1 ^ -354991844),
                    Strings.StringLookup.Lookup(2129416022 ^ 2129427146),
                    Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039459142),
                    Strings.StringLookup.Lookup(-677408946 ^ -677586964),
                    Strings.StringLookup.Lookup(1973879806 ^ 1973705550),
                    Strings.StringLookup.Lookup(159332225 ^ 159318309),
                    Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -289039008),
                    Strings.StringLookup.Lookup(595471062 + 510384726 ^ 1105806856),
                    Strings.StringLookup.Lookup(~-1750034660 ^ 1749825443),
                    Strings.StringLookup.Lookup(-233643148 ^ -233642840),
                    Strings.StringLookup.Lookup(-712976130 ^ -712970984),
                    Strings.StringLookup.Lookup(361801021 ^ 361796413),
                    Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112626343),
                    Strings.StringLookup.Lookup(-1772053787 ^ -1771847159),
                    Strings.StringLookup.Lookup(-379150090 + -348156870 ^ -727354344),
                    Strings.StringLookup.Lookup(1982050530 ^ 1981868530),
                    Strings.StringLookup.Lookup(~-280075468 ^ 280150919),
                    Strings.StringLookup.Lookup(-777998655 ^ -777784931),
                    Strings.StringLookup.Lookup(-1594088424 ^ -1593869466),
                    Strings.StringLookup.Lookup(-1048495741 ^ -1048418807),
                    Strings.StringLookup.Lookup(1764068568 ^ 1764152176),
                    Strings.StringLookup.Lookup(1906049854 ^ 1906269438),
                    Strings.StringLookup.Lookup(~-1750034660 ^ 1749823799),
                    Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156813444),
                    Strings.StringLookup.Lookup(-(852083578) ^ -852138352),
                    Strings.StringLookup.Lookup(-2003487257 ^ -2003408341),
                    Strings.StringLookup.Lookup(1995763990 ^ 1995942710),
                    Strings.StringLookup.Lookup(1497746464 ^ 1497797568),
                    Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768800643),
                    "",
                    Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336625207),
                    Strings.StringLookup.Lookup(~290223424 ^ -290402109),
                    Strings.StringLookup.Lookup(1982050530 ^ 1982054376),
                    Strings.StringLookup.Lookup(~-1751100720 ^ 1750923171),
                    Strings.StringLookup.Lookup(689264228 ^ 689310962),
                    Strings.StringLookup.Lookup(-233643148 ^ -233719358),
                    "",
                    Strings.StringLookup.Lookup(-1527830779 ^ -1528019181),
                    Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415250882),
                    Strings.StringLookup.Lookup(-632566290 ^ -632771120),
                    Strings.StringLookup.Lookup(159332225 ^ 159149367),
                    Strings.StringLookup.Lookup(-2003487257 ^ -2003454301),
                    Strings.StringLookup.Lookup(~-280075468 ^ 280165505),
                    Strings.StringLookup.Lookup(-779443986 - -1885419413 ^ 1105770717),
                    Strings.StringLookup.Lookup(1107378954 - -941892597 ^ 2049303995),
                    Strings.StringLookup.Lookup(-1718308644 ^ -1718103890),
                    "",
                    Strings.StringLookup.Lookup(-1338806415 ^ -1338808147),
                    Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635641492),
                    "",
                    Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312093305),
                    Strings.StringLookup.Lookup(1048863300 + 1327145968 ^ -1919132442),
                    ""
                }
            }), SaveKind2Rows);
            // Position 0, the group text. An empty cell means group 1. Otherwise SaveKind2Rows
            // finds or creates a group row, and new groups are stored with the constant 2 instead
            // of Kind1's 1.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511474181), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Positions 1, 2 and 3 pass false and a non-empty third argument; every other field in
            // this layout passes true. Values[1] is the only value used to find an existing record
            // in SaveKind2Rows.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(419326159 ^ 419263505), false, Strings.StringLookup.Lookup(-1629534323 ^ -1629741741), null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(617303486 ^ 617298564), false, Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329676658), null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1321144913), false, Strings.StringLookup.Lookup(1046447736 ^ 1046269134), null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-2126235505 ^ -2126045443), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 5 carries MapKind, the same mapper Kind1 uses at this position, and
            // SaveKind2Rows applies it to Values[5] too.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187971565), true, Strings.StringLookup.Lookup(-1035863727 ^ -1035822599), MapKind, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435603082), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907218552), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1629920559 ^ 1629862753), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1816610964 ^ 1816424140), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(2018995296 ^ 2018973836), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1685063782 ^ -1685094108), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -289020770), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19069872), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(435620426 ^ 435443510), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1693979677), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1663411617 ^ 1663412235), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1699505938 ^ -1699692966), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(2018995296 ^ 2018989974), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415265888), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 20 carries MapFlag. This layout uses MapFlag here instead of Kind1's
            // MapSwitch, and it moves MapSwitch to position 30.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-416880767 ^ -416957651), true, Strings.StringLookup.Lookup(-995025195 >> 2 ^ -248568159), MapFlag, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 21 carries ToIntText. When SaveKind2Rows applies it again, a non-numeric
            // cell is stored as "0" rather than failing the row.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(2128312169 ^ 2128096173), true, Strings.StringLookup.Lookup(-632566290 ^ -632771482), ToIntText, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 22 carries MapChoiceA. Unrecognised text is stored with the same result
            // that two specific inputs also produce, because MapChoiceA's default and one of its
            // branches return the same lookup.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635520274), true, Strings.StringLookup.Lookup(1663411617 ^ 1663485011), MapChoiceA, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224273627), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644558762), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(654629713 >> 3 ^ 81848440), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-677408946 ^ -677588242), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1046447736 ^ 1046272824), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852139560), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1699505938 ^ -1699692630), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 30 carries MapSwitch, the same two-outcome mapping Kind1 uses at its
            // position 20.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329653154), true, Strings.StringLookup.Lookup(654629713 >> 3 ^ 82034884), MapSwitch, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039468842), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(385232044 ^ 385184942), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1030190469 ^ 1029975471), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374863838), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1816610964 ^ 1816424380), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -289020562), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1816610964 ^ 1816401240), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 38 is declared as a Date field, and SaveKind2Rows casts Values[38] to
            // DateTime. A cell that arrives as a non-empty value of any other type makes that cast
            // throw and fails the row.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415265852), true, Strings.StringLookup.Lookup(2135267997 ^ 2135357515), null, ValdaLor.Forms.ExcelDataType.Date, ""));
            // Positions 39, 41, 42, 43, 44 and 45 carry MapChoiceB to MapChoiceG in order, and
            // SaveKind2Rows applies the same mapper at the same index. Position 40 between them
            // has no mapper and is bound as raw text.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635642864), true, Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644546040), MapChoiceB, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(689264228 ^ 689309806), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240987755), true, Strings.StringLookup.Lookup(1497746464 ^ 1497804772), MapChoiceC, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-2003487257 ^ -2003407911), true, Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156824886), MapChoiceD, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105757915), true, Strings.StringLookup.Lookup(601326409 ^ 601155511), MapChoiceE, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919133626), true, Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240980913), MapChoiceF, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741423034), true, Strings.StringLookup.Lookup(2018995296 ^ 2018773458), MapChoiceG, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -341031553), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 47 carries ToIntText, like position 21.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(-710394759 >> 1 ^ -354991990), true, Strings.StringLookup.Lookup(-1506937551 ^ -1506896711), ToIntText, ValdaLor.Forms.ExcelDataType.String, ""));
            // Positions 48 and 49 are Date fields read as secondDate and thirdDate. A value equal
            // to today's date is stored as the fixed default date, not as today.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132897435), true, Strings.StringLookup.Lookup(~-1751100720 ^ 1750913017), null, ValdaLor.Forms.ExcelDataType.Date, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(2024106954 ^ 2024158520), true, Strings.StringLookup.Lookup(1079238550 ^ 1079033152), null, ValdaLor.Forms.ExcelDataType.Date, ""));
            // Position 50 carries MapToggle, matching Kind1's position 27.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(689264228 ^ 689336408), true, Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635520452), MapToggle, ValdaLor.Forms.ExcelDataType.String, ""));
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092742866), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // Position 52 is the last field. Values[52] is the last value in the insert and comes
            // just before the record id in the update.
            excelData.Fields.Add(new ValdaLor.Forms.ExcelField(Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741422624), true, "", null, ValdaLor.Forms.ExcelDataType.String, ""));
            // ShowDialog blocks until the form closes, just as in ShowImportWizardKind1.
            new ValdaLor.Forms.ExcelImportWizardForm(excelData).ShowDialog();
        }
        #region Private

        /// <summary>
        /// Writes every valid row of the first layout and records on each row whether it was
        /// inserted, updated, ignored or failed. updateExisting decides what happens to rows whose
        /// record already exists: true overwrites them, and false marks them Ignored without
        /// touching the database. The method always returns true when it completes, so callers
        /// learn about individual outcomes only through each row's AddResult and Desc.
        /// </summary>
        private static bool SaveKind1Rows(System.Collections.Generic.List<ValdaLor.Forms.ExcelRow> rows, bool updateExisting)
        {
            // recordId is reset for every row. groupId is reassigned on every path before use, so
            // no value leaks from the previous row.
            int recordId = 0;
            int groupId = 0;

            // Every command below runs on DataAccess.DataHelper.MainConnection, which this method
            // closes once the loop ends.
            ValdaLor.Code.Utils.OpenConnection();

            System.Data.OleDb.OleDbCommand command;
            System.Data.OleDb.OleDbDataReader reader;

            // New record ids are handed out here, not by the database. The method starts from the
            // value the scalar query returns and adds one before each insert. For example, if the
            // query returns 120 and three rows need inserting, they get 121, 122 and 123.
            int lastRecordId = 0;
            command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156825596), DataAccess.DataHelper.MainConnection);
            try
            {
                // If the query throws, or its result cannot be unboxed to int (null or DBNull, for
                // instance), the empty catch keeps 0, and the first new record gets id 1.
                lastRecordId = (int)command.ExecuteScalar();
            }
            catch
            {
            }

            // Group ids follow the same scheme as record ids: the last value is read once, then
            // incremented in memory for each new group created during this call.
            int lastGroupId = 0;
            command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507446262), DataAccess.DataHelper.MainConnection);
            try
            {
                lastGroupId = (int)command.ExecuteScalar();
            }
            catch
            {
            }


            // Rows are handled one at a time in list order. Because ids are only incremented in
            // memory, two groups created in the same run get consecutive numbers in the order
            // their rows appear.
            for (int i = 0; i < rows.Count; i++)
            {
                // Rows with IsValid false are skipped entirely, so their AddResult and Desc keep
                // whatever values they had before this call.
                if (rows[i].IsValid)
                {
                    recordId = 0;

                    // Everything that can fail for one row sits inside this try. A cast, query or
                    // insert failure marks only this row as Fail, and the loop goes on with the
                    // next row.
                    try
                    {
                        // The cast needs Values[0] to be a string or null. Any other type throws
                        // and fails the row. An empty string skips the group lookup and uses the
                        // fixed group 1.
                        if ((string)rows[i].Values[0] == "")
                        {
                            groupId = 1;
                        }
                        else
                        {
                            // Looks up the group by its text. Only the first returned row is read,
                            // so if several groups share the same text, the one the query returns
                            // first is used.
                            command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(-464532813 << 5 ^ -1980092074), DataAccess.DataHelper.MainConnection);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(435620426 ^ 435449236), (string)rows[i].Values[0]);
                            reader = command.ExecuteReader();
                            if (reader.HasRows)
                            {
                                // Read moves to the first row. The unboxing cast then needs that
                                // column to hold an int; DBNull or another type throws and fails
                                // the row before any group is created.
                                reader.Read();
                                groupId = (int)reader[Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485812642)];
                            }
                            else
                            {
                                groupId = 0;
                            }
                            // The reader is closed on both branches so the connection can take the
                            // next command.
                            reader.Close();

                            // A zero groupId means no group row matched the text, so a new group
                            // is inserted under the next in-memory group number. If the record
                            // write fails later for this row, the new group still exists and the
                            // number stays used.
                            if (groupId == 0)
                            {
                                lastGroupId++;

                                command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105768577), DataAccess.DataHelper.MainConnection);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -341019963), lastGroupId);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939238716), (string)rows[i].Values[0]);
                                // The third value is 1 for groups created by this layout;
                                // SaveKind2Rows passes 2 in the same position.
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415252704), 1);

                                command.ExecuteNonQuery();

                                // The row is linked to the id just assigned, not re-read from the
                                // database.
                                groupId = lastGroupId;

                            }
                        }


                        // The first record lookup uses Values[1] alone. A match sends the row down
                        // the update or ignore path.
                        command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608688681), DataAccess.DataHelper.MainConnection);
                        command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092745346), (string)rows[i].Values[1]);
                        reader = command.ExecuteReader();
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // The id is taken from the first returned row only and must unbox to
                            // int. A different type fails the row.
                            recordId = (int)reader[Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364723518)];
                        }
                        reader.Close();


                        // A fallback that runs only when Values[1] found nothing. It searches
                        // again using Values[2], Values[3] and Values[6] together. SaveKind2Rows
                        // has no such second lookup.
                        if (recordId == 0)
                        {
                            command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(-1744126110 ^ -1744185666), DataAccess.DataHelper.MainConnection);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(297802909 ^ 298011985), (string)rows[i].Values[2]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(385232044 ^ 385173062), (string)rows[i].Values[3]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303047661), (string)rows[i].Values[6]);
                            reader = command.ExecuteReader();
                            if (reader.HasRows)
                            {
                                reader.Read();

                                recordId = (int)reader[Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31190464)];
                            }
                            reader.Close();

                        }

                        // Still zero after both lookups means no existing record matched, so a new
                        // one is inserted.
                        if (recordId == 0)
                        {
                            // The id is advanced before the insert runs. If ExecuteNonQuery
                            // throws, the number stays consumed and the next inserted row gets the
                            // one after it.
                            lastRecordId++;
                            command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(-23804674 ^ -23613484), DataAccess.DataHelper.MainConnection);
                            // OleDb binds parameters by position, not by name, so the order of
                            // these AddWithValue calls must match the order of the placeholders in
                            // the command text. Moving or removing one shifts every value after
                            // it. AddWithValue infers each parameter's type from the runtime
                            // value, here int, string or the mapper result.
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1230958206 << 1 ^ -1832919314), lastRecordId);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090202970), (string)rows[i].Values[2]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85568316), (string)rows[i].Values[7]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85571074), (string)rows[i].Values[6]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362391897), (string)rows[i].Values[8]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741433174), (string)rows[i].Values[9]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(435620426 ^ 435452980), (string)rows[i].Values[19]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2024106954 ^ 2024145618), groupId);
                            // The group id resolved above is bound just before this line, and the
                            // mapped Values[5] goes in here. Both appear in the same relative spot
                            // in the update list, which lets the two lists be compared line by
                            // line.
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-712976130 ^ -712790426), MapKind((string)rows[i].Values[5]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -341021331), (string)rows[i].Values[11]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488601295), (string)rows[i].Values[12]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(876662852 ^ 876848830), (string)rows[i].Values[13]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1506937551 ^ -1506901467), (string)rows[i].Values[18]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(654629713 >> 3 ^ 82046032), (string)rows[i].Values[10]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837254352), (string)rows[i].Values[16]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(756291079 >> 1 ^ 378109057), (string)rows[i].Values[14]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(395924449 ^ 395977801), (string)rows[i].Values[15]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1497746464 ^ 1497807854), (string)rows[i].Values[17]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(322992122 << 5 ^ 1745727840), (string)rows[i].Values[1]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-298533081 ^ -298330675), (string)rows[i].Values[3]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2018995296 ^ 2018777994), (string)rows[i].Values[4]);
                            // Two parameters receive fixed lookup texts rather than cell values.
                            // The update binds its own fixed lookup texts in the matching
                            // positions.
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-2000289735 ^ -2000324567), Strings.StringLookup.Lookup(435620426 ^ 435442954));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1718308644 ^ -1718105876), Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320945883));
                            // Eight parameters are bound as empty strings on every insert. The
                            // update binds empty strings in the same eight positions, so an
                            // updated record has these columns reset to empty as well.
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1988236148 ^ 1988193080), "");
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1823654912 ^ -1823587216), "");
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907018748), "");
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1744126110 ^ -1744189488), "");
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635527458), "");
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-777998655 ^ -777791943), "");
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(385232044 ^ 385177020), "");
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852146772), "");
                            // The current user's id is stored with every insert and every update,
                            // so the record reflects whoever ran the last import that touched it.
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(~-1751100720 ^ 1750925075), ValdaLor.Classes.User.CurrentUser.ID);
                            // Values[20] and Values[27] go through MapSwitch and MapToggle here,
                            // in line with the mappers attached to those fields in
                            // ShowImportWizardKind1.
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374855362), MapSwitch((string)rows[i].Values[20]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(395924449 ^ 395979413), (string)rows[i].Values[21]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356481594), (string)rows[i].Values[22]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1502078344), (string)rows[i].Values[23]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1685063782 ^ -1685287300), (string)rows[i].Values[24]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1685063782 ^ -1685287528), (string)rows[i].Values[25]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507453244), (string)rows[i].Values[26]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(619731841 ^ 619913659), MapToggle((string)rows[i].Values[27]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-578667607 ^ -578731523), (string)rows[i].Values[28]);

                            // The record is written immediately; the next row does not wait for
                            // the rest of the batch.
                            command.ExecuteNonQuery();

                            // The outcome is set only after ExecuteNonQuery returns, so a row
                            // marked Insert has really been written.
                            rows[i].AddResult = ValdaLor.Forms.AddDBResult.Insert;
                        }
                        else
                        {
                            // The record exists, found either by Values[1] or by the fallback
                            // lookup. updateExisting decides whether it is overwritten.
                            if (updateExisting)
                            {
                                // The update binds the same values in the same order as the
                                // insert, minus the leading new id, and adds recordId as the last
                                // parameter. Because OleDb binds by position, this list must stay
                                // in step with the placeholders of its own command text, not with
                                // the insert's.
                                command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507453274), DataAccess.DataHelper.MainConnection);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303044909), (string)rows[i].Values[2]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1079238550 ^ 1079028132), (string)rows[i].Values[7]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485968482), (string)rows[i].Values[6]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1506937551 ^ -1506901125), (string)rows[i].Values[8]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907022090), (string)rows[i].Values[9]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374856180), (string)rows[i].Values[19]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725551344), groupId);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(322992122 << 5 ^ 1745717720), MapKind((string)rows[i].Values[5]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1211302887 ^ -1211135319), (string)rows[i].Values[11]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336632459), (string)rows[i].Values[12]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1798085353 ^ -1798302739), (string)rows[i].Values[13]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-2126235505 ^ -2126032997), (string)rows[i].Values[18]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224268001), (string)rows[i].Values[10]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(52198636 ^ 52366220), (string)rows[i].Values[16]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1594088424 ^ -1593879654), (string)rows[i].Values[14]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5530981), (string)rows[i].Values[15]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-233643148 ^ -233728838), (string)rows[i].Values[17]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090199222), (string)rows[i].Values[1]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374850920), (string)rows[i].Values[3]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-23804674 ^ -23612652), (string)rows[i].Values[4]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477669155), Strings.StringLookup.Lookup(-2099190044 ^ -2099005020));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(559193677 ^ 559408765), Strings.StringLookup.Lookup(361801021 ^ 361800417));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-416880767 ^ -416964659), "");
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1048495741 ^ -1048428045), "");
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(~22690189 ^ -22626586), "");
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1939163508 ^ -1939222978), "");
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1506937551 ^ -1506898461), "");
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055229423), "");
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1079238550 ^ 1079027334), "");
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31753528), "");
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2129416022 ^ 2129599850), ValdaLor.Classes.User.CurrentUser.ID);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(435620426 ^ 435450630), MapSwitch((string)rows[i].Values[20]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092734934), (string)rows[i].Values[21]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(~-1750034660 ^ 1749815677), (string)rows[i].Values[22]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907018412), (string)rows[i].Values[23]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31101650), (string)rows[i].Values[24]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507453218), (string)rows[i].Values[25]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-777998655 ^ -777792291), (string)rows[i].Values[26]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -341024281), MapToggle((string)rows[i].Values[27]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1535538110 ^ -1535445482), (string)rows[i].Values[28]);
                                // recordId is bound last and comes from whichever lookup
                                // succeeded. The record that gets overwritten can therefore be one
                                // matched by Values[2], Values[3] and Values[6] even when its
                                // stored Values[1] differs.
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311765678), recordId);

                                command.ExecuteNonQuery();

                                rows[i].AddResult = ValdaLor.Forms.AddDBResult.Update;
                            }
                            else
                            {
                                // With updateExisting false, an existing record is left untouched
                                // and the row is reported as Ignored.
                                rows[i].AddResult = ValdaLor.Forms.AddDBResult.Ignored;
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in this row's work lands here. The row gets the Fail
                        // outcome and a fixed description text from the lookup table; the
                        // exception itself is not kept.
                        rows[i].AddResult = ValdaLor.Forms.AddDBResult.Fail;
                        rows[i].Desc = Strings.StringLookup.Lookup(361801021 ^ 362018545);
                    }
                }
            }
            // The connection is closed only after the whole list has been handled.
            DataAccess.DataHelper.MainConnection.Close();

            // The result is true whenever the loop finishes, regardless of how many rows failed.
            // Exceptions thrown outside the per-row try, such as from OpenConnection or the id
            // queries' command setup, leave the method without reaching this line.
            return true;
        }



        /// <summary>
        /// Writes every valid row of the second layout, marking each as Insert, Update, Ignored or
        /// Fail in the same way as SaveKind1Rows. It differs in three ways: new groups store 2
        /// instead of 1, an existing record is found only by Values[1], and three date cells are
        /// normalised before the write.
        /// </summary>
        private static bool SaveKind2Rows(System.Collections.Generic.List<ValdaLor.Forms.ExcelRow> rows, bool updateExisting)
        {
            int recordId = 0;
            int groupId = 0;

            ValdaLor.Code.Utils.OpenConnection();

            System.Data.OleDb.OleDbCommand command;
            System.Data.OleDb.OleDbDataReader reader;

            // Same in-memory numbering as SaveKind1Rows: the scalar result is the starting point,
            // and each insert uses the next number. A failed or non-int result leaves 0.
            int lastRecordId = 0;
            command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224329011), DataAccess.DataHelper.MainConnection);
            try
            {
                lastRecordId = (int)command.ExecuteScalar();
            }
            catch
            {
            }

            // The group counter works the same way. New groups from both layouts draw on whatever
            // this query returns.
            int lastGroupId = 0;
            command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(385232044 ^ 385174138), DataAccess.DataHelper.MainConnection);
            try
            {
                lastGroupId = (int)command.ExecuteScalar();
            }
            catch
            {
            }


            for (int i = 0; i < rows.Count; i++)
            {
                // Rows with IsValid false keep their previous AddResult and Desc untouched.
                if (rows[i].IsValid)
                {
                    recordId = 0;

                    try
                    {
                        // An empty Values[0] uses group 1, exactly as in Kind1, even though groups
                        // this method creates are stored with 2.
                        if ((string)rows[i].Values[0] == "")
                        {
                            groupId = 1;
                        }
                        else
                        {
                            // Group lookup by text. Only the first returned row is read, and the
                            // id column must unbox to int.
                            command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(1046447736 ^ 1046274382), DataAccess.DataHelper.MainConnection);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039452174), (string)rows[i].Values[0]);
                            reader = command.ExecuteReader();
                            if (reader.HasRows)
                            {
                                reader.Read();
                                groupId = (int)reader[Strings.StringLookup.Lookup(-416880767 ^ -416927923)];
                            }
                            else
                            {
                                groupId = 0;
                            }
                            reader.Close();

                            // No matching group, so a new one is inserted with the next in-memory
                            // id. A later failure in this row still leaves the group in place.
                            if (groupId == 0)
                            {
                                lastGroupId++;

                                command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31097654), DataAccess.DataHelper.MainConnection);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374851222), lastGroupId);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105814258), (string)rows[i].Values[0]);
                                // The constant 2 here takes the place of the 1 that SaveKind1Rows
                                // writes for its groups.
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5536757), 2);

                                command.ExecuteNonQuery();

                                groupId = lastGroupId;
                            }
                        }


                        // The only record lookup in this layout. Rows whose Values[1] matches
                        // nothing are always inserted as new records.
                        command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(-233643148 ^ -233740736), DataAccess.DataHelper.MainConnection);
                        command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1046447736 ^ 1046267992), (string)rows[i].Values[1]);
                        reader = command.ExecuteReader();
                        if (reader.HasRows)
                        {
                            reader.Read();
                            recordId = (int)reader[Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725607516)];
                        }
                        reader.Close();

                        // The three dates are worked out before the insert or update branch, so a
                        // bad date cell fails the row even when it would otherwise have been
                        // Ignored. Each date starts at the fixed default from new DateTime(1900,
                        // 1, 1).
                        System.DateTime firstDate = new System.DateTime(1900, 1, 1);
                        // Two conditions must both hold for the cell's date to be used. Its
                        // ToString must not be empty, which only an empty-string cell fails, and
                        // it must differ from DateTime.Today. A non-empty non-DateTime value makes
                        // the cast throw and fails the row. A null cell makes ToString throw,
                        // which also fails the row.
                        if (rows[i].Values[38].ToString() != "" && (System.DateTime)rows[i].Values[38] != (System.DateTime.Today))
                        {
                            firstDate = (System.DateTime)rows[i].Values[38];
                        }
                        System.DateTime secondDate = new System.DateTime(1900, 1, 1);
                        // Same rule for Values[48]: an empty cell or one holding today's date
                        // keeps the default, and any other DateTime is used as is.
                        if (rows[i].Values[48].ToString() != "" && (System.DateTime)rows[i].Values[48] != (System.DateTime.Today))
                        {
                            secondDate = (System.DateTime)rows[i].Values[48];
                        }
                        System.DateTime thirdDate = new System.DateTime(1900, 1, 1);
                        // Same rule for Values[49].
                        if (rows[i].Values[49].ToString() != "" && (System.DateTime)rows[i].Values[49] != (System.DateTime.Today))
                        {
                            thirdDate = (System.DateTime)rows[i].Values[49];
                        }

                        // No record matched Values[1], so a new one is inserted.
                        if (recordId == 0)
                        {
                            // The id is consumed before the insert runs, so a failed insert leaves
                            // a gap in the numbering.
                            lastRecordId++;

                            command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356484720), DataAccess.DataHelper.MainConnection);
                            // OleDb binds these by position, so their order must match the
                            // placeholders in the insert text. The first 18 values follow the same
                            // order as in SaveKind1Rows, with Values[29] taking the place Kind1
                            // gives to Values[19].
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303123187), lastRecordId);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(~22690189 ^ -22636610), (string)rows[i].Values[2]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1939163508 ^ -1939226434), (string)rows[i].Values[7]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852142198), (string)rows[i].Values[6]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091048614), (string)rows[i].Values[8]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1939163508 ^ -1939226386), (string)rows[i].Values[9]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1527830779 ^ -1528016517), (string)rows[i].Values[29]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1823654912 ^ -1823582952), groupId);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-416880767 ^ -416968423), MapKind((string)rows[i].Values[5]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1048495741 ^ -1048424653), (string)rows[i].Values[11]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507450352), (string)rows[i].Values[12]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768794245), (string)rows[i].Values[13]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303054837), (string)rows[i].Values[18]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2135267997 ^ 2135354791), (string)rows[i].Values[10]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049315231), (string)rows[i].Values[16]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090193176), (string)rows[i].Values[14]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1798085353 ^ -1798303041), (string)rows[i].Values[15]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2128312169 ^ 2128085159), (string)rows[i].Values[17]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1381404704 ^ 1381359104), (string)rows[i].Values[1]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240982687), (string)rows[i].Values[3]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356480078), (string)rows[i].Values[4]);
                            // From here on the list follows this layout's own order. Values[20],
                            // [21] and [22] are mapped before being bound, then Values[26], [23],
                            // [24], [25], [19], [27] and [28] are bound as raw text. These
                            // positions are interleaved rather than sequential.
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091050236), MapFlag((string)rows[i].Values[20]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435615656), ToIntText((string)rows[i].Values[21]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356482028), (string)rows[i].Values[26]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2018995296 ^ 2018776080), MapChoiceA((string)rows[i].Values[22]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1995763990 ^ 1995934082), (string)rows[i].Values[23]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364818180), (string)rows[i].Values[24]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(756291079 >> 1 ^ 378106833), (string)rows[i].Values[25]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(159332225 ^ 159141753), (string)rows[i].Values[19]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837254816), (string)rows[i].Values[27]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(756291079 >> 1 ^ 378106409), (string)rows[i].Values[28]);
                            // The current user's id is stored on every insert and update from this
                            // layout as well.
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(617303486 ^ 617095042), ValdaLor.Classes.User.CurrentUser.ID);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1764068568 ^ 1764160916), MapSwitch((string)rows[i].Values[30]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1030190469 ^ 1029967089), (string)rows[i].Values[31]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415256698), (string)rows[i].Values[32]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1718308644 ^ -1718105832), (string)rows[i].Values[33]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055229169), (string)rows[i].Values[34]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(601326409 ^ 601160011), (string)rows[i].Values[35]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1744126110 ^ -1744190082), (string)rows[i].Values[36]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1798085353 ^ -1798246005), (string)rows[i].Values[37]);
                            // The normalised first date is bound here as a DateTime, so
                            // AddWithValue infers a date type for it. It is followed by the mapped
                            // Values[39] to Values[45], with raw Values[40] in between.
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1629534323 ^ -1629695183), firstDate);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1772053787 ^ -1771893189), MapChoiceB((string)rows[i].Values[39]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(~290223424 ^ -290447805), (string)rows[i].Values[40]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31096340), MapChoiceC((string)rows[i].Values[41]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635538622), MapChoiceD((string)rows[i].Values[42]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1973879806 ^ 1973720714), MapChoiceE((string)rows[i].Values[43]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1939163508 ^ -1939266798), MapChoiceF((string)rows[i].Values[44]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(419326159 ^ 419298563), MapChoiceG((string)rows[i].Values[45]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091106560), (string)rows[i].Values[46]);
                            // Values[47] becomes numeric text through ToIntText. secondDate and
                            // thirdDate follow it, then the mapped Values[50], then the raw
                            // Values[51] and Values[52].
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-23804674 ^ -23637262), ToIntText((string)rows[i].Values[47]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(559193677 ^ 559351935), secondDate);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1798085353 ^ -1798245567), thirdDate);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644551818), MapToggle((string)rows[i].Values[50]));
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1718308644 ^ -1718105464), (string)rows[i].Values[51]);
                            command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507507542), (string)rows[i].Values[52]);

                            command.ExecuteNonQuery();

                            // Set only after the insert succeeds.
                            rows[i].AddResult = ValdaLor.Forms.AddDBResult.Insert;
                        }
                        else
                        {
                            // An existing record is overwritten only when updateExisting is true;
                            // otherwise the row is reported as Ignored.
                            if (updateExisting)
                            {
                                // Same values and order as the insert, minus the leading new id,
                                // with recordId bound last. Keep this list in step with the update
                                // command's placeholders whenever the insert list changes.
                                command = new System.Data.OleDb.OleDbCommand(Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039440192), DataAccess.DataHelper.MainConnection);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(52198636 ^ 52374816), (string)rows[i].Values[2]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1685063782 ^ -1685290584), (string)rows[i].Values[7]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1559098692 ^ 1559141960), (string)rows[i].Values[6]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1939163508 ^ -1939226426), (string)rows[i].Values[8]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1394794025 ^ 1394714699), (string)rows[i].Values[9]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 284951737), (string)rows[i].Values[29]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(297802909 ^ 298022277), groupId);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336632515), MapKind((string)rows[i].Values[5]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(559193677 ^ 559409405), (string)rows[i].Values[11]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523326937), (string)rows[i].Values[12]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(~-280075468 ^ 280160817), (string)rows[i].Values[13]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1381404704 ^ 1381361460), (string)rows[i].Values[18]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156821068), (string)rows[i].Values[10]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1629920559 ^ 1629874767), (string)rows[i].Values[16]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328070610), (string)rows[i].Values[14]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(419326159 ^ 419241831), (string)rows[i].Values[15]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1906049854 ^ 1906275568), (string)rows[i].Values[17]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -341027331), (string)rows[i].Values[1]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336637617), (string)rows[i].Values[3]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1973879806 ^ 1973711892), (string)rows[i].Values[4]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-578667607 ^ -578731079), MapFlag((string)rows[i].Values[20]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-777998655 ^ -777791759), ToIntText((string)rows[i].Values[21]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(385232044 ^ 385176800), (string)rows[i].Values[26]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741432644), MapChoiceA((string)rows[i].Values[22]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727362140), (string)rows[i].Values[23]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435615526), (string)rows[i].Values[24]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837255010), (string)rows[i].Values[25]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(617303486 ^ 617100614), (string)rows[i].Values[19]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1772053787 ^ -1771838475), (string)rows[i].Values[27]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120228579), (string)rows[i].Values[28]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866957570), ValdaLor.Classes.User.CurrentUser.ID);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187983173), MapSwitch((string)rows[i].Values[30]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(876662852 ^ 876849456), (string)rows[i].Values[31]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511450627), (string)rows[i].Values[32]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(812841301 ^ 812744849), (string)rows[i].Values[33]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1629534323 ^ -1629733269), (string)rows[i].Values[34]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507453218), (string)rows[i].Values[35]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356481468), (string)rows[i].Values[36]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-611853266 ^ -612087630), (string)rows[i].Values[37]);
                                // The same normalised dates as the insert, so an update can
                                // replace a stored date with the default when the cell is empty or
                                // equals today.
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241034441), firstDate);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19024300), MapChoiceB((string)rows[i].Values[39]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1381404704 ^ 1381303516), (string)rows[i].Values[40]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-995025195 >> 2 ^ -248524143), MapChoiceC((string)rows[i].Values[41]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511505107), MapChoiceD((string)rows[i].Values[42]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1718308644 ^ -1718147672), MapChoiceE((string)rows[i].Values[43]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092690752), MapChoiceF((string)rows[i].Values[44]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156763326), MapChoiceG((string)rows[i].Values[45]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866941650), (string)rows[i].Values[46]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(654629713 >> 3 ^ 81988966), ToIntText((string)rows[i].Values[47]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(654629713 >> 3 ^ 81988952), secondDate);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1823654912 ^ -1823561130), thirdDate);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-2000289735 ^ -2000324093), MapToggle((string)rows[i].Values[50]));
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224265103), (string)rows[i].Values[51]);
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105743605), (string)rows[i].Values[52]);
                                // recordId comes from the Values[1] lookup and is bound last.
                                command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31189286), recordId);

                                command.ExecuteNonQuery();
                                rows[i].AddResult = ValdaLor.Forms.AddDBResult.Update;
                            }
                            else
                            {
                                rows[i].AddResult = ValdaLor.Forms.AddDBResult.Ignored;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        rows[i].AddResult = ValdaLor.Forms.AddDBResult.Fail;
                        rows[i].Desc = Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504707475);
                    }
                }
            }


            // The connection is closed once after all rows, and the method reports true whatever
            // the individual outcomes were.
            DataAccess.DataHelper.MainConnection.Close();
            return true;
        }

        /// <summary>
        /// Returns one of two lookup texts. Only an exact, case-sensitive match with the first
        /// lookup text gives the first result; any other value, including null or an empty cell,
        /// gives the second. SaveKind2Rows uses it for Values[20].
        /// </summary>
        private static object MapFlag(string value)
        {
            if (value == Strings.StringLookup.Lookup(1642317394 << 4 ^ 507494854))
            {
                return Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725599502);
            }
            else
            {
                return Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85557838);
            }
        }

        /// <summary>
        /// Translates Values[5] for both layouts. Two specific texts each map to their own result,
        /// compared with case-sensitive string equality. Anything else, including null, becomes an
        /// empty string rather than an error.
        /// </summary>
        private static object MapKind(string value)
        {
            if (value == Strings.StringLookup.Lookup(-2003487257 ^ -2003405065))
            {
                return Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727355872);
            }
            else if (value == Strings.StringLookup.Lookup(1394794025 ^ 1394711821))
            {
                return Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382343257);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Turns cell text into the text of a whole number. Int32.TryParse returns false for null,
        /// empty, non-numeric or out-of-range text, leaving number at 0. Examples: "42" gives "42",
        /// " 7 " gives "7" because the default style allows surrounding spaces, "3.5" and "abc"
        /// both give "0", and a value beyond Int32 range also gives "0".
        /// </summary>
        private static object ToIntText(string value)
        {
            int number = 0;
            // When TryParse succeeds, number already holds the parsed value, and Parse on the same
            // text produces that same value.
            if (System.Int32.TryParse(value, out number))
                number = System.Int32.Parse(value);
            // The result stays a string, so AddWithValue binds it as text, not as an integer.
            return number.ToString();
        }


        /// <summary>
        /// Checks value against several lookup texts in order and returns the first match's result.
        /// Two of the branches each accept either of two inputs. The fallback returns the same
        /// lookup as the branch at 802, so unrecognised or null input is stored just like those two
        /// inputs.
        /// </summary>
        private static object MapChoiceA(string value)
        {
            if (value == Strings.StringLookup.Lookup(559193677 ^ 559364793))
            {
                return Strings.StringLookup.Lookup(2024106954 ^ 2024197950);
            }
            if (value == Strings.StringLookup.Lookup(876662852 ^ 876836174))
            {
                return Strings.StringLookup.Lookup(1663411617 ^ 1663434923);
            }
            if (value == Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -341000507))
            {
                return Strings.StringLookup.Lookup(2100587739 ^ 2100808131);
            }
            if (value == Strings.StringLookup.Lookup(-1772053787 ^ -1771846231) || value == Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285005801))
            {
                return Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644559360);
            }
            if (value == Strings.StringLookup.Lookup(~22690189 ^ -22650064) || value == Strings.StringLookup.Lookup(2128312169 ^ 2128138803))
            {
                return Strings.StringLookup.Lookup(830003018 ^ 830173704);
            }
            if (value == Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571765403))
            {
                return Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112532025);
            }
            if (value == Strings.StringLookup.Lookup(-846930342 << 2 ^ 907074798))
            {
                return Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939222884);
            }

            return Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644559360);

        }

        /// <summary>
        /// Either of two input texts gives the first result; every other value, including null,
        /// gives the second. Both layouts use it, at Values[20] in Kind1 and Values[30] in Kind2.
        /// </summary>
        private static object MapSwitch(string value)
        {
            if (value == Strings.StringLookup.Lookup(-1629534323 ^ -1629691375) || value == Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939222866))
            {
                return Strings.StringLookup.Lookup(2135267997 ^ 2135310081);
            }
            return Strings.StringLookup.Lookup(1906049854 ^ 1906268498);
        }

        /// <summary>
        /// A chain of seventeen single-value checks on Values[39], tried top to bottom with
        /// case-sensitive equality. The first match wins. Input matching none of them, including
        /// null or an empty cell, gets the lookup text returned at the end.
        /// </summary>
        private static object MapChoiceB(string value)
        {
            if (value == Strings.StringLookup.Lookup(~-1750034660 ^ 1749863713))
            {
                return Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312137087);
            }
            if (value == Strings.StringLookup.Lookup(52198636 ^ 52418870))
            {
                return Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -341000697);
            }
            if (value == Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055246571))
            {
                return Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919114296);
            }
            if (value == Strings.StringLookup.Lookup(-578667607 ^ -578708047))
            {
                return Strings.StringLookup.Lookup(559193677 ^ 559364181);
            }
            if (value == Strings.StringLookup.Lookup(1328762817 ^ 1328605689))
            {
                return Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651771313);
            }
            if (value == Strings.StringLookup.Lookup(617303486 ^ 617147366))
            {
                return Strings.StringLookup.Lookup(-187324359 << 1 ^ -374802902);
            }
            if (value == Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105773959))
            {
                return Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485964906);
            }
            if (value == Strings.StringLookup.Lookup(1079238550 ^ 1079015906))
            {
                return Strings.StringLookup.Lookup(395924449 ^ 396031381);
            }
            if (value == Strings.StringLookup.Lookup(-1798085353 ^ -1798257783))
            {
                return Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511492355);
            }
            if (value == Strings.StringLookup.Lookup(52198636 ^ 52419118))
            {
                return Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1188032715);
            }
            if (value == Strings.StringLookup.Lookup(-1506937551 ^ -1506913323))
            {
                return Strings.StringLookup.Lookup(2128312169 ^ 2128138637);
            }
            if (value == Strings.StringLookup.Lookup(1328762817 ^ 1328605493))
            {
                return Strings.StringLookup.Lookup(322992122 << 5 ^ 1745705396);
            }
            if (value == Strings.StringLookup.Lookup(2024106954 ^ 2024197326))
            {
                return Strings.StringLookup.Lookup(601326409 ^ 601105485);
            }
            if (value == Strings.StringLookup.Lookup(1764068568 ^ 1764109260))
            {
                return Strings.StringLookup.Lookup(-611853266 ^ -612074694);
            }
            if (value == Strings.StringLookup.Lookup(-2003487257 ^ -2003397941))
            {
                return Strings.StringLookup.Lookup(559193677 ^ 559364449);
            }
            if (value == Strings.StringLookup.Lookup(1381404704 ^ 1381316382))
            {
                return Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156776016);
            }
            if (value == Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285005205))
            {
                return Strings.StringLookup.Lookup(-1798085353 ^ -1798258107);
            }
            if (value == Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694012895))
            {
                return Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31083626);
            }

            return Strings.StringLookup.Lookup(619731841 ^ 619920319);
        }

        /// <summary>
        /// Maps Values[41]. Five checks, one of which accepts either of two inputs, with a default
        /// for anything else. The inputs are compared exactly, so differences in case or extra
        /// spaces fall to the default.
        /// </summary>
        private static object MapChoiceC(string value)
        {
            if (value == Strings.StringLookup.Lookup(619731841 ^ 619763909))
            {
                return Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105888872);
            }
            if (value == Strings.StringLookup.Lookup(1995763990 ^ 1995921000))
            {
                return Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694012927);
            }
            if (value == Strings.StringLookup.Lookup(-1699505938 ^ -1699725504))
            {
                return Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055246009);
            }
            if (value == Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5551391) || value == Strings.StringLookup.Lookup(1559098692 ^ 1559125326))
            {
                return Strings.StringLookup.Lookup(~-1750034660 ^ 1749860585);
            }
            if (value == Strings.StringLookup.Lookup(-23804674 ^ -23630762))
            {
                return Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132852961);
            }
            return Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523411533);
        }

        /// <summary>
        /// Maps Values[42] through six single-value checks tried in order, returning a fixed lookup
        /// text when none match.
        /// </summary>
        private static object MapChoiceD(string value)
        {
            if (value == Strings.StringLookup.Lookup(1030190469 ^ 1029969359))
            {
                return Strings.StringLookup.Lookup(2129416022 ^ 2129604380);
            }
            if (value == Strings.StringLookup.Lookup(689264228 ^ 689372964))
            {
                return Strings.StringLookup.Lookup(-1939163508 ^ -1939267636);
            }
            if (value == Strings.StringLookup.Lookup(2128312169 ^ 2128141863))
            {
                return Strings.StringLookup.Lookup(830003018 ^ 830176772);
            }
            if (value == Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644498410))
            {
                return Strings.StringLookup.Lookup(1764068568 ^ 1764107650);
            }
            if (value == Strings.StringLookup.Lookup(1764068568 ^ 1764107698))
            {
                return Strings.StringLookup.Lookup(-846930342 << 2 ^ 907071490);
            }
            if (value == Strings.StringLookup.Lookup(1381404704 ^ 1381363742))
            {
                return Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5534451);
            }

            return Strings.StringLookup.Lookup(1816610964 ^ 1816406238);

        }

        /// <summary>
        /// Maps Values[43] through five single-value checks, with a default lookup text for any
        /// other value, including null.
        /// </summary>
        private static object MapChoiceE(string value)
        {
            if (value == Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364812264))
            {
                return Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240980011);
            }
            if (value == Strings.StringLookup.Lookup(1973879806 ^ 1973725830))
            {
                return Strings.StringLookup.Lookup(~22690189 ^ -22647030);
            }
            if (value == Strings.StringLookup.Lookup(385232044 ^ 385189152))
            {
                return Strings.StringLookup.Lookup(~-1751100720 ^ 1750860963);
            }

            if (value == Strings.StringLookup.Lookup(1328762817 ^ 1328604827))
            {
                return Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97441081);
            }
            if (value == Strings.StringLookup.Lookup(876662852 ^ 876837342))
            {
                return Strings.StringLookup.Lookup(-2003487257 ^ -2003395459);
            }

            return Strings.StringLookup.Lookup(1497746464 ^ 1497803902);
        }

        /// <summary>
        /// Maps Values[44]. Seven of its ten branches each accept either of two input texts for the
        /// same result, and the last three accept one text each. Anything unmatched returns the
        /// default at the end.
        /// </summary>
        private static object MapChoiceF(string value)
        {
            if (value == Strings.StringLookup.Lookup(~290223424 ^ -290256389) || value == Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092689672))
            {
                return Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285006689);
            }
            if (value == Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415301722) || value == Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511495763))
            {
                return Strings.StringLookup.Lookup(-2126235505 ^ -2126016191);
            }
            if (value == Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092689082) || value == Strings.StringLookup.Lookup(419326159 ^ 419283711))
            {
                return Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31741474);
            }
            if (value == Strings.StringLookup.Lookup(689264228 ^ 689372200) || value == Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534105030))
            {
                return Strings.StringLookup.Lookup(-1939163508 ^ -1939268394);
            }
            if (value == Strings.StringLookup.Lookup(-2000289735 ^ -2000311723) || value == Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092688938))
            {
                return Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090142750);
            }
            if (value == Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120215759) || value == Strings.StringLookup.Lookup(-611853266 ^ -612075666))
            {
                return Strings.StringLookup.Lookup(2018995296 ^ 2018821920);
            }
            if (value == Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534104588) || value == Strings.StringLookup.Lookup(361801021 ^ 361959109))
            {
                return Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1502033844);
            }
            if (value == Strings.StringLookup.Lookup(361801021 ^ 361957707))
            {
                return Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635549062);
            }
            if (value == Strings.StringLookup.Lookup(322992122 << 5 ^ 1745703810))
            {
                return Strings.StringLookup.Lookup(-1772053787 ^ -1771882969);
            }
            if (value == Strings.StringLookup.Lookup(1230958206 << 1 ^ -1833012756))
            {
                return Strings.StringLookup.Lookup(-2003487257 ^ -2003396361);
            }

            return Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336654845);
        }

        /// <summary>
        /// Maps Values[45] through five single-value checks and a default. Like the other Choice
        /// mappers, it returns object, so the caller binds whatever text comes back.
        /// </summary>
        private static object MapChoiceG(string value)
        {
            if (value == Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224318641))
            {
                return Strings.StringLookup.Lookup(1906049854 ^ 1906290260);
            }
            if (value == Strings.StringLookup.Lookup(159332225 ^ 159143923))
            {
                return Strings.StringLookup.Lookup(1642317394 << 4 ^ 507446610);
            }
            if (value == Strings.StringLookup.Lookup(-1685063782 ^ -1685300708))
            {
                return Strings.StringLookup.Lookup(-846930342 << 2 ^ 907072750);
            }
            if (value == Strings.StringLookup.Lookup(-1338806415 ^ -1339027633))
            {
                return Strings.StringLookup.Lookup(876662852 ^ 876851322);
            }
            if (value == Strings.StringLookup.Lookup(-712976130 ^ -712805024))
            {
                return Strings.StringLookup.Lookup(~-1750034660 ^ 1749861757);
            }

            return Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156823812);
        }

        /// <summary>
        /// One exact input text gives the first result; everything else, including an empty cell,
        /// gives the second. Both layouts use it: Kind1 at Values[27], Kind2 at Values[50].
        /// </summary>
        private static object MapToggle(string value)
        {
            if (value == Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049362771))
            {
                return Strings.StringLookup.Lookup(-995025195 >> 2 ^ -248518119);
            }
            return Strings.StringLookup.Lookup(559193677 ^ 559400073);
        }
        #endregion
    }
}
