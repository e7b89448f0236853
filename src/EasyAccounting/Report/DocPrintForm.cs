/*
 * A Windows Forms window that loads one accounting document by id, turns its database records into
 * a six-column HTML sheet, and lets the user print, preview, set up the page, or export to PDF or
 * Excel. The constructor stores the document id, document type and print type. The Load event then
 * wires the paper-size and key handlers and calls LoadDocument. LoadDocument runs the query from
 * BuildQuery, fills headers, rows and exportRows, sums a total and hands everything to
 * ReceiptBuilder, whose HTML goes into the embedded browser. The print and export actions work on
 * that browser content or on the lists kept from the last load.
 */
using ValdaLor.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using System.Data.OleDb;
using System.Drawing;
using DateFormat;
using Ledger.Reporting;
using ReceiptPrinting;
using DataAccess;
namespace EasyAccounting.Report
{
	public class DocPrintForm : LocalForm
	{
		/// <summary>
		/// Column titles of the sheet; a load leaves six entries here, two of them carrying the
		/// currency label, and the Excel export refuses to run while it is empty.
		/// </summary>
		private List<string> headers;
		/// <summary>
		/// Sheet lines handed to ReceiptBuilder, two per database record.
		/// </summary>
		private List<string[]> rows;
		private List<string[]> exportRows;
		/// <summary>
		/// Id appended to the query text by BuildQuery.
		/// </summary>
		private int docId;
		private PrintTypes printType;
		/// <summary>
		/// Chooses which query BuildQuery returns.
		/// </summary>
		private DocTypes docType;
		private IContainer components;
		private ToolStripButton btnPageSetup;
		private ToolStripButton btnPreview;
		private ToolStripButton btnPrint;
		private ToolStrip toolStrip;
		private ToolStripSeparator toolStripSeparator;
		private ToolStripComboBox cmbPaperSize;
		private SaveFileDialog saveFileDialog;
		private WebBrowser webBrowser;
		private ToolStripButton btnPdf;
		private ToolStripButton btnRefresh;
		private ToolStripButton btnExcel;
		/// <summary>
		/// Only the fields and toolbar state are set here, and the document is loaded later by the
		/// Load handler. Setting the paper index here fires no reload, because the
		/// SelectedIndexChanged handler is attached only in DocPrintForm_Load.
		/// </summary>
		public DocPrintForm(int id, DocTypes dt, PrintTypes pt)
		{
			this.InitializeComponent();
			ControlTools.SetFormFont(this);
			this.docId = id;
			this.docType = dt;
			this.printType = pt;
			switch (this.printType)
			{
			case PrintTypes.A4:
				this.cmbPaperSize.SelectedIndex = 0;
				break;
			case PrintTypes.A5:
				this.cmbPaperSize.SelectedIndex = 1;
				break;
			// The thermal case sets no paper index, so the combo keeps its default of -1 and
			// LoadDocument gets view true, as for A4.
			case PrintTypes.Thermal:
				base.Size = new Size(550, 500);
				this.cmbPaperSize.Visible = false;
				this.btnPdf.Text = Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -330300260);
				break;
			}
		}
		private void DocPrintForm_Load(object sender, EventArgs e)
		{
			// Attaching here, after the constructor has chosen the index, keeps that first
			// selection from triggering a second load.
			this.cmbPaperSize.SelectedIndexChanged += this.cmbPaperSize_SelectedIndexChanged;
			this.webBrowser.PreviewKeyDown += this.webBrowser_PreviewKeyDown;
			this.LoadDocument();
		}
		/// <summary>
		/// Shortcuts while the browser has focus: Escape closes the form, Ctrl+P prints, Ctrl+Q
		/// previews, and Ctrl+T runs the PDF export, including its empty-document check.
		/// </summary>
		private void webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				base.Close();
			}
			else
			{
				if (e.Control && e.KeyCode == Keys.P)
				{
					this.webBrowser.ShowPrintDialog();
				}
				else
				{
					if (e.Control && e.KeyCode == Keys.Q)
					{
						this.webBrowser.ShowPrintPreviewDialog();
					}
					else
					{
						if (e.Control && e.KeyCode == Keys.T)
						{
							this.btnPdf_Click(sender, e);
						}
					}
				}
			}
		}
		/// <summary>
		/// Rereads the records from the database and rebuilds the whole sheet.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			this.LoadDocument();
		}
		private void btnPrint_Click(object sender, EventArgs e)
		{
			this.webBrowser.ShowPrintDialog();
		}
		private void btnPreview_Click(object sender, EventArgs e)
		{
			this.webBrowser.ShowPrintPreviewDialog();
		}
		private void btnPageSetup_Click(object sender, EventArgs e)
		{
			this.webBrowser.ShowPageSetupDialog();
		}
		/// <summary>
		/// Each paper change rebuilds the sheet, because the view flag passed to ReceiptBuilder
		/// depends on the selected index.
		/// </summary>
		private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.LoadDocument();
		}
		private void LoadDocument()
		{
			// view is false only for index 1, the A5 entry; index 0 and the unset -1 both give
			// true.
			bool view = this.cmbPaperSize.SelectedIndex != 1;
			// The lists are rebuilt on every load, so changing paper size never appends to the
			// previous sheet. exportRows takes the same lines as rows, for the Excel export.
			this.headers = new List<string>();
			this.rows = new List<string[]>();
			this.exportRows = new List<string[]>();
			string templateFile = Strings.StringLookup.Lookup(654629713 >> 3 ^ 82468292);
			// All three cells are overwritten after the loop; with no records the sum stays 0, so
			// both number cells show zero as formatted by Utils.ToNumberString.
			string[] total = new string[3];
			total[0] = Strings.StringLookup.Lookup(-1798085353 ^ -1797629725);
			total[1] = "";
			total[2] = "";
			// The reader and the connection are closed in the finally block, also when the query
			// or a parse of any column, such as a bad date, number or id, throws.
			Utils.OpenConnection();
			OleDbDataReader producer = null;
			double allCreditPrice = 0d;
			// Contact text passed to ReceiptBuilder; it carries over between records, as the loop
			// below shows.
			string desphone = "";
			try
			{
			producer = new OleDbCommand(this.BuildQuery(), DataHelper.MainConnection).ExecuteReader();
			this.headers.Add(Strings.StringLookup.Lookup(385232044 ^ 385230876));
			this.headers.Add(Strings.StringLookup.Lookup(619731841 ^ 619934351));
			this.headers.Add(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -938607664));
			this.headers.Add(Strings.StringLookup.Lookup(-2126235505 ^ -2125529513));
			this.headers.Add(Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644978770) + CurrencyLabel.Currency + Strings.StringLookup.Lookup(-779443986 - -1885419413 ^ 1105981205));
			this.headers.Add(Strings.StringLookup.Lookup(1663411617 ^ 1664050007) + CurrencyLabel.Currency + Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31968132));
			while (producer.Read())
			{
				// The flag looked up for this record's id decides which of the two amount columns
				// each of the record's two lines fills.
				bool isFree = LedgerDataAccess.LookupFlag(int.Parse(producer[Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1478151741)].ToString()));
				// A non-empty first field resets desphone to a prefix plus that field. When the
				// field is empty, the text left by earlier records stays, so after the loop
				// desphone holds the last record that had this field, plus any second-field text
				// appended since.
				if (producer[Strings.StringLookup.Lookup(-1798085353 ^ -1797676533)].ToString() != "")
				{
					desphone = Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112624653) + producer[Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 636139800)].ToString();
				}
				if (producer[Strings.StringLookup.Lookup(2100587739 ^ 2101259249)].ToString() != "")
				{
					// The separator goes in only when text is already there, so a lone second
					// field starts without it.
					if (desphone != "")
					{
						desphone += Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438943);
					}
					desphone = desphone + Strings.StringLookup.Lookup(-1823654912 ^ -1823999170) + producer[Strings.StringLookup.Lookup(297802909 ^ 298507191)].ToString();
				}
				// First of two lines per record. Each parse of a date, id or amount throws on
				// malformed data, which ends the load through the finally block.
				string[] line = new string[6];
				line[0] = PersianDateHelper.FormatDateByLanguage(DateTime.Parse(producer[Strings.StringLookup.Lookup(876662852 ^ 877270810)].ToString()));
				line[1] = LedgerDataAccess.BuildNumberedLabel(int.Parse(producer[Strings.StringLookup.Lookup(-464532813 << 5 ^ -1980526226)].ToString()), int.Parse(producer[Strings.StringLookup.Lookup(-1930339570 ^ -1929667486)].ToString()));
				line[2] = producer[Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240432899)].ToString();
				line[3] = producer[Strings.StringLookup.Lookup(-1211302887 ^ -1211745377)].ToString();
				// Example: if the field read here holds 200 and isFree is true, this line shows 0
				// then 200 in its last two cells. The second line below reads its own amount field
				// into the fifth cell instead. With isFree false the placement is reversed.
				if (isFree)
				{
					line[4] = Utils.ToNumberString(0d, true);
					line[5] = Utils.ToNumberString(double.Parse(producer[Strings.StringLookup.Lookup(297802909 ^ 298507017)].ToString()), true);
				}
				else
				{
					line[4] = Utils.ToNumberString(double.Parse(producer[Strings.StringLookup.Lookup(2128312169 ^ 2127671549)].ToString()), true);
					line[5] = Utils.ToNumberString(0d, true);
				}
				// The same copied array goes into both rows and exportRows, so changing an entry
				// through one list changes the other.
				string[] lin = new string[6];
				for (int k = 0; k < 6; k++)
				{
					lin[k] = line[k];
				}
				this.rows.Add(lin);
				this.exportRows.Add(lin);
				line = new string[6];
				// Second line of the same record, built from a different set of fields.
				line[0] = PersianDateHelper.FormatDateByLanguage(DateTime.Parse(producer[Strings.StringLookup.Lookup(-1798085353 ^ -1797676471)].ToString()));
				line[1] = LedgerDataAccess.BuildNumberedLabel(int.Parse(producer[Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1093169584)].ToString()), int.Parse(producer[Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1093169614)].ToString()));
				line[2] = producer[Strings.StringLookup.Lookup(1988236148 ^ 1988678864)].ToString();
				line[3] = producer[Strings.StringLookup.Lookup(1663411617 ^ 1664049685)].ToString();
				if (isFree)
				{
					line[4] = Utils.ToNumberString(double.Parse(producer[Strings.StringLookup.Lookup(52198636 ^ 51821432)].ToString()), true);
					line[5] = Utils.ToNumberString(0d, true);
				}
				else
				{
					line[4] = Utils.ToNumberString(0d, true);
					line[5] = Utils.ToNumberString(double.Parse(producer[Strings.StringLookup.Lookup(-2126235505 ^ -2125529317)].ToString()), true);
				}
				lin = new string[6];
				for (int k = 0; k < 6; k++)
				{
					lin[k] = line[k];
				}
				this.rows.Add(lin);
				this.exportRows.Add(lin);
				// One field per record is summed whatever isFree is; for example, records holding
				// 100 and 250 give allCreditPrice 350.
				allCreditPrice += double.Parse(producer[Strings.StringLookup.Lookup(385232044 ^ 385674040)].ToString());
			}
			}
			finally
			{
			if (producer != null) producer.Close();
			DataHelper.MainConnection.Close();
			}
			// total[0] becomes text built around the money-formatted sum and the currency label,
			// and the other two cells hold the same number string.
			total[0] = Strings.StringLookup.Lookup(-450559235 >> 2 ^ -113014915) + PersianDateHelper.FormatMoneyAmount(allCreditPrice) + Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187806813) + CurrencyLabel.Currency;
			total[1] = (total[2] = Utils.ToNumberString(allCreditPrice, true));
			this.webBrowser.Refresh();
			// The HTML from ReceiptBuilder replaces the browser's previous content; view and
			// desphone are passed through unchanged.
			this.webBrowser.DocumentText = ReceiptBuilder.BuildSignReceipt(templateFile, this.headers, this.rows, total, view, desphone);
		}
		/// <summary>
		/// Picks one query text per document type and appends docId as a decimal integer. Creditor,
		/// Debtor and Salary place Utils.DisplayData.CompanyType between two fixed parts, and
		/// LoanDetail joins two queries that both end with docId. Any other type returns an empty
		/// string.
		/// </summary>
		private string BuildQuery()
		{
			string strSql = "";
			switch (this.docType)
			{
			case DocTypes.BuyFactor:
				strSql = Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303664945) + this.docId;
				break;
			case DocTypes.SellFactor:
				strSql = Strings.StringLookup.Lookup(1982050530 ^ 1982430588) + this.docId;
				break;
			case DocTypes.BackFactor:
				strSql = Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -288615946) + this.docId;
				break;
			case DocTypes.Received:
				strSql = Strings.StringLookup.Lookup(-677408946 ^ -678078754) + this.docId;
				break;
			case DocTypes.Pay:
				strSql = Strings.StringLookup.Lookup(-2099190044 ^ -2098592236) + this.docId;
				break;
			case DocTypes.Cost:
				strSql = Strings.StringLookup.Lookup(-1744126110 ^ -1744808086) + this.docId;
				break;
			case DocTypes.Creditor:
				strSql = Strings.StringLookup.Lookup(1629920559 ^ 1630302763) + Utils.DisplayData.CompanyType + Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741008236) + this.docId;
				break;
			case DocTypes.Debtor:
				strSql = Strings.StringLookup.Lookup(1030190469 ^ 1030586511) + Utils.DisplayData.CompanyType + Strings.StringLookup.Lookup(-1749703843 << 6 ^ -312332526) + this.docId;
				break;
			case DocTypes.Income:
				strSql = Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511024493) + this.docId;
				break;
			case DocTypes.Loan:
				strSql = Strings.StringLookup.Lookup(385232044 ^ 385691268) + this.docId;
				break;
			case DocTypes.LoanDetail:
				strSql = Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 636188520) + this.docId;
				strSql = strSql + Strings.StringLookup.Lookup(1497746464 ^ 1498340906) + Utils.DisplayData.CompanyType + Strings.StringLookup.Lookup(2018995296 ^ 2019326430) + this.docId;
				break;
			case DocTypes.Transfer:
				strSql = Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488072613) + this.docId;
				break;
			case DocTypes.Dealing:
				strSql = Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336095237) + this.docId;
				break;
			case DocTypes.BuyCheck:
				strSql = Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -938730790) + this.docId;
				break;
			case DocTypes.SellCheck:
				strSql = Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1645054612) + this.docId;
				break;
			case DocTypes.Fund:
				strSql = Strings.StringLookup.Lookup(-712976130 ^ -712250254) + this.docId;
				break;
			case DocTypes.Harvest:
				strSql = Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156281546) + this.docId;
				break;
			case DocTypes.ReturnFactor:
				strSql = Strings.StringLookup.Lookup(2129416022 ^ 2129071180) + this.docId;
				break;
			case DocTypes.Salary:
				strSql = Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1740903966) + Utils.DisplayData.CompanyType + Strings.StringLookup.Lookup(-(1382523261) ^ -1382870279) + this.docId;
				break;
			case DocTypes.Wage:
				strSql = Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725036794) + this.docId;
				break;
			}
			return strSql;
		}
		private void btnExcel_Click(object sender, EventArgs e)
		{
			// Export is refused when nothing is shown or no headers were built. Otherwise it
			// writes exportRows, the lines that LoadDocument showed.
			if (this.webBrowser.DocumentText == "" || this.headers.Count == 0)
			{
				MessageBoxFa.Show(Strings.StringLookup.Lookup(756291079 >> 1 ^ 377697557), Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837218022), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
			}
			else
			{
				// A cancelled dialog writes nothing.
				if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					Utils.ExportExcel(this.saveFileDialog.FileName, this.headers, this.exportRows);
				}
			}
		}
		/// <summary>
		/// Shared by the button and Ctrl+T. It needs content in the browser, and Utils.ExportPdf
		/// receives the browser control itself.
		/// </summary>
		private void btnPdf_Click(object sender, EventArgs e)
		{
			if (this.webBrowser.DocumentText == "")
			{
				MessageBoxFa.Show(Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -330040192), Strings.StringLookup.Lookup(1642317394 << 4 ^ 507309174), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
			}
			else
			{
				Utils.ExportPdf(this.webBrowser);
			}
		}
		/// <summary>
		/// Releases the designer container, when one exists, before the base form disposes its
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the toolbar with its items in a fixed order and fills the browser into the area
		/// below it. It also wires the Load handler here. The paper combo gets two entries whose
		/// positions 0 and 1 match the A4 and A5 indexes used by the constructor and LoadDocument.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DocPrintForm));
			this.btnPageSetup = new ToolStripButton();
			this.btnPreview = new ToolStripButton();
			this.btnPrint = new ToolStripButton();
			this.toolStrip = new ToolStrip();
			this.toolStripSeparator = new ToolStripSeparator();
			this.cmbPaperSize = new ToolStripComboBox();
			this.btnPdf = new ToolStripButton();
			this.btnRefresh = new ToolStripButton();
			this.btnExcel = new ToolStripButton();
			this.saveFileDialog = new SaveFileDialog();
			this.webBrowser = new WebBrowser();
			this.toolStrip.SuspendLayout();
			base.SuspendLayout();
			this.btnPageSetup.Image = EasyAccounting.Properties.Resources.PrintSetup_16;
			this.btnPageSetup.ImageTransparentColor = Color.Magenta;
			this.btnPageSetup.Name = Strings.StringLookup.Lookup(1046447736 ^ 1045905616);
			this.btnPageSetup.Size = new Size(101, 22);
			this.btnPageSetup.Text = Strings.StringLookup.Lookup(-1035863727 ^ -1035248565);
			this.btnPageSetup.Click += this.btnPageSetup_Click;
			this.btnPreview.Image = EasyAccounting.Properties.Resources.PrintPreview_16;
			this.btnPreview.ImageTransparentColor = Color.Magenta;
			this.btnPreview.Name = Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1093300574);
			this.btnPreview.Size = new Size(87, 22);
			this.btnPreview.Text = Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -119756565);
			this.btnPreview.ToolTipText = Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090599016);
			this.btnPreview.Click += this.btnPreview_Click;
			this.btnPrint.Image = EasyAccounting.Properties.Resources.Print_16;
			this.btnPrint.ImageTransparentColor = Color.Magenta;
			this.btnPrint.Name = Strings.StringLookup.Lookup(2046756000 >> 6 ^ 32331928);
			this.btnPrint.Size = new Size(49, 22);
			this.btnPrint.Text = Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 311677963);
			this.btnPrint.ToolTipText = Strings.StringLookup.Lookup(-1535538110 ^ -1535956862);
			this.btnPrint.Click += this.btnPrint_Click;
			this.toolStrip.Font = new Font(Strings.StringLookup.Lookup(1973879806 ^ 1973878934), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.toolStrip.Items.AddRange(new ToolStripItem[]
			{
				this.btnPrint,
				this.btnPreview,
				this.btnPageSetup,
				this.toolStripSeparator,
				this.cmbPaperSize,
				this.btnPdf,
				this.btnExcel,
				this.btnRefresh
			});
			this.toolStrip.Location = new Point(0, 0);
			this.toolStrip.Name = Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534169634);
			this.toolStrip.Size = new Size(619, 25);
			this.toolStrip.TabIndex = 7;
			this.toolStrip.Text = Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112596735);
			this.toolStripSeparator.Name = Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 724912360);
			this.toolStripSeparator.Size = new Size(6, 25);
			this.cmbPaperSize.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbPaperSize.FlatStyle = FlatStyle.Standard;
			this.cmbPaperSize.Font = new Font(Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120189089), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmbPaperSize.Items.AddRange(new object[]
			{
				Strings.StringLookup.Lookup(~-280075468 ^ 280082659),
				Strings.StringLookup.Lookup(-1506937551 ^ -1506946111)
			});
			this.cmbPaperSize.Name = Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187443519);
			this.cmbPaperSize.Size = new Size(75, 25);
			this.btnPdf.Image = EasyAccounting.Properties.Resources.Pdf_16;
			this.btnPdf.ImageTransparentColor = Color.Magenta;
			this.btnPdf.Name = Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1093303838);
			this.btnPdf.Size = new Size(92, 22);
			this.btnPdf.Text = Strings.StringLookup.Lookup(385232044 ^ 385648992);
			this.btnPdf.ToolTipText = Strings.StringLookup.Lookup(2018995296 ^ 2019412360);
			this.btnPdf.Click += this.btnPdf_Click;
			this.btnExcel.Text = "اکسل";
			this.btnExcel.Click += this.btnExcel_Click;
			this.btnRefresh.Text = "بازخوانی";
			this.btnRefresh.Click += this.btnRefresh_Click;
			this.saveFileDialog.FileName = Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 939631793);
			this.saveFileDialog.Filter = Strings.StringLookup.Lookup(~-280075468 ^ 280038353);
			this.webBrowser.Dock = DockStyle.Fill;
			this.webBrowser.Location = new Point(0, 25);
			this.webBrowser.MinimumSize = new Size(20, 20);
			this.webBrowser.Name = Strings.StringLookup.Lookup(-611853266 ^ -611845488);
			this.webBrowser.Size = new Size(619, 386);
			this.webBrowser.TabIndex = 11;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(619, 411);
			base.Controls.Add(this.webBrowser);
			base.Controls.Add(this.toolStrip);
			base.Icon = (Icon)resources.GetObject(Strings.StringLookup.Lookup(1816610964 ^ 1816647222));
			base.Name = Strings.StringLookup.Lookup(-578667607 ^ -578196073);
			this.Text = Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090725584);
			base.Load += this.DocPrintForm_Load;
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
