/*
 * Turns payment and check records into formatted report text for receipts. Each public method
 * loads records through Finance.FinanceFill or Check.CheckFill, builds a title list and a list of
 * string rows, then writes captions, header cells and body cells into a StringBuilder between
 * fixed pieces read from Strings.StringLookup.Lookup. The payment builders sum the loaded prices
 * and collect the checks of matching payments, with CheckTag set to the payment ID. They pass
 * those checks to one of the private check-table builders, which add their own total row. After
 * the tables, the payment builders may add balance lines that compare Now_Debtor and Now_PreDebtor
 * with that sum, each gated by a DisplayInfo setting equal to 2. Fonts come from
 * DisplayInfo.Fonts, copied into a five-slot array whose slot 3 styles captions, headers and
 * totals and whose slot 4 styles body cells.
 */
using System.Text;
using System.Drawing;
using System.Collections.Generic;

using ValdaLor.Classes;

namespace ReportGenerator {
	/// <summary>
	/// Holds only static builders, and each public one returns a finished string. That string can
	/// be empty, for example when CheckFill finds no checks or when no section of a payment report
	/// is enabled. Formatting is called through the full name
	/// PrintFormatting.ReceiptFormatter.FormatFontText, even though the class derives from that
	/// type.
	/// </summary>
	class ReceiptReport : PrintFormatting.ReceiptFormatter {
		/// <summary>
		/// financeID is the record key passed to Check.CheckFill. sourceType picks which check source is read: 4, 5,
		/// 17 and 18 each map to their own source. Any other sourceType leaves the source empty and passes
		/// that empty value on to CheckFill.
		/// </summary>
		public static string BuildCheckTableReport(int financeID, int sourceType) {
			// Starts empty so that any sourceType other than the four tested values reaches
			// CheckFill with an empty source string.
			string checkSource = "";
			if (sourceType == 4)
				checkSource = Strings.StringLookup.Lookup(-712976130 ^ -712918782);
			else if (sourceType == 5)
				checkSource = Strings.StringLookup.Lookup(1764068568 ^ 1764027720);
			else if (sourceType == 17)
				checkSource = Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340887421);
			else if (sourceType == 18)
				checkSource = Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725418532);

			// The empty list is replaced at once by what CheckFill returns for this source and
			// financeID. Only that returned list is used from here on.
			List<Check> checks = new List<Check>();
			checks = Check.CheckFill(checkSource, financeID);
			// An empty result returns before any table text is written, so callers get an empty
			// string rather than a header with no rows.
			if (checks.Count == 0)
				return "";

			// Title and values are parallel by position. Every row array is sized Title.Count, and
			// cell j of a row belongs under Title[j].
			List<string> Title = new List<string>();
			List<string[]> values = new List<string[]>();

