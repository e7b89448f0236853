/*
 * Produces the detailed factor report shown in the form's preview control, and lets the user print
 * it, preview it or set up its pages. GenerateReport reads the date range, up to three account
 * combo filters and the checked column list, then runs one query through Utils.GetDateCmd. It
 * turns each row into a full cell array, keeps only the checked cells and sums numeric fields into
 * a totals row. The query, the extra balance and status columns and the totals layout depend on
 * AppSetup.CurrentSoftware and docType. The rows and column names go into fields that are
 * recreated on each run, then to ReceiptFormatter.BuildItemTableWithNotes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ValdaLor.Classes.Constants;
using Strings;
using PrintFormatting;
using DateFormat;
using AppShell;
using DataAccess;

namespace EasyAccounting.Report
{
	public partial class AllFactorReportForm : LocalForm
	{
		/// <summary>
		/// Builds a caption from the two account text boxes. Each text is cut before a looked-up
		/// marker and passed to GetAccountTitle, and the non-empty titles are joined after a
		/// looked-up prefix. Each title gets a suffix when its Asc1Detail or Asc2Detail flag is
		/// false. Returns an empty string when both titles are empty, so the prefix never appears
		/// alone.
		/// </summary>
		private string BuildAccountLabel ()
		{
			string account1Text = this.account1Box.Text;
			string account2Text = this.account2Box.Text;
			// IndexOf gives -1 when the marker is absent and 0 when the text starts with it; in
			// both cases the text stays whole, because only a positive index trims it.
			int index = account1Text.IndexOf(StringLookup.Lookup(-640864240 ^ 845294541 ^ -340810521));
			if (index > 0) {
				// Substring(0, index - 1) drops the marker and the character just before it: with
				// the marker at index 5, only characters 0 to 3 are kept.
				account1Text = account1Text.Substring(0, index - 1);
			}
			index = account2Text.IndexOf(StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055440429));
			if (index > 0) {
				account2Text = account2Text.Substring(0, index - 1);
			}
			string title1 = GetAccountTitle(account1Text);
			string title2 = GetAccountTitle(account2Text);
			if (title1 == "" && title2 == "") {
				return "";
			}
			string label = StringLookup.Lookup(-464532813 << 5 ^ -1980099270);
			if (title1 != "") {
				label += title1;
				if (!this.Asc1Detail) {
					label += StringLookup.Lookup(-298533081 ^ -298320811);
				}
			}
			// The joiner goes in only when both titles are present, so a single title never gets a
			// dangling separator.
			if (title1 != "" && title2 != "") {
				label += StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919138376);
			}
			if (title2 != "") {
				label += title2;
				if (!this.Asc2Detail) {
					label += StringLookup.Lookup(1557644860 >> 4 ^ 97402641);
				}
			}
			return label;
		}

		/// <summary>
		/// These print handlers act on whatever document the report methods last placed in
		/// previewBrowser.
		/// </summary>
		private void OnPrintClick (object _, EventArgs __)
		{
			previewBrowser.ShowPrintDialog();
		}

		private void OnPrintPreviewClick (object _, EventArgs __)
		{
			previewBrowser.ShowPrintPreviewDialog();
		}

		private void OnPageSetupClick (object _, EventArgs __)
		{
			previewBrowser.ShowPageSetupDialog();
		}

		/// <summary>
		/// Index 0 selects the detailed report built here and any other index runs
		/// GenerateSummaryReport, so the report is rebuilt on every change of selection.
		/// </summary>
		private void OnReportTypeChanged (object _, EventArgs __)
		{
			if (this.reportTypeBox.SelectedIndex == 0) {
				GenerateReport();
			} else {
				GenerateSummaryReport();
			}
		}

		private void GenerateReport ()
		{
			// With no checked columns there is nothing to show, so the user gets an information
			// message and the preview keeps its earlier content.
			if (this.itemsList.CheckedItems.Count == 0) {
				MessageBoxFa.Show(StringLookup.Lookup(-233643148 ^ -233058716), StringLookup.Lookup(-23804674 ^ -23835224), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
				return;
			}
			// Either date may be null. Both are passed to GetDateCmd, but only dates that have a
			// value are added to the title.
			DateTime? fromValue = this.fromDate.Value;
			DateTime? toValue = this.toDate.Value;
			this.checkedItemNames = new List <string>();
			this.reportRows = new List <string[]>();
			string account1Filter = "";
			string account1Title = "";
			// Index 0 of each account combo means no filter. For a later item, its Rank is wrapped
			// in looked-up text to form a query fragment and its Title is added to the report
			// title. If the cast fails, the empty catch leaves this account with neither a filter
			// nor a title.
			if (this.account1Combo.SelectedIndex > 0) {
				try {
					ComboItem item1 = (ComboItem)this.account1Combo.SelectedItem;
					account1Filter = StringLookup.Lookup(-182606229 >> 5 ^ -6176661) + item1.Rank.ToString() + StringLookup.Lookup(~-1751100720 ^ 1750999121);
					account1Title = StringLookup.Lookup(~-1751100720 ^ 1750499505) + item1.Title;
				} catch {
				}
			}
			string account2Filter = "";
			string account2Title = "";
			if (this.account2Combo.SelectedIndex > 0) {
				try {
					ComboItem item2 = (ComboItem)this.account2Combo.SelectedItem;
					account2Filter = StringLookup.Lookup(1328762817 ^ 1329226363) + item2.Rank.ToString() + StringLookup.Lookup(-777998655 ^ -777968705);
					account2Title = StringLookup.Lookup(unchecked(-(-725377512)) ^ 724913156) + item2.Title;
				} catch {
				}
			}
			string account3Filter = "";
			string account3Title = "";
			if (this.account3Combo.SelectedIndex > 0) {
				try {
					ComboItem item3 = (ComboItem)this.account3Combo.SelectedItem;
					account3Filter = StringLookup.Lookup(-1155856046 >> 2 ^ -288362582) + item3.Rank.ToString() + StringLookup.Lookup(-2099190044 ^ -2099156070);
					account3Title = StringLookup.Lookup(203870157 ^ 700887497 ^ 636047404) + item3.Title;
				} catch {
				}
			}
			// The title runs: base header, the titles of accounts 1 to 3, then the from and to
			// dates in Persian digits.
			string reportTitle = this.BuildReportHeader() + account1Title + account2Title + account3Title;
			if (fromValue.HasValue) {
				reportTitle = reportTitle + StringLookup.Lookup(-1155856046 >> 2 ^ -288363414) + PersianDateHelper.ToPersianDigits(PersianDateHelper.FormatDateByLanguage(fromValue.Value));
			}
			if (toValue.HasValue) {
				reportTitle = reportTitle + StringLookup.Lookup(419326159 ^ 418858645) + PersianDateHelper.ToPersianDigits(PersianDateHelper.FormatDateByLanguage(toValue.Value));
			}
			// hTimesMode stays true for every orientationBox index except 1.
			bool hTimesMode = true;
			if (this.orientationBox.SelectedIndex == 1) {
				hTimesMode = false;
			}
			// Names are taken in list order, the same order in which checked cells are copied into
			// each row below.
			foreach (object checkedItem in this.itemsList.CheckedItems) {
				this.checkedItemNames.Add(checkedItem.ToString());
			}
			ValdaLor.Code.Utils.OpenConnection();
			string query = StringLookup.Lookup(-23804674 ^ -23205238) + this.GetSelectColumns() + StringLookup.Lookup(-416880767 ^ -416298727) + account1Filter + account2Filter + account3Filter + StringLookup.Lookup(unchecked(-(-940260233)) ^ 939660583) + this.GetFilterClause();
			// When CurrentSoftware is Factor, Asset or Taxpayer, the whole query is rebuilt with
			// GetFactorSelectColumns, while the account filters and GetFilterClause sit in the
			// same places.
			if (AppSetup.CurrentSoftware == Softwares.Factor || AppSetup.CurrentSoftware == Softwares.Asset || AppSetup.CurrentSoftware == Softwares.Taxpayer) {
				query = string.Concat(new string[]
				{
					StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919539136),
					this.GetFactorSelectColumns(),
					StringLookup.Lookup(1079238550 ^ 1079701774),
					account1Filter,
					account2Filter,
					account3Filter,
					StringLookup.Lookup(unchecked(-(852083578)) ^ -851504600),
					this.GetFilterClause()
				});
			}
			IDataReader dateCmd = ValdaLor.Code.Utils.GetDateCmd(query, StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364406030), fromValue, toValue).ExecuteReader();
			double sumColumn7 = 0.0;
			double sumColumn4 = 0.0;
			double sumColumn6 = 0.0;
			double sumColumn9 = 0.0;
			double sumColumn5 = 0.0;
			double sumColumn1 = 0.0;
			double sumColumn2 = 0.0;
			double sumColumn3 = 0.0;
			int rowNumber = 0;
			while (dateCmd.Read()) {
				rowNumber++;
				int column = 0;
				// cells is sized to the full item list, and item i of itemsList must describe
				// cells[i]. Nineteen cells are filled here and two more in the branch below, so a
				// list with fewer items throws IndexOutOfRangeException.
				string[] cells = new string[this.itemsList.Items.Count];
				cells[column++] = rowNumber.ToString();
				cells[column++] = dateCmd[StringLookup.Lookup(1993872155 << 4 ^ 1837636932)].ToString();
				// Date fields are read as text and reparsed with DateTime.Parse, so an empty value
				// in them throws FormatException.
				cells[column++] = PersianDateHelper.FormatDateTimeByLanguage(DateTime.Parse(dateCmd[StringLookup.Lookup(617303486 ^ 616719224)].ToString()));
				cells[column++] = dateCmd[StringLookup.Lookup(2024106954 ^ 2024555822)].ToString();
				cells[column++] = dateCmd[StringLookup.Lookup(-1211302887 ^ -1211772181)].ToString();
				cells[column++] = dateCmd[StringLookup.Lookup(1663411617 ^ 1663863645)].ToString();
				cells[column++] = dateCmd[StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608583007)].ToString();
				cells[column++] = dateCmd[StringLookup.Lookup(-2003487257 ^ -2003573595)].ToString();
				cells[column++] = dateCmd[StringLookup.Lookup(-1338806415 ^ -1339020213)].ToString();
				cells[column++] = PersianDateHelper.FormatDateByLanguage(DateTime.Parse(dateCmd[StringLookup.Lookup(1030190469 ^ 1030642493)].ToString()));
				cells[column++] = PersianDateHelper.FormatTimeOfDay(DateTime.Parse(dateCmd[StringLookup.Lookup(2018995296 ^ 2019443566)].ToString()));
				cells[column++] = dateCmd[StringLookup.Lookup(1663411617 ^ 1663863439)].ToString();
				// Seven numeric fields are parsed with double.Parse and formatted by
				// ToNumberString; they fill cells 12 to 18.
				cells[column++] = ValdaLor.Code.Utils.ToNumberString(double.Parse(dateCmd[StringLookup.Lookup(1079238550 ^ 1079701674)].ToString()), true);
				cells[column++] = ValdaLor.Code.Utils.ToNumberString(double.Parse(dateCmd[StringLookup.Lookup(-1527830779 ^ -1528428453)].ToString()), true);
				cells[column++] = ValdaLor.Code.Utils.ToNumberString(double.Parse(dateCmd[StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -330043970)].ToString()), true);
				cells[column++] = ValdaLor.Code.Utils.ToNumberString(double.Parse(dateCmd[StringLookup.Lookup(1982050530 ^ 1982504774)].ToString()), true);
				cells[column++] = ValdaLor.Code.Utils.ToNumberString(double.Parse(dateCmd[StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1460765066)].ToString()), true);
				cells[column++] = ValdaLor.Code.Utils.ToNumberString(double.Parse(dateCmd[StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1460765172)].ToString()), true);
				cells[column++] = ValdaLor.Code.Utils.ToNumberString(double.Parse(dateCmd[StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1478043365)].ToString()), true);
				// The two extra columns exist only outside the Factor, Taxpayer and Asset software
				// and when docType is not PreSellFactor. The same condition guards the ninth sum
				// and the totals layout, so all three must change together.
				if (AppSetup.CurrentSoftware != Softwares.Factor && AppSetup.CurrentSoftware != Softwares.Taxpayer && AppSetup.CurrentSoftware != Softwares.Asset && this.docType != DocTypes.PreSellFactor) {
					string unit = dateCmd[StringLookup.Lookup(unchecked(-(-725377512)) ^ 724913932)].ToString();
					int paymentState = int.Parse(dateCmd[StringLookup.Lookup(-993879807 >> 5 ^ -30459090)].ToString());
					double curSalary = double.Parse(dateCmd[StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1502456910)].ToString());
					double real = double.Parse(dateCmd[StringLookup.Lookup(-2099190044 ^ -2098607822)].ToString());
					int installmentState = int.Parse(dateCmd[StringLookup.Lookup(-2000289735 ^ -1999687645)].ToString());
					string monthsT = dateCmd[StringLookup.Lookup(2018995296 ^ 2019449940)].ToString();
					// BuildBalanceText is used when paymentState is positive or another field
					// equals a looked-up value; otherwise BuildStatusText formats that field with
					// the unit, and curSalary follows in both cases.
					if (paymentState > 0 || dateCmd[StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919535514)].ToString() == StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320948623)) {
						cells[column++] = this.BuildBalanceText(paymentState, curSalary, real, installmentState, monthsT, unit);
					} else {
						cells[column++] = this.BuildStatusText(dateCmd[StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1335960073)].ToString(), unit);
					}
					cells[column++] = ValdaLor.Code.Utils.ToNumberString(curSalary, true);
				}
				// With items 0 and 2 checked, selectedCells becomes {cells[0], cells[2]} and has
				// length 2.
				int targetIndex = 0;
				string[] selectedCells = new string[this.checkedItemNames.Count];
				for (int i = 0; i < this.itemsList.Items.Count; i++) {
					if (this.itemsList.GetItemChecked(i)) {
						selectedCells[targetIndex] = cells[i];
						targetIndex++;
					}
				}
				this.reportRows.Add(selectedCells);
				// Sums are parsed from the reader fields, not from the formatted cells, so cell
				// formatting does not affect them; a non-numeric field throws FormatException.
				sumColumn7 += double.Parse(dateCmd[StringLookup.Lookup(-1035863727 ^ -1035413881)].ToString());
				sumColumn4 += double.Parse(dateCmd[StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1645185816)].ToString());
				sumColumn5 += double.Parse(dateCmd[StringLookup.Lookup(-2126235505 ^ -2125654213)].ToString());
				sumColumn6 += double.Parse(dateCmd[StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382977207)].ToString());
				sumColumn1 += double.Parse(dateCmd[StringLookup.Lookup(203870157 ^ 700887497 ^ 636047672)].ToString());
				sumColumn2 += double.Parse(dateCmd[StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049722785)].ToString());
				sumColumn3 += double.Parse(dateCmd[StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -938601828)].ToString());
				if (AppSetup.CurrentSoftware != Softwares.Factor && AppSetup.CurrentSoftware != Softwares.Taxpayer && AppSetup.CurrentSoftware != Softwares.Asset && this.docType != DocTypes.PreSellFactor) {
					sumColumn9 += double.Parse(dateCmd[StringLookup.Lookup(-2099190044 ^ -2098604314)].ToString());
				}
			}
			dateCmd.Close();
			DataHelper.MainConnection.Close();
			// The totals row has ten slots: a label in slot 0, sums 1 to 7 in slots 1 to 7, a
			// second label in slot 8 and sum 9 in slot 9. Each slot is filled only when its item,
			// counted back from the end of itemsList, is checked.
			if (AppSetup.CurrentSoftware != Softwares.Factor && AppSetup.CurrentSoftware != Softwares.Taxpayer && AppSetup.CurrentSoftware != Softwares.Asset && this.docType != DocTypes.PreSellFactor) {
				string[] jobj = new string[]
				{
					StringLookup.Lookup(-1912051834 ^ -1912514580),
					"",
					"",
					"",
					"",
					"",
					"",
					"",
					"",
					""
				};
				bool noTotalSelected = true;
				// With the 21 items this branch fills, Count - 9 = 12 is the first numeric cell
				// and Count - 3 = 18 the last. Count - 2 = 19 is the balance or status text, and
				// Count - 1 = 20 is curSalary.
				if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 9)) {
					jobj[1] = ValdaLor.Code.Utils.ToNumberString(sumColumn1, true);
					noTotalSelected = false;
				}
				if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 8)) {
					jobj[2] = ValdaLor.Code.Utils.ToNumberString(sumColumn2, true);
					noTotalSelected = false;
				}
				if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 7)) {
					jobj[3] = ValdaLor.Code.Utils.ToNumberString(sumColumn3, true);
					noTotalSelected = false;
				}
				if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 6)) {
					jobj[4] = ValdaLor.Code.Utils.ToNumberString(sumColumn4, true);
					noTotalSelected = false;
				}
				if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 5)) {
					jobj[5] = ValdaLor.Code.Utils.ToNumberString(sumColumn5, true);
					noTotalSelected = false;
				}
				if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 4)) {
					jobj[6] = ValdaLor.Code.Utils.ToNumberString(sumColumn6, true);
					noTotalSelected = false;
				}
				if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 3)) {
					jobj[7] = ValdaLor.Code.Utils.ToNumberString(sumColumn7, true);
					noTotalSelected = false;
				}
				// When none of the seven sums is shown, slot 8 stays empty instead of taking its
				// label, so that label appears only next to at least one sum.
				if (noTotalSelected) {
					if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 2)) {
						jobj[8] = "";
					}
					if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 1)) {
						jobj[9] = ValdaLor.Code.Utils.ToNumberString(sumColumn9, true);
					}
				} else {
					if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 2)) {
						jobj[8] = StringLookup.Lookup(-1155856046 >> 2 ^ -288953856);
					}
					if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 1)) {
						jobj[9] = ValdaLor.Code.Utils.ToNumberString(sumColumn9, true);
					}
				}
				// When none of the last nine items is checked, all nine value slots are empty and
				// the totals row is passed on as null.
				if (jobj[1] == "" && jobj[2] == "" && jobj[3] == "" && jobj[4] == "" && jobj[5] == "" && jobj[6] == "" && jobj[7] == "" && jobj[8] == "" && jobj[9] == "") {
					jobj = null;
				}
				this.previewBrowser.Refresh();
				// Refresh runs before DocumentText is replaced with the formatter's output.
				this.previewBrowser.DocumentText = ReceiptFormatter.BuildItemTableWithNotes(reportTitle, this.checkedItemNames, this.reportRows, jobj, hTimesMode, null);
				return;
			}
			// Here there are no extra columns, so the totals row has eight slots and sums 1 to 7
			// map to the last seven items. In a 19-item list, Count - 7 = 12 lines up with the
			// first numeric cell.
			string[] jobj2 = new string[]
			{
				StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320501101),
				"",
				"",
				"",
				"",
				"",
				"",
				""
			};
			if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 7)) {
				jobj2[1] = ValdaLor.Code.Utils.ToNumberString(sumColumn1, true);
			}
			if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 6)) {
				jobj2[2] = ValdaLor.Code.Utils.ToNumberString(sumColumn2, true);
			}
			if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 5)) {
				jobj2[3] = ValdaLor.Code.Utils.ToNumberString(sumColumn3, true);
			}
			if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 4)) {
				jobj2[4] = ValdaLor.Code.Utils.ToNumberString(sumColumn4, true);
			}
			if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 3)) {
				jobj2[5] = ValdaLor.Code.Utils.ToNumberString(sumColumn5, true);
			}
			if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 2)) {
				jobj2[6] = ValdaLor.Code.Utils.ToNumberString(sumColumn6, true);
			}
			if (this.itemsList.GetItemChecked(this.itemsList.Items.Count - 1)) {
				jobj2[7] = ValdaLor.Code.Utils.ToNumberString(sumColumn7, true);
			}
			// With no sum column checked, the whole row becomes null, and no label-only row is
			// passed on.
			if (jobj2[1] == "" && jobj2[2] == "" && jobj2[3] == "" && jobj2[4] == "" && jobj2[5] == "" && jobj2[6] == "" && jobj2[7] == "") {
				jobj2 = null;
			}
			this.previewBrowser.Refresh();
			this.previewBrowser.DocumentText = ReceiptFormatter.BuildItemTableWithNotes(reportTitle, this.checkedItemNames, this.reportRows, jobj2, hTimesMode, null);
		}

		/// <summary>
		/// Chooses a looked-up text from paymentState. A value of 0 depends on unit, 1 splits
		/// further on curSalary and installmentState, above 1 has a single text, and a negative
		/// value gives an empty string.
		/// </summary>
		private string BuildBalanceText (int paymentState, double curSalary, double real, int installmentState, string monthsT, string unit)
		{
			// GenerateReport reaches this case only through its field match, since it otherwise
			// requires paymentState above 0.
			if (paymentState == 0) {
				if (unit == StringLookup.Lookup(619731841 ^ 620156811) || unit == StringLookup.Lookup(unchecked(-(852083578)) ^ -851552258)) {
					return StringLookup.Lookup(1973879806 ^ 1974350712);
				}
				return StringLookup.Lookup(52198636 ^ 51727478);
			} else {
				if (paymentState == 1) {
					// This uses exact double equality, so amounts that differ by any fraction take
					// the else branch.
					if (curSalary == real) {
						if (installmentState == -1) {
							return StringLookup.Lookup(-187324359 << 1 ^ -374858224);
						}
						if (installmentState == 0) {
							return StringLookup.Lookup(-710394759 >> 1 ^ -354603370);
						}
						// A positive installmentState puts monthsT between two looked-up pieces,
						// and any value below -1 falls through to the next return.
						if (installmentState > 0) {
							return StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571137829) + monthsT + StringLookup.Lookup(-187324359 << 1 ^ -374642716);
						}
						return StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320885075);
					} else {
						return StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055866305);
					}
				} else {
					if (paymentState > 1) {
						return StringLookup.Lookup(-712509263 >> 1 ^ -355808114);
					}
					return "";
				}
			}
		}
	}
}
