/*
 * Shows a paged, filterable list of factor documents of one DocTypes kind. The constructor sets
 * the window title, icon, column captions and button visibility from the document type and the
 * user's access tags. FormLoad then sets the filters and a default date range, removes columns by
 * software edition and by the user's saved hidden-column list, and finally calls LoadFactorList.
 * BuildSortExpression turns the saved two-level sort into an ORDER BY clause. Saved settings are
 * looked up by the window title, so the constructor must set Text before either runs, and columns
 * are addressed by their designer index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Forms;
using ValdaLor.Code;
using EasyAccounting.Properties;
using DataAccess;
using AppShell;
using Constants = ValdaLor.Classes.Constants;

namespace EasyAccounting.Factor
{
    public partial class FactorListForm : LocalForm
    {
        /// <summary>
        /// Edit-level access for the shown document type, set only in the constructor: accessTag
        /// plus the edit suffix, or the pre-sell edit code tag for pre-sell factors.
        /// </summary>
        private UserAccess currentAccess;
        private double TotalAmount;
        private System.ComponentModel.IContainer components;
        private ColumnHeader codeColumn;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel recordCountLabel;
        private ToolStripStatusLabel RecordCountLabel;
        private ColumnHeader dateColumn;
        private ColumnHeader amountColumn;
        private ToolStripTextBox SearchBox;
        private ToolStrip toolbar;
        private ToolStripLabel searchLabel;
        private ToolStripButton printButton;
        private ColumnHeader totalColumn;
        private ColumnHeader descriptionColumn;
        private ToolStrip mainToolbar;
        private ToolStripButton exportButton;
        private ToolStripButton PreviousPageButton;
        private ToolStripButton FirstPageButton;
        private ListView ResultListView;
        private ToolStripButton LastPageButton;
        private ColumnHeader numberColumn;
        private ColumnHeader statusColumn;
        private ColumnHeader customerColumn;
        private ToolStripLabel fromDateLabel;
        private ToolStripLabel toDateLabel;
        private ToolStripLabel filterLabel;
        private ToolStripComboBox sortComboBox;
        private ColumnHeader userColumn;
        private ColumnHeader branchColumn;
        private ToolStripButton JumpPageButton;
        private ToolStripEasyDateTime StartDatePicker;
        private ToolStripEasyDateTime EndDatePicker;
        private ToolStripButton reportButton;
        private ColumnHeader remarkColumn;
        private ToolStripButton EditButton;
        private ToolStripButton DeleteButton;
        private ToolStripStatusLabel countLabel;
        private ToolStripStatusLabel totalLabel;
        private ToolStripButton ViewButton;
        private ToolStripButton RefreshButton;
        private ToolStripButton AddButton;
        private ToolStripButton ImportButton;
        private ToolStripButton ShowAllButton;
        private ToolStripLabel SearchLimitLabel;
        private ToolStripButton ExportButton;
        private ToolStripButton paymentButton;
        private ToolStripButton transferButton;
        private ToolStripButton CopyButton;
        private ToolStripButton electronicReportButton;
        private ColumnHeader quantityColumn;
        private ColumnHeader priceColumn;
        private ColumnHeader discountColumn;
        private ImageList iconList;
        private ColumnHeader stockColumn;
        private ToolStripButton NextPageButton;
        private ToolStripComboBox DocumentFilterBox;
        private ToolStripButton closeButton;
        private List<ListViewItem> LoadedItems = new List<ListViewItem>();
        /// <summary>
        /// Titles of the non-empty columns after the tax text is replaced, gathered in FormLoad
        /// before user-hidden columns are removed, so it can hold titles of columns that are no
        /// longer shown.
        /// </summary>
        private List<string> columnTitles = new List<string>();
        /// <summary>
        /// Only a default; the constructor always overwrites it with its argument.
        /// </summary>
        private DocTypes docType = DocTypes.Factor;
        /// <summary>
        /// Stays empty when the constructor's switch matches none of its cases; currentAccess is
        /// then looked up by the edit suffix alone.
        /// </summary>
        private string accessTag = "";
        private List<SMSMessage> smsMessages = new List<SMSMessage>();

        /// <summary>
        /// The column indices 3 and 13 used below are designer positions, because FormLoad removes
        /// columns only later; reordering the designer columns would rename the wrong ones.
        /// </summary>
        public FactorListForm(DocTypes fm)
        {
            InitializeComponent();
            ControlTools.SetFormFont(this);
            // The per-type blocks below repeat this size check so that their swapped images also
            // use the _16 resources when the setting is 1.
            if (Utils.DisplayData.ToolbarImageSize == 1)
            {
                ControlTools.SetToolStripImage(mainToolbar);
            }
            
            this.docType = fm;
            // A type not listed here keeps the designer title, icon and buttons, and gets no
            // access tag.
            switch (this.docType)
            {
                case DocTypes.BuyFactor:
                    this.Text = Resources.FalistForm_Title_Buy;
                    // A chained assignment, so all three properties become false together.
                    CopyButton.Enabled = ExportButton.Enabled = ExportButton.Visible = false;
                    ImportButton.Enabled = ImportButton.Visible = false;
                    electronicReportButton.Visible = electronicReportButton.Enabled = false;

                    this.accessTag = Constants.Forms.Factor_factor_buy;
                    ResultListView.Columns[3].Text = Resources.RefColumn;
                    ResultListView.Columns[13].Text = Resources.NetTax2;
                    this.Icon = Resources.down_48;
                    EditButton.Image = Resources.FolderDown_48;
                    if (Utils.DisplayData.ToolbarImageSize == 1)
                    {
                        EditButton.Image = Resources.Down_16;
                    }
                    // This pair of checks, repeated in four cases, uses the shared new-document
                    // tag rather than the per-type tag: without View, Copy is hidden; without Add,
                    // Edit is hidden.
                    if (!UserAccess.GetFromTag(Constants.AccessTags.FactorNewDoc).HasAccess(AccessRules.View, false))
                    {
                        CopyButton.Visible = CopyButton.Enabled = false;
                    }
                    if (!UserAccess.GetFromTag(Constants.AccessTags.FactorNewDoc).HasAccess(AccessRules.Add, false))
                    {
                        EditButton.Visible = EditButton.Enabled = false;
                    }
                    break;
                case DocTypes.SellFactor:
                    this.Text = Resources.SlistForm_Title_Buy;
                    ImportButton.Enabled = ImportButton.Visible = false;

                    this.accessTag = Constants.Forms.Factor_factor_sell;
                    this.Icon = Resources.up_48;
                    CopyButton.Image = Resources.FolderDown_48;
                    if (Utils.DisplayData.ToolbarImageSize == 1)
                    {
                        CopyButton.Image = Resources.Down_16;
                    }
                    if (!UserAccess.GetFromTag(Constants.AccessTags.FactorNewDoc).HasAccess(AccessRules.View, false))
                    {
                        CopyButton.Visible = CopyButton.Enabled = false;
                    }
                    if (!UserAccess.GetFromTag(Constants.AccessTags.FactorNewDoc).HasAccess(AccessRules.Add, false))
                    {
                        EditButton.Visible = EditButton.Enabled = false;
                    }
                    break;
                case DocTypes.ReturnFactor:
                    this.Text = Resources.RlistForm_Title_Buy;
                    ExportButton.Enabled = ExportButton.Visible = CopyButton.Enabled = false;
                    ImportButton.Enabled = ImportButton.Visible = false;
                    electronicReportButton.Visible = electronicReportButton.Enabled = false;

                    this.accessTag = Constants.Forms.Factor_factor_return;
                    ResultListView.Columns[3].Text = Resources.Refer;
                    this.Icon = Resources.up_48;
                    CopyButton.Image = Resources.FolderDown_48;
                    if (Utils.DisplayData.ToolbarImageSize == 1)
                    {
                        CopyButton.Image = Resources.Down_16;
                    }
                    if (!UserAccess.GetFromTag(Constants.AccessTags.FactorNewDoc).HasAccess(AccessRules.View, false))
                    {
                        CopyButton.Visible = CopyButton.Enabled = false;
                    }
                    if (!UserAccess.GetFromTag(Constants.AccessTags.FactorNewDoc).HasAccess(AccessRules.Add, false))
                    {
                        EditButton.Visible = EditButton.Enabled = false;
                    }
                    break;
                case DocTypes.BackFactor:
                    this.Text = Resources.BrlistForm_Title;
                    ExportButton.Enabled = ExportButton.Visible = CopyButton.Enabled = false;
                    ImportButton.Enabled = ImportButton.Visible = false;
                    electronicReportButton.Visible = electronicReportButton.Enabled = false;

                    this.accessTag = Constants.Forms.Factor_factor_back;
                    ResultListView.Columns[13].Text = Resources.NetTax;
                    this.Icon = Resources.down_48;
                    EditButton.Image = Resources.FolderDown_48;
                    if (Utils.DisplayData.ToolbarImageSize == 1)
                    {
                        EditButton.Image = Resources.Down_16;
                    }
                    if (!UserAccess.GetFromTag(Constants.AccessTags.FactorNewDoc).HasAccess(AccessRules.View, false))
                    {
                        CopyButton.Visible = CopyButton.Enabled = false;
                    }
                    if (!UserAccess.GetFromTag(Constants.AccessTags.FactorNewDoc).HasAccess(AccessRules.Add, false))
                    {
                        EditButton.Visible = EditButton.Enabled = false;
                    }
                    break;
                // Pre-sell factors get a view-only toolbar, with Add, Edit, Export, electronic
                // report and Copy all hidden, but they share the sell access tag.
                case DocTypes.PreSellFactor:
                    this.Text = Resources.PreSellFactor_StartupText;
                    AddButton.Visible = AddButton.Enabled = false;
                    EditButton.Visible = EditButton.Enabled = false;
                    ExportButton.Visible = ExportButton.Enabled = false;
                    electronicReportButton.Visible = electronicReportButton.Enabled = false;
                    CopyButton.Visible = CopyButton.Enabled = false;

                    this.accessTag = Constants.Forms.Factor_factor_sell;
                    this.Icon = Resources.Up_Orange_48;
                    break;
            }

            // The pre-sell case overrides this lookup below, so the sell tag set in its case is
            // not used for edit access.
            currentAccess = UserAccess.GetFromTag(this.accessTag + Constants.AccessSuffix.Edit);
            if (this.docType == DocTypes.PreSellFactor)
            {
                currentAccess = UserAccess.GetFromTag(Constants.AccessTags.PreSellFactorEditCode);
            }

            // These two report checks run for every document type after the switch, so they can
            // hide report buttons that the switch left shown.
            if (!UserAccess.GetFromTag(Constants.AccessTags.PreSellFactorReport).HasAccess(AccessRules.View, false))
            {
                reportButton.Visible = reportButton.Enabled = false;
            }
            if (!UserAccess.GetFromTag(Constants.AccessTags.PreSellFactorElectricReport).HasAccess(AccessRules.View, false))
            {
                electronicReportButton.Visible = electronicReportButton.Enabled = false;
            }
        }

        /// <summary>
        /// Column removals here go by index and must run in this order, before the user-hidden pass
        /// and before the list is loaded.
        /// </summary>
        private void FormLoad(object X, EventArgs z)
        {
            iconList.Images.Add(Constants.Forms.Factor_factor_buy, Resources.star);

            // Selects the first entry in both combo boxes, so neither starts with no selection.
            DocumentFilterBox.SelectedIndex = 0;
            sortComboBox.SelectedIndex = 0;

            // The default range covers the last seven days up to today; for example, on the 10th
            // the range starts on the 3rd.
            StartDatePicker.Value = DateTime.Today.AddDays(-7);
            EndDatePicker.Value = DateTime.Today;
            // A DateLanguage of 1 turns off the Persian date format on both pickers.
            if (Utils.DisplayData.DateLanguage == 1)
            {
                StartDatePicker.UsePersianFormat = false;
                EndDatePicker.UsePersianFormat = false;
            }
            Utils.EditListViewCurrency(ref ResultListView);

            // && binds tighter than ||, so this reads: pre-sell, or neither of the two editions.
            // Column 14 is removed before 13 so that index 13 still names the same column; in the
            // other order the old column 14 would shift to 13 and be removed instead.
            if (docType == DocTypes.PreSellFactor || AppSetup.CurrentSoftware != Constants.Softwares.AccountingPlus && AppSetup.CurrentSoftware != Constants.Softwares.AS)
            {
                ResultListView.Columns.RemoveAt(14);
                EditButton.Visible = EditButton.Enabled = false;
            }
            // A pre-sell list meets both conditions and so loses both columns, 14 and then 13.
            if (docType == DocTypes.PreSellFactor || AppSetup.CurrentSoftware == Constants.Softwares.Factor || AppSetup.CurrentSoftware == Constants.Softwares.Asset || AppSetup.CurrentSoftware == Constants.Softwares.Taxpayer)
            {
                ResultListView.Columns.RemoveAt(13);
                AddButton.Visible = AddButton.Enabled = false;
                CopyButton.Visible = CopyButton.Enabled = false;
            }
            if (AppSetup.CurrentSoftware == Constants.Softwares.Taxpayer)
            {
                electronicReportButton.Enabled = electronicReportButton.Visible = false;
            }

            //Replace Text With User Defined
            for (int i = 0; i < ResultListView.Columns.Count; i++)
            {
                // Empty-titled columns are skipped for both the tax-text replacement and
                // columnTitles, so positions in columnTitles need not match column indices.
                if (ResultListView.Columns[i].Text != "")
                {
                    ResultListView.Columns[i].Text = ResultListView.Columns[i].Text.Replace(Resources.TaxoonText, Utils.DisplayData.TaxText);
                    columnTitles.Add(ResultListView.Columns[i].Text);
                }
            }

            Utils.OpenConnection();
            // The list of hidden columns is read between Utils.OpenConnection and the close of
            // DataHelper.MainConnection. It is keyed by the window title set in the constructor,
            // so each document type keeps its own list.
            List<CustomShow> lstCustShow = CustomShow.GetList(this.Text);
            DataHelper.MainConnection.Close();
            // The loop runs backwards so RemoveAt does not shift the columns still to be checked.
            // It stops at 1, so the first column is never hidden. Every remaining column needs a
            // Tag, otherwise ToString throws. A hidden column is stored under its ColumnName.
            for (int i = ResultListView.Columns.Count - 1; i >= 1; i--)
            {
                if (lstCustShow.FindIndex(delegate (CustomShow cs) { return cs.ColumnName == ResultListView.Columns[i].Tag.ToString(); }) >= 0)
                {
                    ResultListView.Columns.RemoveAt(i);
                }
            }

            // Runs last, when the column set is final.
            LoadFactorList();
        }

        /// <summary>
        /// Builds the ORDER BY from the saved sort, keyed by the window title. It returns an empty
        /// string when no sort is saved or when neither level maps to a column tag.
        /// </summary>
        private string BuildSortExpression()
        {
            CustomSort cs = CustomSort.Get(this.Text);
            // A list with no saved sort has no row: no ORDER BY.
            if (cs == null)
                return "";
            string lvl1 = cs.Level1Name;
            string lvl2 = cs.Level2Name;
            // Strips a bracketed suffix together with the character just before it; "Date (x)" has
            // "(" at 5, so Substring(0, 4) leaves "Date". A "(" at index 0 is not stripped,
            // because pos must be above 0.
            int pos =  lvl1.IndexOf("(");
            if (pos > 0)
                lvl1 = lvl1.Substring(0, pos - 1);
            pos = lvl2.IndexOf("(");
            if (pos > 0)
                lvl2 = lvl2.Substring(0, pos - 1);
            string lvl1Tag = "";
            string lvl2Tag = "";
            // An empty tag is treated as no column for that level.
            lvl1Tag = GetColumnTag(lvl1);
            lvl2Tag = GetColumnTag(lvl2);
            if (lvl1Tag == "" && lvl2Tag == "")
                return "";

            // Only level 2 is used when level 1 has no tag. The comma is added only when both
            // exist, so the clause never starts or ends with a separator.
            // The clause follows the WHERE text directly, so it begins with a space.
            string order = " ORDER BY ";
            if (lvl1Tag != "")
            {
                order += lvl1Tag;
                // Ascending adds nothing and relies on the SQL default order. With tags FDate
                // descending and FNum ascending, the result is " ORDER BY FDate DESC , FNum".
                if (!cs.Level1Asc)
                    order += " DESC ";
            }
            if (lvl1Tag != "" && lvl2Tag != "")
                order += ", ";
            if (lvl2Tag != "")
            {
                order += lvl2Tag;
                if (!cs.Level2Asc)
                    order += " DESC ";
            }
            return order;
        }
    }
}