			// The six titles are added in the same order as the six row cells filled below: row
			// number, CheckID, CheckNumber, CheckTo, date and price.
			Title.Add(Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727313026));
			Title.Add(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507122392));
			Title.Add(Strings.StringLookup.Lookup(812841301 ^ 812941651));
			Title.Add(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092931260));
			Title.Add(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939050582));
			// The price title is the looked-up prefix, the current CurrencyLabel.Currency and a
			// looked-up suffix. The comparisons further down rebuild such a string at that moment,
			// so the match depends on Currency not changing in between.
			Title.Add(Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85619626) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-611853266 ^ -611849288));

			// Rows follow the order of the list from CheckFill, and nothing here sorts them.
			foreach (Check c2 in checks) {
				string[] RowValue = new string[Title.Count];
				// values.Count is read before the row is added, so numbering is one-based. With
				// three checks the rows get "1", "2" and "3".
				RowValue[0] = (values.Count + 1).ToString();
				RowValue[1] = c2.CheckID.ToString();
				RowValue[2] = c2.CheckNumber;
				RowValue[3] = c2.CheckTo;
				// The date is formatted once when the row is built. The output loop then passes
				// every cell through FormatNumberByLanguage as well.
				RowValue[4] = DateFormat.PersianDateHelper.FormatDateByLanguage(c2.CheckDate);
				// ToNumberString with true turns the price into text here, so the table never sees
				// the raw number.
				RowValue[5] = ValdaLor.Code.Utils.ToNumberString(c2.CheckPrice, true);
				values.Add(RowValue);
			}

			// The whole table is built in one StringBuilder, and its text is returned as the
			// result.
			StringBuilder sb = new StringBuilder();
			// The opening piece is written before the header block, and the closing piece is
			// written after it.
			sb.Append(Strings.StringLookup.Lookup(-1506937551 ^ -1507117911));
			// Title was assigned a new list above, so this block runs every time the method gets
			// this far.
			if (Title != null) {
				sb.Append(Strings.StringLookup.Lookup(617303486 ^ 617347984));
				// Each title is compared in turn with six looked-up strings, and the first equal
				// one decides which opening piece wraps it. A title equal to none of the six adds
				// nothing to the header.
				foreach (string tit in Title) {
					if (tit == Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329581962))
						sb.Append(Strings.StringLookup.Lookup(617303486 ^ 617428442) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(619731841 ^ 619769475));
					else if (tit == Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055553263))
						sb.Append(Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504369723) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852063868));
					else if (tit == Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356154274))
						sb.Append(Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866639706) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(-1930339570 ^ -1930301940));
					else if (tit == Strings.StringLookup.Lookup(-2126235505 ^ -2126364523))
						sb.Append(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19375378) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438869));
					else if (tit == Strings.StringLookup.Lookup(1906049854 ^ 1906050958))
						sb.Append(Strings.StringLookup.Lookup(-1744126110 ^ -1743993082) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608611959));
					else if (tit == Strings.StringLookup.Lookup(-1744126110 ^ -1744170554) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(1559098692 ^ 1559085778))
						sb.Append(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919320496) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(-(1652007305) ^ -1651971211));
				}

				// This piece is written once, after all header cells and before the first body
				// row.
				sb.Append(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907267886));

				// One pass per stored row, in the order the rows were added.
				for (int i = 0; i < values.Count; i++) {
					// Each row opens with this piece and closes with the piece appended after the
					// inner loop.
					sb.Append(Strings.StringLookup.Lookup(-464532813 << 5 ^ -1980112818));

					// values[0] exists because the empty case returned earlier, and every row has
					// Title.Count cells, so values[0].Length equals the number of titles.
					for (int j = 0; j < values[0].Length; j++) {
						// A cell's wrapping is chosen by the title at the same position. A cell
						// whose title matches none of the six compared strings is left out of the
						// row.
						if (Title[j] == Strings.StringLookup.Lookup(-1527830779 ^ -1527832757))
							sb.Append(Strings.StringLookup.Lookup(830003018 ^ 830385966) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105899566));
						else if (Title[j] == Strings.StringLookup.Lookup(2136573552 >> 2 ^ 533730916))
							sb.Append(Strings.StringLookup.Lookup(2024106954 ^ 2023953326) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833550));
						else if (Title[j] == Strings.StringLookup.Lookup(-1506937551 ^ -1507095241))
							sb.Append(Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741236048) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(-(-940260233) ^ 940281483));
						else if (Title[j] == Strings.StringLookup.Lookup(395924449 ^ 396307451))
							sb.Append(Strings.StringLookup.Lookup(1230958206 << 1 ^ -1833196392) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(-1629534323 ^ -1629490545));
						else if (Title[j] == Strings.StringLookup.Lookup(1982050530 ^ 1982051410))
							sb.Append(Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477865815) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(830003018 ^ 829973064));
						else if (Title[j] == Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364897554) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-2000289735 ^ -2000275537))
							sb.Append(Strings.StringLookup.Lookup(1906049854 ^ 1905949530) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(559193677 ^ 559164239));
					}

					// Closes the current row before the next one starts.
					sb.Append(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31022450));
				}
			}

			// Written after the block whatever the block produced, pairing with the opening piece
			// above.
			sb.Append(Strings.StringLookup.Lookup(-1338806415 ^ -1338779375));

			// For three checks the result is the opening piece, the header, three rows and the
			// closing piece.
			return sb.ToString();
		}

		/// <summary>
		/// Builds a single running-text line listing the checks, rather than a table. financeID and sourceType work
		/// as in BuildCheckTableReport.
		/// </summary>
		public static string BuildCheckText(int financeID, int sourceType) {
			// Accumulates one segment per check, and the segments are trimmed and prefixed after
			// the loop.
			string text = "";

			string checkSource = "";
			// The same four sourceType values as the table builders. Any other sourceType sends an empty source to
			// CheckFill.
			if (sourceType == 4)
				checkSource = Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241111433);
			else if (sourceType == 5)
				checkSource = Strings.StringLookup.Lookup(-993879807 >> 5 ^ -30968488);
			else if (sourceType == 17)
				checkSource = Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768658209);
			else if (sourceType == 18)
				checkSource=Strings.StringLookup.Lookup(1079238550 ^ 1079163994);

			// Replaced by the CheckFill result just as in the table builders, so an empty result
			// returns "" before any text is made.
			List<Check> checks = new List<Check>();
			checks = Check.CheckFill(checkSource, financeID);
			// Without this return, the trim below would run on an empty string with a negative
			// length.
			if (checks.Count == 0)
				return "";

			// The segments follow the order of the list from CheckFill.
			for (int i = 0; i < checks.Count; i++) {
				// Each segment is a looked-up piece, the CheckNumber, another piece, the date from
				// FormatDateByLanguage, a piece, the price from ToNumberString, a piece, the
				// currency label and a closing piece. Nothing else separates one segment from the
				// next.
				text = text + Strings.StringLookup.Lookup(2100587739 ^ 2100473649) + checks[i].CheckNumber + Strings.StringLookup.Lookup(395924449 ^ 396335073) +DateFormat.PersianDateHelper.FormatDateByLanguage(checks[i].CheckDate) + Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940441499) + ValdaLor.Code.Utils.ToNumberString(checks[i].CheckPrice, true) + Strings.StringLookup.Lookup(419326159 ^ 419315867) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-710394759 >> 1 ^ -355197522);
			}

			// The last two characters of the joined text are removed before the leading piece is
			// added. checks.Count is at least one here, so text holds at least one full segment when
			// it is cut.
			text = Strings.StringLookup.Lookup(385232044 ^ 385260004) + text.Substring(0, text.Length - 2);
			// With one check the result is the leading piece followed by that check's segment
			// without its last two characters.
			return text;
		}

		/// <summary>
		/// Loads payments with Finance.FinanceFill(Financelist, FinanceCounter). It then appends,
		/// in this order, the payment table or single-payment line, the check table, the debtor
		/// balance line and the pre-debtor balance line, each only when its setting allows.
		/// Customer goes into the captions and titles, and EnglishDisplay only chooses the font
		/// set.
		/// </summary>
		public static string BuildFinanceReport(int FinanceCounter, string Financelist, string Checklist, string Customer, bool EnglishDisplay, double Now_Debtor, double Now_PreDebtor) {
			// FactorFinance, FactorFinanceDebtor and the fonts are read through dr. PreDebtor
			// further down is read again from Utils.DisplayData.
			ValdaLor.Code.DisplayInfo dr = ValdaLor.Code.Utils.DisplayData;

			// Slots 0 to 4 start from Fonts[0] to Fonts[4]. Only slots 3 and 4 are read by the
			// code below and by the check table builder.
			Font[] fo = new Font[5];
			fo[0] = dr.Fonts[0];
			fo[1] = dr.Fonts[1];
			fo[2] = dr.Fonts[2];
			fo[3] = dr.Fonts[3];
			fo[4] = dr.Fonts[4];

			// When EnglishDisplay is false all five slots are replaced from Fonts[5] to Fonts[9],
			// so DisplayInfo.Fonts must hold at least ten entries on that path.
			if (EnglishDisplay == false) {
				fo[0] = dr.Fonts[5];
				fo[1] = dr.Fonts[6];
				fo[2] = dr.Fonts[7];
				fo[3] = dr.Fonts[8];
				fo[4] = dr.Fonts[9];
			}

			// The empty list is discarded, and the record selection depends only on Financelist
			// and FinanceCounter.
			List<Finance> finances = new List<Finance>();
			finances = Finance.FinanceFill(Financelist , FinanceCounter);

			// Gathers the checks of all matching payments into one list, so a single check table
			// covers the whole report.
			List<Check> checks = new List<Check>();
			// Stays 0 when no payments load, and the pre-debtor line below then uses 0 for the
			// payment sum.
			double SumFinancePrice = 0;
			StringBuilder sb = new StringBuilder();

			// Tables and the debtor line need at least one payment. The pre-debtor line below sits
			// outside this block.
			if (finances.Count > 0) {
				List<string> Title = new List<string>();
				List<string[]> values=new List<string[]>();

				// Five titles matching the five row cells: row number, FinanceID, type, date and
				// price. Titles 1 and 2 end with Customer.
				Title.Add(Strings.StringLookup.Lookup(-2003487257 ^ -2003497559));
				Title.Add(Strings.StringLookup.Lookup(1988236148 ^ 1988417366) + Customer);
				Title.Add(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435794876) + Customer);
				Title.Add(Strings.StringLookup.Lookup(830003018 ^ 830002170));
				Title.Add(Strings.StringLookup.Lookup(559193677 ^ 559165673) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694172439));

				foreach (Finance f in finances) {
					string[] RowValue = new string[Title.Count];
					// One-based numbering taken from the row count before this row is added.
					RowValue[0] = (values.Count + 1).ToString();
					RowValue[1] = f.FinanceID.ToString();
					// GetFinanceType converts the stored type into the text shown in the type
					// column.
					RowValue[2] = Finance.GetFinanceType(f.FinanceType);
					RowValue[3] = DateFormat.PersianDateHelper.FormatDateByLanguage(f.FinanceDate);
					RowValue[4] = ValdaLor.Code.Utils.ToNumberString(f.FinancePrice, true);
					values.Add(RowValue);

					// The sum uses the raw prices, not the formatted text. Payments of 100 and 250
					// give 350.
					SumFinancePrice += f.FinancePrice;
					
					// Only payments whose FinanceType equals this looked-up value contribute
					// checks, and all others add nothing to checks.
					if (f.FinanceType == Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092790990)) {
						List<Check> tempChecks = new List<Check>();
						// Checks are read from the Checklist source keyed by this payment's
						// FinanceID.
						tempChecks = Check.CheckFill(Checklist, f.FinanceID);

						foreach (Check c2 in tempChecks) {
							// Tagging each check with its payment ID fills the third column of the
							// check table, so a check can be traced to its payment.
							c2.CheckTag = f.FinanceID;
						}

						// The tagged checks are appended in payment order after any checks from
						// earlier payments.
						checks.AddRange(tempChecks);
					}
				}

				// Only a setting of 2 writes the payment table and the check table. With other
				// values the checks are still collected, but nothing reads them.
				if (dr.FactorFinance == 2) {
					// With two or more payments a full table with a total row is written, and a
					// single payment takes the shorter branch.
					if (finances.Count > 1) {
						// Caption line above the table, made from Customer and a looked-up suffix,
						// in the header font.
						sb.Append(Strings.StringLookup.Lookup(876662852 ^ 877007996) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Customer + Strings.StringLookup.Lookup(-1535538110 ^ -1535162306))) + Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833818));
						sb.Append(Strings.StringLookup.Lookup(619731841 ^ 619769263));
						// Header cells are written one by one from Title[0] to Title[4], each in
						// font slot 3.
						sb.Append(Strings.StringLookup.Lookup(1663411617 ^ 1663290539) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[0])) + Strings.StringLookup.Lookup(361801021 ^ 361762879));
						sb.Append(Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85745036) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[1])) + Strings.StringLookup.Lookup(385232044 ^ 385259950));
						sb.Append(Strings.StringLookup.Lookup(1982050530 ^ 1982166116) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[2])) + Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -288983210));
						sb.Append(Strings.StringLookup.Lookup(-632566290 ^ -632441404) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[3])) + Strings.StringLookup.Lookup(-1823654912 ^ -1823635198));
						sb.Append(Strings.StringLookup.Lookup(2122859666 >> 4 ^ 133098819) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[4])) + Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504815453));
						sb.Append(Strings.StringLookup.Lookup(-1048495741 ^ -1048473659));

						// Each body row writes its five cells in column order in font slot 4,
						// between row-opening and row-closing pieces.
						for (int i = 0; i < values.Count; i++) {
							sb.Append(Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31935036));
							sb.Append(Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485644554) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][0])) + Strings.StringLookup.Lookup(2135267997 ^ 2135240607));
							sb.Append(Strings.StringLookup.Lookup(-298533081 ^ -298681369) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][1])) + Strings.StringLookup.Lookup(-1912051834 ^ -1912024444));
							sb.Append(Strings.StringLookup.Lookup(-1823654912 ^ -1823737606) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][2])) + Strings.StringLookup.Lookup(-777998655 ^ -778036285));
							sb.Append(Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055557009) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][3])) + Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224251097));
							sb.Append(Strings.StringLookup.Lookup(-1772053787 ^ -1771642239) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][4])) + Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049299453));
							sb.Append(Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187831887));
						}

						// Total row: a label built from Customer and the currency label, then
						// SumFinancePrice formatted with ToNumberString and
						// FormatNumberByLanguage.
						sb.Append(Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -769092939) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], Strings.StringLookup.Lookup(-1930339570 ^ -1929929098) + Customer + Strings.StringLookup.Lookup(-1506937551 ^ -1507118913) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-379150090 + -348156870 ^ -727311706)) + Strings.StringLookup.Lookup(-(-1488533023) ^ 1488974721) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(SumFinancePrice, true))) + Strings.StringLookup.Lookup(-1685063782 ^ -1685110388));
					} else if (finances.Count == 1) {
						// A single payment gets one line holding Customer and its date
						// (values[0][3]), followed by the sum. Here the sum is that payment's own
						// price.
						sb.Append(Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651598525) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 284800781) + Customer+ Strings.StringLookup.Lookup(2018995296 ^ 2018617784) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[0][3]) + Strings.StringLookup.Lookup(1394794025 ^ 1394796991)) + Strings.StringLookup.Lookup(601326409 ^ 600917719) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(SumFinancePrice, true))) + Strings.StringLookup.Lookup(-464532813 << 5 ^ -1980112778));
					}

					// Added after the payment part and only inside this setting.
					// BuildFinanceChecks adds nothing when checks is empty.
					sb.Append(BuildFinanceChecks(Customer, fo, checks));
				}

				// The debtor line is written only when this setting is 2 and at least one payment
				// loaded.
				if (dr.FactorFinanceDebtor == 2) {
					// Balance left after the listed payments. With Now_Debtor 1000 and payments
					// totalling 300 it is 700. With Now_Debtor 200 and 500 in payments it is -300.
					double dbtr=Now_Debtor-SumFinancePrice;
					string debtor="";
					// A positive balance takes one of two captions, depending on whether
					// Financelist equals either of two looked-up values.
					if (dbtr>0) {
						if (
						(Financelist == Strings.StringLookup.Lookup(2024106954 ^ 2024027372)) ||
						(Financelist == Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635664776))
						)
							debtor = Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312456523) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(1381404704 ^ 1381410742);
						else
							debtor = Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866602266) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340841397);
					} else if (dbtr<0) {
						// The sign is dropped so the amount prints as a magnitude, with the
						// direction carried by the caption. For example, -300 becomes 300.
						dbtr = dbtr * (-1);
						if (
						(Financelist == Strings.StringLookup.Lookup(-1685063782 ^ -1685149508)) ||
						(Financelist == Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329539008))
						)
							debtor = Strings.StringLookup.Lookup(1973879806 ^ 1973536218) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(876662852 ^ 876668882);
						else
							debtor = Strings.StringLookup.Lookup(-1772053787 ^ -1771675885) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1652004383);
					}

					// A balance of exactly 0 leaves debtor empty, so no line is written.
					if (debtor!="" ) {
						sb.Append(Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523560509) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], debtor) + Strings.StringLookup.Lookup(322992122 << 5 ^ 1745369822) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(dbtr, true))) + Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768679529));
					}
				}
			}

			// Sits outside the payment block, so it can run with no payments loaded, and
			// SumFinancePrice is then 0. It needs both the exact Financelist value and PreDebtor
			// equal to 2.
			if (
			(Financelist == Strings.StringLookup.Lookup(601326409 ^ 601283695)) &&
			(ValdaLor.Code.Utils.DisplayData.PreDebtor == 2)
			) {
				// Now_PreDebtor is added on top of the debtor balance. For example, 1000 minus 300
				// plus 150 gives 850.
				double dbtr = Now_Debtor-SumFinancePrice+Now_PreDebtor;
				string debtor = "";
				// The sign test truncates toward zero. A balance of 0.6 or -0.4 becomes 0, so no
				// line is written, while the debtor test above compares the double directly.
				if ((long)dbtr > 0) {
					debtor = Strings.StringLookup.Lookup(-298533081 ^ -298681999) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(~22690189 ^ -22679068);
				}else if ((long)dbtr < 0) {
					// Negated after the sign test, so the printed amount is the magnitude,
					// including any fraction that ToNumberString keeps.
					dbtr = dbtr * (-1);
					debtor = Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837627192) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-2099190044 ^ -2099195534);
				}

				// Empty only when the truncated balance was 0.
				if (debtor!="") {
					sb.Append(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939395026) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], debtor) + Strings.StringLookup.Lookup(-627983815 >> 2 ^ -157111536) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(dbtr, true))) + Strings.StringLookup.Lookup(1906049854 ^ 1906095400));
				}
			}

			// Can be empty, for example when no payments load and the pre-debtor condition fails.
			return sb.ToString();
		}

		/// <summary>
		/// Builds the same numbered check table as BuildCheckTableReport, with its own captions and
		/// markup. financeID and sourceType have the same meaning.
		/// </summary>
		public static string BuildCheckListReport(int financeID, int sourceType) {
			string checkSource = "";
			// Only sourceType values 4, 5, 17 and 18 select a source. Any other sourceType reads with an empty
			// source.
			if (sourceType == 4)
				checkSource = Strings.StringLookup.Lookup(617303486 ^ 617229378);
			else if (sourceType == 5)
				checkSource = Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435752456);
			else if (sourceType == 17)
				checkSource = Strings.StringLookup.Lookup(~290223424 ^ -290264607);
			else if (sourceType == 18)
				checkSource = Strings.StringLookup.Lookup(1230958206 << 1 ^ -1833124048);

			List<Check> checks=new List<Check>();
			// CheckFill's result replaces the empty list, and the method returns "" below when it
			// holds no checks.
			checks = Check.CheckFill(checkSource, financeID);
			if (checks.Count == 0)
				return "";

			// Each row array is sized to Title.Count, so row cells and titles line up by position.
			List<string> Title = new List<string>();
			List<string[]> values = new List<string[]>();

			// The six titles follow the row order below: number, CheckID, CheckNumber, CheckTo,
			// date and price.
			Title.Add(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608996883));
			Title.Add(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507159446));
			Title.Add(Strings.StringLookup.Lookup(-1823654912 ^ -1823737138));
			Title.Add(Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85728228));
			Title.Add(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311553604));
			// The price title embeds the current CurrencyLabel.Currency between two looked-up
			// pieces.
			Title.Add(Strings.StringLookup.Lookup(181297543 + 1296148396 ^ 1477889595) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-(852083578) ^ -852096240));

			foreach (Check c2 in checks) {
				string[] RowValue = new string[Title.Count];
				// Read before the add, so the first check is numbered "1".
				RowValue[0] = (values.Count + 1).ToString();
				RowValue[1] = c2.CheckID.ToString();
				RowValue[2] = c2.CheckNumber;
				RowValue[3] = c2.CheckTo;
				// The date is formatted at row build time, and FormatNumberByLanguage is applied
				// again at output.
				RowValue[4] = DateFormat.PersianDateHelper.FormatDateByLanguage(c2.CheckDate);
				RowValue[5] = ValdaLor.Code.Utils.ToNumberString(c2.CheckPrice, true);
				values.Add(RowValue);
			}

			StringBuilder sb = new StringBuilder();
			// Opening piece of the whole result, paired with the closing piece appended at the
			// end.
			sb.Append(Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5362517));

			// Always true here because Title was just created.
			if (Title != null) {
				sb.Append(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852063576));

				// A title is written only if it equals one of the six compared strings. The first
				// match decides the wrapping.
				foreach (string tit in Title) {
					if (tit == Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939415428))
						sb.Append(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303378565) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(-1718308644 ^ -1718352418));
					else if (tit == Strings.StringLookup.Lookup(-464532813 << 5 ^ -1979739946))
						sb.Append(Strings.StringLookup.Lookup(1328762817 ^ 1328887717) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(1046447736 ^ 1046426490));
					else if (tit == Strings.StringLookup.Lookup(-1535538110 ^ -1535161716))
						sb.Append(Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694321381) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(297802909 ^ 297839007));
					else if (tit == Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303402507))
						sb.Append(Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240650257) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039234770));
					else if (tit == Strings.StringLookup.Lookup(1079238550 ^ 1079318890))
						sb.Append(Strings.StringLookup.Lookup(-1594088424 ^ -1594205060) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939030504));
					else if (tit == Strings.StringLookup.Lookup(-677408946 ^ -677820346) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105981205))
						sb.Append(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907346188) + DateFormat.PersianDateHelper.FormatNumberByLanguage(tit) + Strings.StringLookup.Lookup(1046447736 ^ 1046426490));
				}

				// Separates the header cells from the first body row.
				sb.Append(Strings.StringLookup.Lookup(395924449 ^ 395961767));

				// Rows are written in the order they were built.
				for (int i = 0; i < values.Count; i++) {
					sb.Append(Strings.StringLookup.Lookup(-1699505938 ^ -1699533120));

					// Bounded by values[0].Length, which equals the title count because every row
					// has that size.
					for (int j = 0; j < values[0].Length; j++) {
						// Wrapping for cell j depends on Title[j]. A title matching none of the
						// six comparisons drops that cell from every row.
						if (Title[j] == Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049176473))
							sb.Append(Strings.StringLookup.Lookup(-1823654912 ^ -1823783836) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(1973879806 ^ 1973925628));
						else if (Title[j] == Strings.StringLookup.Lookup(-1912051834 ^ -1911643856))
							sb.Append(Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635724180) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(2100587739 ^ 2100615641));
						else if (Title[j] == Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651599175))
							sb.Append(Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635831904) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837204658));
						else if (Title[j] == Strings.StringLookup.Lookup(1328762817 ^ 1328908587))
							sb.Append(Strings.StringLookup.Lookup(297802909 ^ 298214649) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(-1912051834 ^ -1912024444));
						else if (Title[j] == Strings.StringLookup.Lookup(419326159 ^ 418950707) )
							sb.Append(Strings.StringLookup.Lookup(654629713 >> 3 ^ 82240270) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(-1629534323 ^ -1629490545));
						else if (Title[j] == Strings.StringLookup.Lookup(~290223424 ^ -290107977) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(2018995296 ^ 2018991094))
							sb.Append(Strings.StringLookup.Lookup(876662852 ^ 877045792) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][j]) + Strings.StringLookup.Lookup(1046447736 ^ 1046426490));
					}

					// Closes the current row.
					sb.Append(Strings.StringLookup.Lookup(-1798085353 ^ -1798057135));
				}
			}

			// Closing piece, appended after the table block.
			sb.Append(Strings.StringLookup.Lookup(-1594088424 ^ -1594060168));

			// Empty only through the early return when no checks were found.
			return sb.ToString();
		}

		/// <summary>
		/// English layout of BuildFinanceReport. Checklist takes part in two things: it is the
		/// check source, and it picks the debt caption, which labels the tables where the
		/// local-language layout has Customer. Customer is passed only to BuildFinanceChecksEn.
		/// </summary>
		public static string BuildFinanceReportEn(int FinanceCounter, string Financelist, string Checklist, string Customer, bool EnglishDisplay, double Now_Debtor, double Now_PreDebtor) {
			// debt starts with one caption and switches to the other only when Checklist equals
			// one specific value. It then labels the payment table, the totals and the check table.
			string debt = Strings.StringLookup.Lookup(159332225 ^ 158986395);
			// An exact string comparison, so any other Checklist value, including null, keeps the
			// first caption.
			if (Checklist == Strings.StringLookup.Lookup(689264228 ^ 689190900))
				debt = Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940440743);

			// DisplayInfo is read once here for the fonts and both Factor settings.
			ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;

			// Five font slots: Fonts[0] to Fonts[4] by default, replaced below by Fonts[5] to
			// Fonts[9] when EnglishDisplay is false.
			Font[] fo = new Font[5];
			fo[0] = di.Fonts[0];
			fo[1] = di.Fonts[1];
			fo[2] = di.Fonts[2];
			fo[3] = di.Fonts[3];
			fo[4] = di.Fonts[4];

			if (EnglishDisplay == false) {
				fo[0] = di.Fonts[5];
				fo[1] = di.Fonts[6];
				fo[2] = di.Fonts[7];
				fo[3] = di.Fonts[8];
				fo[4] = di.Fonts[9];
			}

			List<Finance> finances = new List<Finance>();
			// Same loading as BuildFinanceReport, so both layouts list the same payments for the
			// same arguments.
			finances = Finance.FinanceFill(Financelist, FinanceCounter);

			List<Check> checks = new List<Check>();
			double SumFinancePrice = 0;
			StringBuilder sb = new StringBuilder();

			if (finances.Count > 0) {
				List<string> Title = new List<string>();
				List<string[]> values = new List<string[]>();

				// Five titles in the row order below. The two built from debt take the place of
				// the Customer titles.
				Title.Add(Strings.StringLookup.Lookup(-611853266 ^ -612284088));
				// These two titles are built from debt, where the local-language layout has
				// Customer.
				Title.Add(debt + Strings.StringLookup.Lookup(-627983815 >> 2 ^ -157111884));
				Title.Add(debt + Strings.StringLookup.Lookup(-416880767 ^ -417324855));
				Title.Add(Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312456769));
				// The price title joins a looked-up prefix, CurrencyLabel.Currency and a looked-up
				// suffix.
				Title.Add(Strings.StringLookup.Lookup(-1699505938 ^ -1699389466) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644598054));

				foreach (Finance f in finances) {
					string[] RowValue = new string[Title.Count];
					RowValue[0] = (values.Count + 1).ToString();
					RowValue[1] = f.FinanceID.ToString();
					// Uses GetFinanceTypeEn for the type column, where the other payment builders
					// use GetFinanceType.
					RowValue[2] = Finance.GetFinanceTypeEn(f.FinanceType);
					RowValue[3] = DateFormat.PersianDateHelper.FormatDateByLanguage(f.FinanceDate);
					RowValue[4] = ValdaLor.Code.Utils.ToNumberString(f.FinancePrice, true);
					values.Add(RowValue);

					// Raw prices are summed for the total row and the balance lines. For example,
					// 120 and 80 give 200.
					SumFinancePrice += f.FinancePrice;

					// Only payments with this looked-up FinanceType contribute checks to the
					// English check table.
					if (f.FinanceType == Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488530035)) {
						List<Check> tempChecks = new List<Check>();
						// Checklist is the source string here as well, so one value both picks
						// debt above and selects where checks are read.
						tempChecks = Check.CheckFill(Checklist, f.FinanceID);

						foreach (Check c2 in tempChecks) {
							// Sets the payment ID that BuildFinanceChecksEn shows in its third
							// column.
							c2.CheckTag = f.FinanceID;
						}

						checks.AddRange(tempChecks);
					}
				}

				// A setting of 2 enables the payment part and the check table, and other values
				// skip both.
				if (di.FactorFinance == 2) {
					if (finances.Count > 1) {
						// The caption is debt, passed through FormatNumberByLanguage, in font slot
						// 3.
						sb.Append(Strings.StringLookup.Lookup(2122859666 >> 4 ^ 133054577) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(debt)) + Strings.StringLookup.Lookup(-1930339570 ^ -1930302184));
						sb.Append(Strings.StringLookup.Lookup(297802909 ^ 297839283));
						sb.Append(Strings.StringLookup.Lookup(-2126235505 ^ -2126360187) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[0])) + Strings.StringLookup.Lookup(-1594088424 ^ -1594060518));
						sb.Append(Strings.StringLookup.Lookup(419326159 ^ 418965581) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[1])) + Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504815453));
						sb.Append(Strings.StringLookup.Lookup(2122859666 >> 4 ^ 133054671) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[2])) + Strings.StringLookup.Lookup(-1211302887 ^ -1211348709));
						sb.Append(Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187655203) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[3])) + Strings.StringLookup.Lookup(1982050530 ^ 1982006752));
						sb.Append(Strings.StringLookup.Lookup(1973879806 ^ 1973512948) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[4])) + Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285198277));
						sb.Append(Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635488322));

						// Five body cells per payment, in font slot 4, wrapped by row pieces.
						for (int i = 0; i < values.Count; i++) {
							sb.Append(Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833826));
							sb.Append(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092931270) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][0])) + Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477491761));
							sb.Append(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837626736) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][1])) + Strings.StringLookup.Lookup(-1535538110 ^ -1535559360));
							sb.Append(Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485680532) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][2])) + Strings.StringLookup.Lookup(-611853266 ^ -611882708));
							sb.Append(Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120556367) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][3])) + Strings.StringLookup.Lookup(830003018 ^ 829973064));
							sb.Append(Strings.StringLookup.Lookup(~-1751100720 ^ 1750717771) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][4])) + Strings.StringLookup.Lookup(-632566290 ^ -632588052));
							sb.Append(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092747496));
						}

						// The total label is built from debt and the currency label, followed by
						// the formatted SumFinancePrice.
						sb.Append(Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523560509) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224116365) + debt + Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285165479) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112625879)) + Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356173370) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(SumFinancePrice, true))) + Strings.StringLookup.Lookup(-1772053787 ^ -1772081933));
					} else if (finances.Count == 1) {
						// The single-payment branch puts debt and the payment's date into one
						// line, followed by the sum, which equals that payment's price.
						sb.Append(Strings.StringLookup.Lookup(159332225 ^ 158986933) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], Strings.StringLookup.Lookup(435620426 ^ 435277112) + debt + Strings.StringLookup.Lookup(1559098692 ^ 1558917830) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[0][3]) + Strings.StringLookup.Lookup(-1772053787 ^ -1772049037)) + Strings.StringLookup.Lookup(1764068568 ^ 1763920198) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(SumFinancePrice, true))) + Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112593239));
					}

					// The check table is labelled with debt, and Customer becomes the unused
					// caption argument of the English check table.
					sb.Append(BuildFinanceChecksEn(Customer, fo, checks, debt));
				}

				// The same debtor balance logic as BuildFinanceReport, with its own looked-up
				// captions.
				if (di.FactorFinanceDebtor == 2) {
					// For example, Now_Debtor 900 and payments of 200 leave 700, shown with a
					// positive-balance caption.
					double dbtr = Now_Debtor - SumFinancePrice;
					string debtor = "";
					if (dbtr > 0) {
						if (
						(Financelist == Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768669529)) ||
						(Financelist == Strings.StringLookup.Lookup(654629713 >> 3 ^ 81918738))
						)
							debtor = Strings.StringLookup.Lookup(2129416022 ^ 2129299648) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312035115);
						else
							debtor = Strings.StringLookup.Lookup(2100587739 ^ 2100472607) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382520555);
					} else if (dbtr < 0) {
						// For example, -150 becomes 150, and the caption chosen below carries the
						// direction.
						dbtr = dbtr * (-1);
						if (
						(Financelist == Strings.StringLookup.Lookup(-1699505938 ^ -1699559480)) ||
						(Financelist == Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039322024))
						)
							debtor = Strings.StringLookup.Lookup(-2003487257 ^ -2003570141) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(830003018 ^ 830005468);
						else
							debtor = Strings.StringLookup.Lookup(435620426 ^ 435277276) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727311706);
					}

					// A zero balance leaves debtor empty and writes no line.
					if (debtor != "") {
						sb.Append(Strings.StringLookup.Lookup(1079238550 ^ 1079319202) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], debtor) + Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919302742) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(dbtr, true))) + Strings.StringLookup.Lookup(619731841 ^ 619769239));
					}
				}
			}

			// Runs regardless of the payment count, and uses the sum of 0 when no payments loaded.
			if (
			(Financelist == Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501938538)) &&
			(ValdaLor.Code.Utils.DisplayData.PreDebtor == 2)
			) {
				// For example, Now_Debtor 500 minus 500 plus Now_PreDebtor 40 gives 40, so the
				// positive caption is used.
				double dbtr = Now_Debtor - SumFinancePrice + Now_PreDebtor;
				string debtor = "";
				// The cast truncates toward zero, so a balance strictly between -1 and 1 produces
				// no line.
				if ((long)dbtr > 0) {
					debtor = Strings.StringLookup.Lookup(1906049854 ^ 1905968330) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132690911);
				} else if ((long)dbtr < 0) {
					dbtr = dbtr * (-1);
					debtor = Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866602772) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(322992122 << 5 ^ 1745799382);
				}

				if (debtor != "") {
					sb.Append(Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039099620) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], debtor) + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866601632) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(dbtr, true))) + Strings.StringLookup.Lookup(-1035863727 ^ -1035907257));
				}
			}

			// Pieces appear in the order payment part, check table, debtor line, pre-debtor line,
			// each possibly absent.
			return sb.ToString();
		}

		/// <summary>
		/// Same flow as BuildFinanceReport, but it always uses font entries 10 to 14, takes no
		/// EnglishDisplay flag, and writes its check table through BuildSummaryChecks.
		/// </summary>
		public static string BuildFinanceSummary(int FinanceCounter, string Financelist, string Checklist, string Customer, double Now_Debtor, double Now_PreDebtor) {
			ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;

			Font[] fo = new Font[5];
			// Fonts[10] to Fonts[14] are used unconditionally, so DisplayInfo.Fonts must hold at
			// least fifteen entries.
			fo[0] = di.Fonts[10];
			fo[1] = di.Fonts[11];
			fo[2] = di.Fonts[12];
			fo[3] = di.Fonts[13];
			fo[4] = di.Fonts[14];

			List<Finance> finances = new List<Finance>();
			// Payments are loaded from Financelist and FinanceCounter exactly as in the other
			// payment builders.
			finances = Finance.FinanceFill(Financelist, FinanceCounter);

			List<Check> checks = new List<Check>();
			double SumFinancePrice = 0;
			StringBuilder sb = new StringBuilder();

			if (finances.Count > 0) {
				List<string> Title = new List<string>();
				List<string[]> values = new List<string[]>();

				Title.Add(Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105984397));
				Title.Add(Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477456877));
				// Only Title[2] carries Customer in this layout, and the other titles are fixed
				// lookups.
				Title.Add(Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -289405320) + Customer);
				Title.Add(Strings.StringLookup.Lookup(1663411617 ^ 1663410449));
				Title.Add(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31016340) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837172262));

				// Builds one five-cell row per payment, numbered from 1, and adds its price to the
				// running sum.
				foreach (Finance f in finances) {
					string[] RowValue = new string[Title.Count];
					RowValue[0] = (values.Count + 1).ToString();
					RowValue[1] = f.FinanceID.ToString();
					RowValue[2] = Finance.GetFinanceType(f.FinanceType);
					RowValue[3] = DateFormat.PersianDateHelper.FormatDateByLanguage(f.FinanceDate);
					RowValue[4] = ValdaLor.Code.Utils.ToNumberString(f.FinancePrice, true);
					values.Add(RowValue);

					SumFinancePrice += f.FinancePrice;

					// Payments equal to this looked-up type contribute their checks, each tagged
					// with the payment ID.
					if (f.FinanceType == Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608634649)) {
						List<Check> tempChecks = new List<Check>();
						tempChecks = Check.CheckFill(Checklist, f.FinanceID);

						foreach (Check c2 in tempChecks) {
							c2.CheckTag = f.FinanceID;
						}

						checks.AddRange(tempChecks);
					}
				}

				// A setting of 2 writes the table or single line, followed by the summary check
				// table.
				if (di.FactorFinance == 2) {
					if (finances.Count > 1) {
						// Caption made from Customer and a looked-up suffix, written above the
						// header.
						sb.Append(Strings.StringLookup.Lookup(1906049854 ^ 1905970010) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Customer + Strings.StringLookup.Lookup(-416880767 ^ -417324035))) + Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725407742));
						sb.Append(Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651972007));
						sb.Append(Strings.StringLookup.Lookup(2100587739 ^ 2100430289) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[0])) + Strings.StringLookup.Lookup(601326409 ^ 601306699));
						sb.Append(Strings.StringLookup.Lookup(-632566290 ^ -632468116) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[1])) + Strings.StringLookup.Lookup(2024106954 ^ 2024136392));
						sb.Append(Strings.StringLookup.Lookup(830003018 ^ 830386016) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[2])) + Strings.StringLookup.Lookup(756291079 >> 1 ^ 378191361));
						sb.Append(Strings.StringLookup.Lookup(-416880767 ^ -417292373) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[3])) + Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852063868));
						sb.Append(Strings.StringLookup.Lookup(-1211302887 ^ -1211466597) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[4])) + Strings.StringLookup.Lookup(-1939163508 ^ -1939209330));
						sb.Append(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507302758));

						// One row per payment, each of the five cells formatted in font slot 4.
						for (int i = 0; i < values.Count; i++) {
							sb.Append(Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -288983942));
							sb.Append(Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488932475) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][0])) + Strings.StringLookup.Lookup(-233643148 ^ -233679242));
							sb.Append(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940441417) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][1])) + Strings.StringLookup.Lookup(1764068568 ^ 1764047322));
							sb.Append(Strings.StringLookup.Lookup(-1939163508 ^ -1939026422) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][2])) + Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112593475));
							sb.Append(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092931112) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][3])) + Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105899566));
							sb.Append(Strings.StringLookup.Lookup(559193677 ^ 559045261) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][4])) + Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340807969));
							sb.Append(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939029668));
						}

						// The total row appears only in this branch with two or more payments,
						// labelled with Customer and the currency label.
						sb.Append(Strings.StringLookup.Lookup(-1594088424 ^ -1594195728) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], Strings.StringLookup.Lookup(756291079 >> 1 ^ 378326651) + Customer + Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312456499) +ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312035115)) + Strings.StringLookup.Lookup(-416880767 ^ -417316059) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(SumFinancePrice, true))) + Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329616338));
					} else if (finances.Count == 1) {
						// A single payment gets one line holding Customer and its date, then its
						// price as the sum.
						sb.Append(Strings.StringLookup.Lookup(-23804674 ^ -23961578) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], Strings.StringLookup.Lookup(-416880767 ^ -417324469) + Customer + Strings.StringLookup.Lookup(~290223424 ^ -290107599) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[0][3]) + Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362473605)) + Strings.StringLookup.Lookup(1906049854 ^ 1905960858) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(SumFinancePrice, true))) + Strings.StringLookup.Lookup(1230958206 << 1 ^ -1833080086));
					}

					// Writes nothing when no matching payment produced checks.
					sb.Append(BuildSummaryChecks(Customer, fo, checks));
				}

				if (di.FactorFinanceDebtor == 2) {
					// Balance after the listed payments. A positive or negative result picks its
					// caption below, and 0 writes nothing.
					double dbtr = Now_Debtor - SumFinancePrice;
					string debtor = "";
					if (dbtr > 0) {
						if (
						(Financelist == Strings.StringLookup.Lookup(-632566290 ^ -632646968)) ||
						(Financelist == Strings.StringLookup.Lookup(559193677 ^ 559283765))
						)
							debtor = Strings.StringLookup.Lookup(-712976130 ^ -712631032) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-464532813 << 5 ^ -1980145162);
						else
							debtor = Strings.StringLookup.Lookup(1191804040 + 173049134 ^ 1365034898) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-(1652007305) ^ -1652004383);
					} else if (dbtr < 0) {
						// Made positive before printing. For example, -75 prints as 75.
						dbtr = dbtr * (-1);
						if (
						(Financelist == Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940205231)) ||
						(Financelist == Strings.StringLookup.Lookup(-1338806415 ^ -1338896631))
						)
							debtor = Strings.StringLookup.Lookup(297802909 ^ 298244793) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132690911);
						else
							debtor = Strings.StringLookup.Lookup(617303486 ^ 617449544) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534140426);
					}

					if (debtor != "") {
						sb.Append(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435770240) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], debtor) + Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415497540) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(dbtr, true))) + Strings.StringLookup.Lookup(2128312169 ^ 2128331135));
					}
				}
			}

			// Outside the payment block, so a matching Financelist with PreDebtor 2 still yields a
			// line when no payments load.
			if (
			(Financelist == Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644690326)) &&
			(ValdaLor.Code.Utils.DisplayData.PreDebtor == 2)
			) {
				double dbtr = Now_Debtor - SumFinancePrice + Now_PreDebtor;
				string debtor = "";
				// The truncating cast means 0.9 counts as zero and adds no line.
				if ((long)dbtr > 0) {
					debtor = Strings.StringLookup.Lookup(-(1652007305) ^ -1651599327) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-779443986 - -1885419413 ^ 1105981205);
				} else if ((long)dbtr < 0) {
					dbtr = dbtr * (-1);
					debtor = Strings.StringLookup.Lookup(2136573552 >> 2 ^ 533767956) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19000036);
				}

				if (debtor != "") {
					sb.Append(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837602136) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], debtor) + Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329488740) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(dbtr, true))) + Strings.StringLookup.Lookup(-1685063782 ^ -1685110388));
				}
			}

			// Returns only the parts whose settings and data allowed them.
			return sb.ToString();
		}

		/// <summary>
		/// Same flow as BuildFinanceSummary, using font entries 10 to 14 and the payment layout
		/// pieces, but the check table comes from BuildTableChecks.
		/// </summary>
		public static string BuildFinanceTable(int FinanceCounter, string Financelist, string Checklist, string Customer, double Now_Debtor, double Now_PreDebtor) {
			ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;

			Font[] fo = new Font[5];
			// Fonts[10] to Fonts[14] are used whatever the display language.
			fo[0] = di.Fonts[10];
			fo[1] = di.Fonts[11];
			fo[2] = di.Fonts[12];
			fo[3] = di.Fonts[13];
			fo[4] = di.Fonts[14];

			List<Finance> finances = new List<Finance>();
			finances = Finance.FinanceFill(Financelist, FinanceCounter);

			List<Check> checks = new List<Check>();
			double SumFinancePrice = 0;
			StringBuilder sb = new StringBuilder();

			if (finances.Count > 0) {
				List<string> Title = new List<string>();
				List<string[]> values = new List<string[]>();

				Title.Add(Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727314882));
				Title.Add(Strings.StringLookup.Lookup(-1823654912 ^ -1823668514));
				// Only this title embeds Customer.
				Title.Add(Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501714528) + Customer);
				Title.Add(Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501862140));
				Title.Add(Strings.StringLookup.Lookup(1559098692 ^ 1559059424) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(1394794025 ^ 1394796991));

				foreach (Finance f in finances) {
					string[] RowValue = new string[Title.Count];
					// Row numbers start at 1 and follow FinanceFill order.
					RowValue[0] = (values.Count + 1).ToString();
					RowValue[1] = f.FinanceID.ToString();
					RowValue[2] = Finance.GetFinanceType(f.FinanceType);
					RowValue[3] = DateFormat.PersianDateHelper.FormatDateByLanguage(f.FinanceDate);
					RowValue[4] = ValdaLor.Code.Utils.ToNumberString(f.FinancePrice, true);
					values.Add(RowValue);

					SumFinancePrice += f.FinancePrice;

					// Checks are gathered only from payments whose type equals this looked-up
					// value.
					if (f.FinanceType == Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918952872)) {
						List<Check> tempChecks = new List<Check>();
						tempChecks = Check.CheckFill(Checklist, f.FinanceID);

						foreach (Check c2 in tempChecks) {
							// Each check is stamped with its payment's FinanceID for the check
							// table's third column.
							c2.CheckTag = f.FinanceID;
						}

						checks.AddRange(tempChecks);
					}
				}

				// Settings other than 2 skip the payment part and the check table.
				if (di.FactorFinance == 2) {
					if (finances.Count > 1) {
						// Caption above the table, made from Customer and a looked-up suffix, in
						// font slot 3.
						sb.Append(Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120535837) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Customer + Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336858151))) + Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364899744));
						sb.Append(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374610340));
						sb.Append(Strings.StringLookup.Lookup(617303486 ^ 617424052) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[0])) + Strings.StringLookup.Lookup(756291079 >> 1 ^ 378191361));
						sb.Append(Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523520515) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[1])) + Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837204658));
						sb.Append(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939410024) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[2])) + Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320991237));
						sb.Append(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939410024) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[3])) + Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091295214));
						sb.Append(Strings.StringLookup.Lookup(-416880767 ^ -417306877) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[4])) + Strings.StringLookup.Lookup(-1211302887 ^ -1211348709));
						sb.Append(Strings.StringLookup.Lookup(-1629534323 ^ -1629490741));

						// Writes the five body cells of each payment in column order.
						for (int i = 0; i < values.Count; i++) {
							sb.Append(Strings.StringLookup.Lookup(52198636 ^ 52218562));
							sb.Append(Strings.StringLookup.Lookup(-632566290 ^ -632441462) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][0])) + Strings.StringLookup.Lookup(654629713 >> 3 ^ 81800808));
							sb.Append(Strings.StringLookup.Lookup(1559098692 ^ 1558940960) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][1])) + Strings.StringLookup.Lookup(876662852 ^ 876635462));
							sb.Append(Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224115995) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][2])) + Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311926206));
							sb.Append(Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727651856) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][3])) + Strings.StringLookup.Lookup(-1594088424 ^ -1594060518));
							sb.Append(Strings.StringLookup.Lookup(-1718308644 ^ -1718455268) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[i][4])) + Strings.StringLookup.Lookup(~-1750034660 ^ 1750064609));
							sb.Append(Strings.StringLookup.Lookup(1394794025 ^ 1394763887));
						}

						// Total row with the formatted SumFinancePrice, written only when there
						// are two or more payments.
						sb.Append(Strings.StringLookup.Lookup(876662852 ^ 877032990) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], Strings.StringLookup.Lookup(395924449 ^ 396334745) + Customer + Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312456499) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571597941)) + Strings.StringLookup.Lookup(1995763990 ^ 1995593138) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(SumFinancePrice, true))) + Strings.StringLookup.Lookup(1046447736 ^ 1046425710));
					} else if (finances.Count == 1) {
						// A single payment shows one line with Customer, its date and its price as
						// the total.
						sb.Append(Strings.StringLookup.Lookup(876662852 ^ 877032990) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], Strings.StringLookup.Lookup(-1048495741 ^ -1048052663) + Customer + Strings.StringLookup.Lookup(-2003487257 ^ -2003570583) + DateFormat.PersianDateHelper.FormatNumberByLanguage(values[0][3]) + Strings.StringLookup.Lookup(1559098692 ^ 1559085778)) + Strings.StringLookup.Lookup(-677408946 ^ -677827606) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(SumFinancePrice, true))) + Strings.StringLookup.Lookup(52198636 ^ 52218618));
					}

					// Empty when no checks were collected.
					sb.Append(BuildTableChecks(Customer, fo, checks));
				}

				if (di.FactorFinanceDebtor == 2) {
					// For example, Now_Debtor 400 with payments of 400 gives 0, and no debtor line
					// follows.
					double dbtr = Now_Debtor - SumFinancePrice;
					string debtor = "";
					if (dbtr > 0) {
						if (
						(Financelist == Strings.StringLookup.Lookup(-2126235505 ^ -2126157911)) ||
						(Financelist == Strings.StringLookup.Lookup(-23804674 ^ -23747450))
						)
							debtor = Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523560703) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241059811);
						else
							debtor = Strings.StringLookup.Lookup(-1527830779 ^ -1528176351) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(1988236148 ^ 1988240610);
					} else if (dbtr < 0) {
						// The sign is removed before printing, so -60 prints as 60.
						dbtr = dbtr * (-1);
						if (
						(Financelist == Strings.StringLookup.Lookup(2128312169 ^ 2128226383)) ||
						(Financelist == Strings.StringLookup.Lookup(~-1750034660 ^ 1749944475))
						)
							debtor = Strings.StringLookup.Lookup(-1535538110 ^ -1535161754) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(297802909 ^ 297806603);
						else
							debtor = Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651598463) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435667970);
					}

					if (debtor != "") {
						sb.Append(Strings.StringLookup.Lookup(830003018 ^ 830370064) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], debtor) + Strings.StringLookup.Lookup(1642317394 << 4 ^ 507167108) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(dbtr, true))) + Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651971999));
					}
				}
			}

			// Checked after the payment block whether or not payments loaded.
			if (
			(Financelist == Strings.StringLookup.Lookup(297802909 ^ 297878459)) &&
			(ValdaLor.Code.Utils.DisplayData.PreDebtor == 2)
			) {
				double dbtr = Now_Debtor - SumFinancePrice + Now_PreDebtor;
				string debtor = "";
				// Compares the truncated balance, so only magnitudes of at least 1 produce a line.
				if ((long)dbtr > 0) {
					debtor = Strings.StringLookup.Lookup(559193677 ^ 559044635) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415074930);
				} else if ((long)dbtr < 0) {
					dbtr = dbtr * (-1);
					debtor = Strings.StringLookup.Lookup(-632566290 ^ -632485018) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364866592);
				}

				if (debtor != "") {
					sb.Append(Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091421366) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], debtor) + Strings.StringLookup.Lookup(-611853266 ^ -612271990) + PrintFormatting.ReceiptFormatter.FormatFontText(fo[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(dbtr, true))) + Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187831839));
				}
			}

			// The result joins whichever sections were written, and may be empty.
			return sb.ToString();
		}

		#region Private Methods

		/// <summary>
		/// Builds the check table for BuildFinanceSummary. It writes a caption from caption, seven
		/// header cells in font slot 3, one seven-cell row per check in slot 4, and a total row
		/// when there is more than one check. f must hold at least five fonts.
		/// </summary>
		private static string BuildSummaryChecks(string caption, Font[] f, List<Check> checks) {
			// No checks means no caption and no table at all.
			if (checks.Count == 0)
				return "";

			StringBuilder sb = new StringBuilder();
			List<string> Title = new List<string>();
			List<string[]> values = new List<string[]>();

			// Seven titles in row order: number, CheckID, CheckTag, CheckNumber, CheckTo, date and
			// price. The third title ends with caption.
			Title.Add(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415069930));
			Title.Add(Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320957401));
			Title.Add(Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635755986) + caption);
			Title.Add(Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120556495));
			Title.Add(Strings.StringLookup.Lookup(-1744126110 ^ -1743992968));
			Title.Add(Strings.StringLookup.Lookup(1497746464 ^ 1497745552));
			Title.Add(Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312073753) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725374590));

			// Running total of raw CheckPrice values, used only by the total row.
			double Sum = 0;
			for (int i = 0; i < checks.Count; i++) {
				string[] RowValue=new string[Title.Count];
				// Numbered from the loop index, so the first check is "1".
				RowValue[0] = (i + 1).ToString();
				RowValue[1] = checks[i].CheckID.ToString();
				// CheckTag holds the payment ID that the calling builder stored.
				RowValue[2] = checks[i].CheckTag.ToString();
				RowValue[3] = checks[i].CheckNumber;
				RowValue[4] = checks[i].CheckTo;
				RowValue[5] = DateFormat.PersianDateHelper.FormatDateByLanguage(checks[i].CheckDate);
				RowValue[6] = ValdaLor.Code.Utils.ToNumberString(checks[i].CheckPrice, true);
				values.Add(RowValue);
				// For checks of 100, 250 and 50, Sum ends at 400.
				Sum += checks[i].CheckPrice;
			}

			// Caption line built from a looked-up piece, caption and a suffix, written before the
			// header row.
			sb.Append(Strings.StringLookup.Lookup(1663411617 ^ 1663266245) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Strings.StringLookup.Lookup(-611853266 ^ -612297594) + caption + Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608634127))) + Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340808245));
			sb.Append(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092747408));
			// Header cells are written in title order from Title[0] to Title[6].
			sb.Append(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919324354) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[0])) + Strings.StringLookup.Lookup(395924449 ^ 395962083));
			sb.Append(Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091374054) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[1])) + Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415108326));
			sb.Append(Strings.StringLookup.Lookup(-464532813 << 5 ^ -1979760790) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[2])) + Strings.StringLookup.Lookup(-846930342 << 2 ^ 907267178));
			sb.Append(Strings.StringLookup.Lookup(2100587739 ^ 2100489305) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[3])) + Strings.StringLookup.Lookup(-1506937551 ^ -1506983885));
			sb.Append(Strings.StringLookup.Lookup(1906049854 ^ 1905949460) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[4])) + Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534172830));
			sb.Append(Strings.StringLookup.Lookup(1046447736 ^ 1046081394) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[5])) + Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852063868));
			sb.Append(Strings.StringLookup.Lookup(-1823654912 ^ -1823753086) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[6])) + Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382487167));
			sb.Append(Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049298617));

			// One row per check in list order, each cell passed through FormatNumberByLanguage.
			for (int j = 0; j < values.Count; j++) {
				sb.Append(Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485791552));
				sb.Append(Strings.StringLookup.Lookup(-1823654912 ^ -1823783836) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][0])) + Strings.StringLookup.Lookup(2018995296 ^ 2019023202));
				sb.Append(Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382144281) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][1])) + Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608611959));
				sb.Append(Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725227916) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][2])) + Strings.StringLookup.Lookup(-2099190044 ^ -2099227674));
				sb.Append(Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382114749) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][3])) + Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -18966648));
				sb.Append(Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651628303) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][4])) + Strings.StringLookup.Lookup(-1048495741 ^ -1048474495));
				sb.Append(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311513308) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][5])) + Strings.StringLookup.Lookup(812841301 ^ 812797015));
				sb.Append(Strings.StringLookup.Lookup(-1629534323 ^ -1629912243) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][6])) + Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285198277));
				sb.Append(Strings.StringLookup.Lookup(-416880767 ^ -416919097));
			}

			// A single check gets no total row, since the total would just repeat its price. With
			// 100, 250 and 50 the row shows 400.
			if (checks.Count > 1)
				sb.Append(Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382090133) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -289404178) + caption + Strings.StringLookup.Lookup(876662852 ^ 877008330) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435667970)) + Strings.StringLookup.Lookup(1995763990 ^ 1995593138) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(Sum, true))) + Strings.StringLookup.Lookup(-846930342 << 2 ^ 907267966));

			// Holds the caption, header, rows and any total row.
			return sb.ToString();
		}

		/// <summary>
		/// Check table for BuildFinanceTable. Its columns and total rule are the same as
		/// BuildSummaryChecks, but it uses its own looked-up captions and pieces. Font slot 3 is
		/// used for captions and headers, slot 4 for cells.
		/// </summary>
		private static string BuildTableChecks(string caption, Font[] f, List<Check> checks) {
			// Returns "" so BuildFinanceTable appends nothing when no checks were collected.
			if (checks.Count == 0)
				return "";

			StringBuilder sb = new StringBuilder();
			List<string> Title = new List<string>();
			List<string[]> values = new List<string[]>();

			Title.Add(Strings.StringLookup.Lookup(-1048495741 ^ -1048503667));
			Title.Add(Strings.StringLookup.Lookup(1629920559 ^ 1629923313));
			// The third title, over the CheckTag column, ends with caption.
			Title.Add(Strings.StringLookup.Lookup(-2099190044 ^ -2098847034) + caption);
			Title.Add(Strings.StringLookup.Lookup(1629920559 ^ 1629545769));
			Title.Add(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919320530));
			Title.Add(Strings.StringLookup.Lookup(~-1750034660 ^ 1750035539));
			Title.Add(Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31937206) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(2018995296 ^ 2018991094));

			// Sum of raw check prices for the closing total row.
			double Sum = 0;
			for (int i = 0; i < checks.Count; i++) {
				string[] RowValue = new string[Title.Count];
				// One-based numbering from the loop index.
				RowValue[0] = (i + 1).ToString();
				RowValue[1] = checks[i].CheckID.ToString();
				// CheckTag identifies the payment each check came from.
				RowValue[2] = checks[i].CheckTag.ToString();
				RowValue[3] = checks[i].CheckNumber;
				RowValue[4] = checks[i].CheckTo;
				RowValue[5] = DateFormat.PersianDateHelper.FormatDateByLanguage(checks[i].CheckDate);
				RowValue[6] = ValdaLor.Code.Utils.ToNumberString(checks[i].CheckPrice, true);
				values.Add(RowValue);
				Sum += checks[i].CheckPrice;
			}

			// Caption above the table, combining caption with looked-up pieces.
			sb.Append(Strings.StringLookup.Lookup(2129416022 ^ 2129299330) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Strings.StringLookup.Lookup(-2126235505 ^ -2126319577) + caption + Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725377938))) + Strings.StringLookup.Lookup(619731841 ^ 619769239));
			sb.Append(Strings.StringLookup.Lookup(2100587739 ^ 2100615925));
			sb.Append(Strings.StringLookup.Lookup(-1772053787 ^ -1771637777) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[0])) + Strings.StringLookup.Lookup(-1718308644 ^ -1718352418));
			sb.Append(Strings.StringLookup.Lookup(1764068568 ^ 1763960274) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[1])) + Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320991237));
			sb.Append(Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1106013222) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[2])) + Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120145611));
			sb.Append(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19379328) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[3])) + Strings.StringLookup.Lookup(-777998655 ^ -778036285));
			sb.Append(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303374827) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[4])) + Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940281483));
			sb.Append(Strings.StringLookup.Lookup(-712976130 ^ -712592908) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[5])) + Strings.StringLookup.Lookup(1995763990 ^ 1995719700));
			sb.Append(Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504425181) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[6])) + Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105948033));
			sb.Append(Strings.StringLookup.Lookup(-777998655 ^ -778037113));

			// Each row writes seven cells in column order, then closes.
			for (int j = 0; j < values.Count; j++) {
				sb.Append(Strings.StringLookup.Lookup(~22690189 ^ -22712228));
				sb.Append(Strings.StringLookup.Lookup(2024106954 ^ 2023953326) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][0])) + Strings.StringLookup.Lookup(-1685063782 ^ -1685110120));
				sb.Append(Strings.StringLookup.Lookup(-777998655 ^ -777595227) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][1])) + Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311926206));
				sb.Append(Strings.StringLookup.Lookup(-1527830779 ^ -1528209567) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][2])) + Strings.StringLookup.Lookup(-1048495741 ^ -1048474495));
				sb.Append(Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320843107) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][3])) + Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091295214));
				sb.Append(Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336830527) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][4])) + Strings.StringLookup.Lookup(559193677 ^ 559164239));
				sb.Append(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507125060) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][5])) + Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156968052));
				sb.Append(Strings.StringLookup.Lookup(1230958206 << 1 ^ -1833232324) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][6])) + Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112593475));
				sb.Append(Strings.StringLookup.Lookup(1663411617 ^ 1663374311));
			}

			// The total row is added only for two or more checks. For example, 300 and 200 give a
			// row showing 500.
			if (checks.Count > 1)
				sb.Append(Strings.StringLookup.Lookup(617303486 ^ 617475044) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], Strings.StringLookup.Lookup(1079238550 ^ 1079318316) + caption + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866601648) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866786472)) + Strings.StringLookup.Lookup(-464532813 << 5 ^ -1979714876) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(Sum, true))) + Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768679529));

			// Empty only through the early return.
			return sb.ToString();
		}

		/// <summary>
		/// Check table for BuildFinanceReport, built in the same seven-column way as the other
		/// private builders, with its own looked-up pieces. It writes a caption, the header, one
		/// row per check and a total for more than one check.
		/// </summary>
		private static string BuildFinanceChecks(string caption, Font[] f, List<Check> checks) {
			// No checks gives an empty string, so BuildFinanceReport adds nothing.
			if (checks.Count == 0)
				return "";

			StringBuilder sb = new StringBuilder();
			List<string> Title = new List<string>();
			List<string[]> values = new List<string[]>();

			Title.Add(Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644600574));
			Title.Add(Strings.StringLookup.Lookup(-1685063782 ^ -1685487518));
			// The column holding CheckTag is titled with a looked-up piece followed by caption.
			Title.Add(Strings.StringLookup.Lookup(~-1751100720 ^ 1750690061) + caption);
			Title.Add(Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049122041));
			Title.Add(Strings.StringLookup.Lookup(361801021 ^ 362208551));
			Title.Add(Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285177463));
			Title.Add(Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725405516) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-464532813 << 5 ^ -1980145162));

			// Sum of raw prices for the total row.
			double Sum = 0;
			for (int i = 0; i < checks.Count; i++) {
				string[] RowValue = new string[Title.Count];
				RowValue[0] = (i + 1).ToString();
				RowValue[1] = checks[i].CheckID.ToString();
				// The payment ID stamped by BuildFinanceReport.
				RowValue[2] = checks[i].CheckTag.ToString();
				RowValue[3] = checks[i].CheckNumber;
				RowValue[4] = checks[i].CheckTo;
				RowValue[5] = DateFormat.PersianDateHelper.FormatDateByLanguage(checks[i].CheckDate);
				RowValue[6] = ValdaLor.Code.Utils.ToNumberString(checks[i].CheckPrice, true);
				values.Add(RowValue);
				Sum += checks[i].CheckPrice;
			}

			// Caption line built from caption between looked-up pieces, in font slot 3.
			sb.Append(Strings.StringLookup.Lookup(1663411617 ^ 1663263129) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Strings.StringLookup.Lookup(1906049854 ^ 1905970070) + caption + Strings.StringLookup.Lookup(~-1751100720 ^ 1751101269))) + Strings.StringLookup.Lookup(-1594088424 ^ -1594060274));
			sb.Append(Strings.StringLookup.Lookup(-677408946 ^ -677430944));
			sb.Append(Strings.StringLookup.Lookup(1559098692 ^ 1558944846) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[0])) + Strings.StringLookup.Lookup(559193677 ^ 559164239));
			sb.Append(Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866643508) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[1])) + Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97372513));
			sb.Append(Strings.StringLookup.Lookup(830003018 ^ 830389824) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[2])) + Strings.StringLookup.Lookup(297802909 ^ 297839007));
			sb.Append(Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -769114485) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[3])) + Strings.StringLookup.Lookup(-1535538110 ^ -1535559360));
			sb.Append(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919302990) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[4])) + Strings.StringLookup.Lookup(-1823654912 ^ -1823635198));
			sb.Append(Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120550219) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[5])) + Strings.StringLookup.Lookup(654629713 >> 3 ^ 81800808));
			sb.Append(Strings.StringLookup.Lookup(2128312169 ^ 2128420451) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[6])) + Strings.StringLookup.Lookup(-1629534323 ^ -1629490545));
			sb.Append(Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187831887));

			// Cells are wrapped per column and formatted in font slot 4.
			for (int j = 0; j < values.Count; j++) {
				sb.Append(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090209468));
				sb.Append(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907346188) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][0])) + Strings.StringLookup.Lookup(1629920559 ^ 1629890605));
				sb.Append(Strings.StringLookup.Lookup(1230958206 << 1 ^ -1833196392) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][1])) + Strings.StringLookup.Lookup(-464532813 << 5 ^ -1980112030));
				sb.Append(Strings.StringLookup.Lookup(-1699505938 ^ -1699356534) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][2])) + Strings.StringLookup.Lookup(1079238550 ^ 1079208596));
				sb.Append(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507125060) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][3])) + Strings.StringLookup.Lookup(-846930342 << 2 ^ 907267178));
				sb.Append(Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320864765) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][4])) + Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97372513));
				sb.Append(Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741265908) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][5])) + Strings.StringLookup.Lookup(1816610964 ^ 1816657302));
				sb.Append(Strings.StringLookup.Lookup(1381404704 ^ 1381034052) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][6])) + Strings.StringLookup.Lookup(~-280075468 ^ 280046025));
				sb.Append(Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312067835));
			}

			// For a single check no total row is added, and for two checks of 80 and 20 it shows
			// 100.
			if (checks.Count > 1)
				sb.Append(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919302912) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092910620) + caption + Strings.StringLookup.Lookup(1995763990 ^ 1995584664) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(1973879806 ^ 1973892200)) + Strings.StringLookup.Lookup(-632566290 ^ -632485776) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(Sum, true))) + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753832));

			return sb.ToString();
		}

		/// <summary>
		/// English check table for BuildFinanceReportEn. debt labels the CheckTag column, the
		/// caption and the total, so caption is not read anywhere in the body. The column layout
		/// and total rule match the other check builders.
		/// </summary>
		private static string BuildFinanceChecksEn(string caption, Font[] f, List<Check> checks, string debt) {
			// Returns "" for an empty list, so the English report adds no check section.
			if (checks.Count == 0)
				return "";

			StringBuilder sb = new StringBuilder();

			List<string> Title = new List<string>();
			List<string[]> values = new List<string[]>();
			Title.Add(Strings.StringLookup.Lookup(619731841 ^ 620154599));
			Title.Add(Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651599519));
			// The CheckTag column title is debt followed by a looked-up piece.
			Title.Add(debt + Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461610756));
			Title.Add(Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224112885));
			Title.Add(Strings.StringLookup.Lookup(-1823654912 ^ -1823738550));
			Title.Add(Strings.StringLookup.Lookup(-1211302887 ^ -1211483419));
			Title.Add(Strings.StringLookup.Lookup(-1930339570 ^ -1929929722) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(~-1751100720 ^ 1751095993));
			// Running total of raw check prices.
			double Sum = 0;

			for (int i = 0; i < checks.Count; i++) {
				string[] RowValue = new string[Title.Count];
				// Numbering starts at 1 for the first check.
				RowValue[0] = (i + 1).ToString();
				RowValue[1] = checks[i].CheckID.ToString();
				// Shows the payment ID stored in CheckTag by BuildFinanceReportEn.
				RowValue[2] = checks[i].CheckTag.ToString();
				RowValue[3] = checks[i].CheckNumber;
				RowValue[4] = checks[i].CheckTo;
				RowValue[5] = DateFormat.PersianDateHelper.FormatDateByLanguage(checks[i].CheckDate);
				RowValue[6] = ValdaLor.Code.Utils.ToNumberString(checks[i].CheckPrice, true);
				values.Add(RowValue);
				Sum += checks[i].CheckPrice;
			}

			// Caption line made from debt and a looked-up suffix.
			sb.Append(Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635755976) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(debt + Strings.StringLookup.Lookup(-298533081 ^ -298682757))) + Strings.StringLookup.Lookup(1629920559 ^ 1629891385));
			sb.Append(Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768679505));
			sb.Append(Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091374054) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[0])) + Strings.StringLookup.Lookup(812841301 ^ 812797015));
			sb.Append(Strings.StringLookup.Lookup(2129416022 ^ 2129274460) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[1])) + Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635489030));
			sb.Append(Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112252491) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[2])) + Strings.StringLookup.Lookup(1497746464 ^ 1497725218));
			sb.Append(Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919324354) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[3])) + Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435634838));
			sb.Append(Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049155705) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[4])) + Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534172830));
			sb.Append(Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112213955) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[5])) + Strings.StringLookup.Lookup(-1048495741 ^ -1048474495));
			sb.Append(Strings.StringLookup.Lookup(2136573552 >> 2 ^ 533727382) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(Title[6])) + Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435634838));
			sb.Append(Strings.StringLookup.Lookup(~-1750034660 ^ 1750064805));

			// Seven cells per check, each formatted through FormatNumberByLanguage in font slot 4.
			for (int j = 0; j < values.Count; j++) {
				sb.Append(Strings.StringLookup.Lookup(1764068568 ^ 1764047606));
				sb.Append(Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091377800) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][0])) + Strings.StringLookup.Lookup(322992122 << 5 ^ 1745766978));
				sb.Append(Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112248613) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][1])) + Strings.StringLookup.Lookup(2100587739 ^ 2100615641));
				sb.Append(Strings.StringLookup.Lookup(-298533081 ^ -298662077) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][2])) + Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477491761));
				sb.Append(Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312412377) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][3])) + Strings.StringLookup.Lookup(2135267997 ^ 2135240607));
				sb.Append(Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461611204) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][4])) + Strings.StringLookup.Lookup(361801021 ^ 361762879));
				sb.Append(Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741265908) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][5])) + Strings.StringLookup.Lookup(689264228 ^ 689300326));
				sb.Append(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1609020689) + PrintFormatting.ReceiptFormatter.FormatFontText(f[4], DateFormat.PersianDateHelper.FormatNumberByLanguage(values[j][6])) + Strings.StringLookup.Lookup(-298533081 ^ -298579419));
				sb.Append(Strings.StringLookup.Lookup(~22690189 ^ -22712268));
			}

			// The total row is labelled with debt and the currency label, and appears only for two
			// or more checks. For example, 40 and 60 give 100.
			if (checks.Count > 1)
				sb.Append(Strings.StringLookup.Lookup(-1338806415 ^ -1338660283) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092911056) + debt + Strings.StringLookup.Lookup(-(852083578) ^ -852429320) + ValdaLor.Controls.CurrencyLabel.Currency + Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415074930)) + Strings.StringLookup.Lookup(-(523379465) ^ -523560599) + PrintFormatting.ReceiptFormatter.FormatFontText(f[3], DateFormat.PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.ToNumberString(Sum, true))) + Strings.StringLookup.Lookup(-710394759 >> 1 ^ -355162070));

			// The finished table, appended by BuildFinanceReportEn after its payment part.
			return sb.ToString();
		}
		#endregion
	}

}
