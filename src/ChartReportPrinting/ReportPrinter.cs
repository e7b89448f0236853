/*
 * Assembles report pages as markup strings. BuildReportHeader picks fonts, styles and logo size
 * for either A4 or the smaller page and builds the shared header. BuildChartReport and
 * BuildTableReport start from that header, then add a title row, a chart or table, optional
 * contact lines and a footer. Every literal fragment comes from Strings.StringLookup, while
 * colors, fonts and flags come from the shared ValdaLor.Code.Utils.DisplayData settings. The
 * header has to be built first because it hands back, through out parameters, the fonts and footer
 * style that the later steps use.
 */
namespace ChartReportPrinting;

using DateFormat;
using PrintFormatting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

internal class ReportPrinter : ReceiptFormatter
{
	/// <summary>
	/// Returns a single looked-up fragment, which BuildReportHeader appends among its other fixed
	/// pieces.
	/// </summary>
	private static string GetHeadFragment()
	{
		return Strings.StringLookup.Lookup(-578667607 ^ -578697659);
	}

	/// <summary>
	/// Callers rely on a fixed role for each slot of fonts: fonts[1] is used for the phone text,
	/// fonts[2] for the address, fonts[3] for titles, column heads and totals, and fonts[4] is
	/// passed to DescribeFont. footerStyle is only consumed later by BuildFooterBlock.
	/// </summary>
	public static string BuildReportHeader(bool isA4, out Font[] fonts, out string footerStyle)
	{
		var displayInfo = ValdaLor.Code.Utils.DisplayData;
		// The A4 set copies DisplayData.Fonts[0..4]. The branch below swaps in Fonts[5..9], so the
		// smaller page needs at least ten entries in DisplayData.Fonts.
		fonts = new Font[5];
		fonts[0] = displayInfo.Fonts[0];
		fonts[1] = displayInfo.Fonts[1];
		fonts[2] = displayInfo.Fonts[2];
		fonts[3] = displayInfo.Fonts[3];
		fonts[4] = displayInfo.Fonts[4];
		// The page style, footer style, logo size and logo style start out with their A4 values.
		// When isA4 is false, the branch below overwrites all four together, so they always match
		// the chosen fonts.
		var pageStyle = Strings.StringLookup.Lookup(1988236148 ^ 1988235176);
		footerStyle = Strings.StringLookup.Lookup(-1772053787 ^ -1772059107);
		var logoSize = displayInfo.LogoSizeA4;
		var logoStyle = Strings.StringLookup.Lookup(-2000289735 ^ -2000245085);
		if (!isA4)
		{
			fonts[0] = displayInfo.Fonts[5];
			fonts[1] = displayInfo.Fonts[6];
			fonts[2] = displayInfo.Fonts[7];
			fonts[3] = displayInfo.Fonts[8];
			fonts[4] = displayInfo.Fonts[9];
			pageStyle = Strings.StringLookup.Lookup(689264228 ^ 689261220);
			footerStyle = Strings.StringLookup.Lookup(601326409 ^ 601333653);
			logoSize = displayInfo.LogoSizeA5;
			logoStyle = Strings.StringLookup.Lookup(-1772053787 ^ -1772085783);
		}

		// This is built after the page-size branch so the party block uses the fonts and logo size
		// chosen for that page.
		var partyBlock = BuildPartyBlock(fonts, logoSize);
		StringBuilder html = new();
		html.Append(Strings.StringLookup.Lookup(559193677 ^ 559165609));
		html.Append(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939027834));
		// Each display color is placed between a fixed opening fragment and a fixed closing
		// fragment. The color values are inserted as they are, with no checking.
		html.Append(Strings.StringLookup.Lookup(1497746464 ^ 1497719696) + displayInfo.BackColorEven + Strings.StringLookup.Lookup(812841301 ^ 812796245));
		html.Append(Strings.StringLookup.Lookup(-1823654912 ^ -1823634422) + displayInfo.BackColorOdd + Strings.StringLookup.Lookup(1764068568 ^ 1764048088));
		html.Append(Strings.StringLookup.Lookup(-1048495741 ^ -1048475173) + displayInfo.Line + Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725406184));
		html.Append(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435819254));
		html.Append(Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329472120));
		html.Append(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2089861996));
		html.Append(Strings.StringLookup.Lookup(419326159 ^ 419353759));
		html.Append(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571563757) + displayInfo.BackColorHeader + Strings.StringLookup.Lookup(-(-725377512) ^ 725405826));
		html.Append(Strings.StringLookup.Lookup(-1308945444 - -1005691715 ^ -303377981) + displayInfo.BackColorHeader + Strings.StringLookup.Lookup(-25727230 + 1486962492 ^ 1461198676));
		html.Append(Strings.StringLookup.Lookup(-1912051834 ^ -1912023312) + displayInfo.BackColorTitle + Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651970275));
		html.Append(Strings.StringLookup.Lookup(-2003487257 ^ -2003610925) + displayInfo.BackColorTitle + Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477490777));
		html.Append(Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488554835));
		html.Append(Strings.StringLookup.Lookup(1906049854 ^ 1905943638) + displayInfo.BackColorHeader + Strings.StringLookup.Lookup(689264228 ^ 689301262));
		html.Append(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415447676) + displayInfo.BackColorTitle + Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608612895));
		html.Append(Strings.StringLookup.Lookup(-1048495741 ^ -1048093065) + displayInfo.BackColorOdd + Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -288984258));
		html.Append(Strings.StringLookup.Lookup(1995763990 ^ 1995718852));
		// dateColor keeps its default fragment unless PrintDateColor is exactly 1; any other value
		// keeps the default.
		var dateColor = Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329616418);
		if (displayInfo.PrintDateColor == 1)
		{
			dateColor = Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768678519);
		}

		html.Append(Strings.StringLookup.Lookup(-1718308644 ^ -1718429556));
		html.Append(GetHeadFragment());
		html.Append(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837586810));
		html.Append(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571564371));
		// The logo style, page style and AppShell.AppSetup.SupportPhone are combined into one
		// appended piece. The party block follows in the next piece.
		html.Append(Strings.StringLookup.Lookup(-1685063782 ^ -1685109562) + logoStyle + Strings.StringLookup.Lookup(-233643148 ^ -233680894) + pageStyle + Strings.StringLookup.Lookup(~22690189 ^ -22711732) + AppShell.AppSetup.SupportPhone + Strings.StringLookup.Lookup(-1211302887 ^ -1211348877));
		html.Append(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852064220) + partyBlock + Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120145611));
		html.Append(Strings.StringLookup.Lookup(617303486 ^ 617348834) + logoStyle + Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768678665) + pageStyle + Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461197614) + dateColor + Strings.StringLookup.Lookup(-2003487257 ^ -2003468037));
		// The date and time are written only when PrintDate equals 2. The date comes from
		// DateTime.Today through FormatDateByLanguage, and the time from DateTime.Now with a
		// looked-up format string. Both are passed through FormatNumberByLanguage.
		if (displayInfo.PrintDate == 2)
		{
			html.Append(Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504815483) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(DateTime.Today)) + Strings.StringLookup.Lookup(1629920559 ^ 1629890663) + PersianDateHelper.FormatNumberByLanguage(DateTime.Now.ToString(Strings.StringLookup.Lookup(617303486 ^ 617347302))));
		}

		html.Append(Strings.StringLookup.Lookup(297802909 ^ 297839007));
		html.Append(Strings.StringLookup.Lookup(-23804674 ^ -23826024));
		return html.ToString();
	}

	/// <summary>
	/// Builds a page with the report header, a title row, the chart script, optional contact
	/// details and the footer. As in BuildTableReport, the chart is only built when there is
	/// data.
	/// </summary>
	public static string BuildChartReport(string title, List<string> columns, List<ValdaLor.Classes.ChartData> data, bool isA4, ValdaLor.Classes.Chart.ChartModel chartModel, int period)
	{
		var displayInfo = ValdaLor.Code.Utils.DisplayData;
		Font[] fonts;
		string footerStyle;
		// The header is built first because its out parameters supply the fonts and footer style
		// that the rest of this method uses.
		StringBuilder stringBuilder = new(BuildReportHeader(isA4, out fonts, out footerStyle));
		// The number of columns is written into the title row's markup. It is the only use of
		// columns here besides passing the list on to BuildChartScript.
		var count = columns.Count;
		stringBuilder.Append(Strings.StringLookup.Lookup(-1535538110 ^ -1535559226) + ReceiptFormatter.DescribeFont(fonts[4]) + Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340808129));
		stringBuilder.Append(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571564555) + count + Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328390282) + ReceiptFormatter.FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(title)) + Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285197521));
		stringBuilder.Append(Strings.StringLookup.Lookup(1663411617 ^ 1663374273));
		// BuildChartScript reads data[data.Count - 1], so an empty list must not reach it. With no
		// data the page has a title but no chart section.
		if (data.Count > 0)
		{
			stringBuilder.Append(BuildChartScript(columns, data, chartModel, period, isA4));
		}
		// Read is called on the shared display settings just before Tel and Address are tested, so
		// those tests see whatever Read leaves in place.
		displayInfo.Read();
		// Contact lines are added only when Tel or Address equals 3. The phone line uses fonts[1]
		// and the address line uses fonts[2], and each is followed by its own separator fragment.
		if (displayInfo.Tel == 3 || displayInfo.Address == 3)
		{
			var contact = "";
			if (displayInfo.Tel == 3)
			{
				contact = contact + ReceiptFormatter.FormatFontText(fonts[1], PersianDateHelper.FormatNumberByLanguage(displayInfo.TelText)) + Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039234712);
			}

			if (displayInfo.Address == 3)
			{
				contact = contact + ReceiptFormatter.FormatFontText(fonts[2], displayInfo.AddressText) + Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312067573);
			}

			stringBuilder.Append(Strings.StringLookup.Lookup(52198636 ^ 52218520));
			stringBuilder.Append(Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336452225) + contact + Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940281483));
			stringBuilder.Append(Strings.StringLookup.Lookup(1629920559 ^ 1629890633));
		}

		// The footer uses the footerStyle chosen for the page size in BuildReportHeader.
		stringBuilder.Append(ReceiptFormatter.BuildFooterBlock(footerStyle));
		stringBuilder.Append(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -18958688));
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Writes a title row, a header row and one row per entry in rows. An optional totals row and
	/// an optional chart follow, then the same contact and footer sections as BuildChartReport.
	/// chartData must not be null, because its Count is read without a check.
	/// </summary>
	public static string BuildTableReport(string title, List<string> columns, List<string[]> rows, string[] totals, bool isA4, List<ValdaLor.Classes.ChartData> chartData, ValdaLor.Classes.Chart.ChartModel chartModel, int period)
	{
		var displayInfo = ValdaLor.Code.Utils.DisplayData;
		Font[] fonts;
		string footerStyle;
		StringBuilder stringBuilder = new(BuildReportHeader(isA4, out fonts, out footerStyle));
		var count = columns.Count;
		stringBuilder.Append(Strings.StringLookup.Lookup(297802909 ^ 297838873) + ReceiptFormatter.DescribeFont(fonts[4]) + Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571564545));
		stringBuilder.Append(Strings.StringLookup.Lookup(-1506937551 ^ -1507090999));
		stringBuilder.Append(Strings.StringLookup.Lookup(-712976130 ^ -713003754) + count + Strings.StringLookup.Lookup(1629920559 ^ 1629550069) + ReceiptFormatter.FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(title)) + Strings.StringLookup.Lookup(-611853266 ^ -611882440));
		stringBuilder.Append(Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477492509));
		// Each column heading is passed through FormatNumberByLanguage and rendered with fonts[3].
		foreach (var column in columns)
		{
			stringBuilder.Append(Strings.StringLookup.Lookup(-1685063782 ^ -1685479792) + ReceiptFormatter.FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(column)) + Strings.StringLookup.Lookup(1394794025 ^ 1394764587));
		}

		stringBuilder.Append(Strings.StringLookup.Lookup(-1685063782 ^ -1685110308));
		stringBuilder.Append(Strings.StringLookup.Lookup(1046447736 ^ 1046081364));
		foreach (var row in rows)
		{
			stringBuilder.Append(Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651972007));
			// The cell count comes from rows[0], so every row needs at least that many cells; any
			// extra cells in longer rows are not written. An empty rows list skips the loop
			// entirely.
			for (var i = 0; i < rows[0].Length; i++)
			{
				// A cell that contains the looked-up marker is written as it is. Every other cell,
				// including a null one, is passed through FormatNumberByLanguage.
				if (row[i] != null && row[i].Contains(Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091373996)))
				{
					stringBuilder.Append(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435635652) + row[i] + Strings.StringLookup.Lookup(361801021 ^ 361762879));
				}
				else
				{
					stringBuilder.Append(Strings.StringLookup.Lookup(1995763990 ^ 1995720514) + PersianDateHelper.FormatNumberByLanguage(row[i]) + Strings.StringLookup.Lookup(619731841 ^ 619769475));
				}
			}

			stringBuilder.Append(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507302758));
		}

		// totals[0] is the label, and entries from index 1 onward are the values. Only entries
		// that are not equal to "" are written, and a null entry counts as filled.
		if (totals != null)
		{
			// Example: with 5 columns and totals ["Sum", "", "", "120", "80"], filled is 2. The
			// label cell then gets 5 - 2 = 3 and is followed by two value cells.
			var filled = 0;
			for (var i = 1; i < totals.Length; i++)
			{
				if (totals[i] != "")
				{
					filled++;
				}
			}

			// If there are as many filled totals as columns, or more, the whole totals row is left
			// out.
			if (count - filled > 0)
			{
				stringBuilder.Append(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907267200) + (count - filled) + Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382139949) + ReceiptFormatter.FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(totals[0])) + Strings.StringLookup.Lookup(~22690189 ^ -22711440));
				for (var j = 1; j < totals.Length; j++)
				{
					if (totals[j] != "")
					{
						stringBuilder.Append(Strings.StringLookup.Lookup(1988236148 ^ 1988393598) + ReceiptFormatter.FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(totals[j])) + Strings.StringLookup.Lookup(876662852 ^ 876635462));
					}
				}

				stringBuilder.Append(Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727278730));
			}
		}

		stringBuilder.Append(Strings.StringLookup.Lookup(361801021 ^ 361763677));
		// This is the same guard as in BuildChartReport, because BuildChartScript reads the last
		// element of the list.
		if (chartData.Count > 0)
		{
			stringBuilder.Append(BuildChartScript(columns, chartData, chartModel, period, isA4));
		}

		// As in BuildChartReport, Read runs before the Tel and Address checks that decide whether
		// contact lines appear.
		displayInfo.Read();
		if (displayInfo.Tel == 3 || displayInfo.Address == 3)
		{
			var contact = "";
			if (displayInfo.Tel == 3)
			{
				contact = contact + ReceiptFormatter.FormatFontText(fonts[1], PersianDateHelper.FormatNumberByLanguage(displayInfo.TelText)) + Strings.StringLookup.Lookup(-416880767 ^ -416918839);
			}

			if (displayInfo.Address == 3)
			{
				contact = contact + ReceiptFormatter.FormatFontText(fonts[2], displayInfo.AddressText) + Strings.StringLookup.Lookup(617303486 ^ 617347318);
			}

			stringBuilder.Append(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907267868));
			stringBuilder.Append(Strings.StringLookup.Lookup(-1744126110 ^ -1744172616) + contact + Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435634838));
			stringBuilder.Append(Strings.StringLookup.Lookup(-677408946 ^ -677430744));
		}

		stringBuilder.Append(ReceiptFormatter.BuildFooterBlock(footerStyle));
		stringBuilder.Append(Strings.StringLookup.Lookup(~-1751100720 ^ 1751070981));
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Builds the chart section from a header row and one row per data item, then adds the options
	/// and the chart model name. columns needs at least three entries, because columns[1] and
	/// columns[2] label the header row. data must be non-empty.
	/// </summary>
	private static string BuildChartScript(List<string> columns, List<ValdaLor.Classes.ChartData> data, ValdaLor.Classes.Chart.ChartModel chartModel, int period, bool isA4)
	{
		// The header row is named from columns[1] and columns[2]; columns[0] is not used here.
		var rows = Strings.StringLookup.Lookup(2024106954 ^ 2023948964) + columns[1] + Strings.StringLookup.Lookup(1629920559 ^ 1629549655) + columns[2] + Strings.StringLookup.Lookup(2128312169 ^ 2128420589);
		// period decides which field labels each row: 1 uses date, 2 uses month, 3 uses season, 4
		// uses year and 5 uses text. Any other value leaves only the header row.
		if (period == 1)
		{
			// Every item except the last is written with one closing fragment, and the last item
			// gets its own closing fragment after the loop. This is why data must have at least
			// one item.
			for (var i = 0; i < data.Count - 1; i++)
			{
				rows = rows + Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -341216691) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(data[i].date)) + Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112252633) + data[i].amount + Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97195459);
			}

			rows = rows + Strings.StringLookup.Lookup(1642317394 << 4 ^ 507120816) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(data[data.Count - 1].date)) + Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1609016557) + data[data.Count - 1].amount + Strings.StringLookup.Lookup(-777998655 ^ -777599125);
		}
		else if (period == 2)
		{
			// When DateLanguage is 1, months are spelled with SpellHundredsGroup; otherwise
			// SpellHundredsWithTens is used. In both cases the result then goes through
			// FormatNumberByLanguage.
			if (ValdaLor.Code.Utils.DisplayData.DateLanguage == 1)
			{
				for (var j = 0; j < data.Count - 1; j++)
				{
					rows = rows + Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504366031) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.SpellHundredsGroup(data[j].month)) + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866643622) + data[j].amount + Strings.StringLookup.Lookup(1995763990 ^ 1995610294);
				}

				rows = rows + Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328390592) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.SpellHundredsGroup(data[data.Count - 1].month)) + Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837586472) + data[data.Count - 1].amount + Strings.StringLookup.Lookup(52198636 ^ 52041030);
			}
			else
			{
				for (var k = 0; k < data.Count - 1; k++)
				{
					rows = rows + Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727694176) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.SpellHundredsWithTens(data[k].month)) + Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919324244) + data[k].amount + Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120560233);
				}

				rows = rows + Strings.StringLookup.Lookup(756291079 >> 1 ^ 378299027) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.SpellHundredsWithTens(data[data.Count - 1].month)) + Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336835011) + data[data.Count - 1].amount + Strings.StringLookup.Lookup(689264228 ^ 689127374);
			}
		}
		else if (period == 3)
		{
			// Seasons follow the same DateLanguage rule: SpellTwoDigitNumber when it is 1, and
			// SpellTensDigitNumber otherwise.
			if (ValdaLor.Code.Utils.DisplayData.DateLanguage == 1)
			{
				for (var l = 0; l < data.Count - 1; l++)
				{
					rows = rows + Strings.StringLookup.Lookup(1663411617 ^ 1663290417) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.SpellTwoDigitNumber(data[l].season)) + Strings.StringLookup.Lookup(1079238550 ^ 1079358990) + data[l].amount + Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727694192);
				}

				rows = rows + Strings.StringLookup.Lookup(-1535538110 ^ -1535121966) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.SpellTwoDigitNumber(data[data.Count - 1].season)) + Strings.StringLookup.Lookup(1973879806 ^ 1973512806) + data[data.Count - 1].amount + Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940397091);
			}
			else
			{
				for (var m = 0; m < data.Count - 1; m++)
				{
					rows = rows + Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523520665) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.SpellTensDigitNumber(data[m].season)) + Strings.StringLookup.Lookup(-1718308644 ^ -1718429372) + data[m].amount + Strings.StringLookup.Lookup(-1823654912 ^ -1823779424);
				}

				rows = rows + Strings.StringLookup.Lookup(1988236148 ^ 1988393700) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.SpellTensDigitNumber(data[data.Count - 1].season)) + Strings.StringLookup.Lookup(-995025195 >> 2 ^ -248893907) + data[data.Count - 1].amount + Strings.StringLookup.Lookup(2018995296 ^ 2018575818);
			}
		}
		else if (period == 4)
		{
			// The year is turned to text with the default ToString and then passed through
			// FormatNumberByLanguage. amount, here and in the other branches, is concatenated with
			// its default formatting.
			for (var n = 0; n < data.Count - 1; n++)
			{
				rows = rows + Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504366031) + PersianDateHelper.FormatNumberByLanguage(data[n].year.ToString()) + Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1106013364) + data[n].amount + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866643614);
			}

			rows = rows + Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504366031) + PersianDateHelper.FormatNumberByLanguage(data[data.Count - 1].year.ToString()) + Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644219692) + data[data.Count - 1].amount + Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336835057);
		}
		else if (period == 5)
		{
			for (var idx = 0; idx < data.Count - 1; idx++)
			{
				rows = rows + Strings.StringLookup.Lookup(-(-725377512) ^ 725223544) + PersianDateHelper.FormatNumberByLanguage(data[idx].text) + Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120560209) + data[idx].amount + Strings.StringLookup.Lookup(-(523379465) ^ -523520681);
			}

			rows = rows + Strings.StringLookup.Lookup(322992122 << 5 ^ 1745393360) + PersianDateHelper.FormatNumberByLanguage(data[data.Count - 1].text) + Strings.StringLookup.Lookup(-1629534323 ^ -1629934059) + data[data.Count - 1].amount + Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501754854);
		}

		var scriptStart = Strings.StringLookup.Lookup(~-1751100720 ^ 1750713501);
		var pieOption = "";
		// Pie3D adds an extra pie option and is then changed to Pie. The model name written at the
		// end is therefore Pie, with the 3D look carried by pieOption.
		if (chartModel == ValdaLor.Classes.Chart.ChartModel.Pie3D)
		{
			pieOption = Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866643586);
			chartModel = ValdaLor.Classes.Chart.ChartModel.Pie;
		}

		// The font option uses Fonts[4] for A4 and Fonts[9] otherwise. These are the same entries
		// BuildReportHeader puts in fonts[4] for each page size.
		var fontOption = Strings.StringLookup.Lookup(830003018 ^ 830389906) + ValdaLor.Code.Utils.DisplayData.Fonts[4].Size + Strings.StringLookup.Lookup(1030190469 ^ 1029774455) + ValdaLor.Code.Utils.DisplayData.Fonts[4].Name + Strings.StringLookup.Lookup(-677408946 ^ -677780130);
		if (!isA4)
		{
			fontOption = Strings.StringLookup.Lookup(756291079 >> 1 ^ 378299099) + ValdaLor.Code.Utils.DisplayData.Fonts[9].Size + Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055560933) + ValdaLor.Code.Utils.DisplayData.Fonts[9].Name + Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31424808);
		}

		// The same fontOption text is inserted four times, so every font setting in the options
		// block uses one size and one face.
		var options = Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477862187) + pieOption + Strings.StringLookup.Lookup(297802909 ^ 298219169) + fontOption + Strings.StringLookup.Lookup(830003018 ^ 830389540) + fontOption + Strings.StringLookup.Lookup(-677408946 ^ -677779996) + fontOption + Strings.StringLookup.Lookup(-2003487257 ^ -2003607795) + fontOption + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866643990);
		// The chart model is concatenated as an enum, so its member name, such as Pie, is written
		// into the section.
		return Strings.StringLookup.Lookup(1559098692 ^ 1558945400) + scriptStart + Strings.StringLookup.Lookup(1946589500 + -1460828110 ^ 485640950) + options + Strings.StringLookup.Lookup(419326159 ^ 418906891) + rows + Strings.StringLookup.Lookup(-1798085353 ^ -1797978059) + chartModel + Strings.StringLookup.Lookup(-(1608633717) ^ -1609015297);
	}
}
