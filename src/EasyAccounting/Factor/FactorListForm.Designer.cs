using System.Drawing;
using System.Windows.Forms;
using EasyAccounting.Properties;
using ValdaLor;

namespace EasyAccounting.Factor
{
    public partial class FactorListForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the list, its fifteen columns, the two tool strips and the status strip. The
        /// constructor and FormLoad address the columns by position (3 the reference, 13 the tax,
        /// 14 the account name), LoadFactorList matches a column's caption to fill its cell and
        /// takes the value from the field that the column's Tag names.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ResultListView = new ListView();
            this.numberColumn = new ColumnHeader { Text = "شماره سند", Tag = "FactorNo", Width = 80 };
            this.dateColumn = new ColumnHeader { Text = "FactorDate", Tag = "DocDate", Width = 90 };
            this.amountColumn = new ColumnHeader { Text = "مبلغ سند", Tag = "FactorSumAll", Width = 100 };
            this.codeColumn = new ColumnHeader { Text = "FactorSumPrice", Tag = "FactorSumPrice", Width = 100 };
            this.discountColumn = new ColumnHeader { Text = "تخفیف", Tag = "FactorSumDiscount", Width = 80 };
            this.quantityColumn = new ColumnHeader { Text = "تخفیف اقلام", Tag = "FactorSumDiscount", Width = 80 };
            this.priceColumn = new ColumnHeader { Text = "تخفیف فاکتور", Tag = "FactorSumDiscount2", Width = 80 };
            this.totalColumn = new ColumnHeader { Text = "افزایش", Tag = "FactorSumAddition", Width = 80 };
            this.statusColumn = new ColumnHeader { Text = "کسر از فاکتور", Tag = "FactorSumReduction", Width = 80 };
            this.descriptionColumn = new ColumnHeader { Text = "توضیحات", Tag = "FactorDesc", Width = 150 };
            this.remarkColumn = new ColumnHeader { Text = "DocDesc", Tag = "FactorDesc", Width = 150 };
            this.customerColumn = new ColumnHeader { Text = "DocNo", Tag = "FactorNo", Width = 80 };
            this.stockColumn = new ColumnHeader { Text = Resources.TaxoonText + "%", Tag = "FactorTaxRate", Width = 60 };
            this.userColumn = new ColumnHeader { Text = Resources.TaxoonText, Tag = "FactorSumTax", Width = 80 };
            this.branchColumn = new ColumnHeader { Text = "نام حساب", Tag = "LedgerName", Width = 120 };
            this.iconList = new ImageList(this.components);
            this.mainToolbar = new ToolStrip();
            this.AddButton = new ToolStripButton("جدید", Resources.folderAdd);
            this.EditButton = new ToolStripButton("ویرایش", Resources.folderEdit);
            this.ViewButton = new ToolStripButton("مشاهده");
            this.DeleteButton = new ToolStripButton("حذف", Resources.folderDelete);
            this.CopyButton = new ToolStripButton("کپی");
            this.printButton = new ToolStripButton("چاپ", Resources.folderPrint);
            this.ExportButton = new ToolStripButton("خروجی اکسل");
            this.exportButton = new ToolStripButton("خروجی");
            this.ImportButton = new ToolStripButton("ورود اطلاعات");
            this.reportButton = new ToolStripButton("گزارش");
            this.electronicReportButton = new ToolStripButton("گزارش الکترونیکی");
            this.paymentButton = new ToolStripButton("دریافت و پرداخت");
            this.transferButton = new ToolStripButton("انتقال");
            this.RefreshButton = new ToolStripButton("بازخوانی");
            this.closeButton = new ToolStripButton("بستن");
            this.toolbar = new ToolStrip();
            this.searchLabel = new ToolStripLabel("جستجو:");
            this.SearchBox = new ToolStripTextBox();
            this.filterLabel = new ToolStripLabel("اسناد:");
            this.DocumentFilterBox = new ToolStripComboBox();
            this.fromDateLabel = new ToolStripLabel("از تاریخ:");
            this.StartDatePicker = new ToolStripEasyDateTime();
            this.toDateLabel = new ToolStripLabel("تا تاریخ:");
            this.EndDatePicker = new ToolStripEasyDateTime();
            this.sortComboBox = new ToolStripComboBox();
            this.FirstPageButton = new ToolStripButton("اول");
            this.PreviousPageButton = new ToolStripButton("قبلی");
            this.NextPageButton = new ToolStripButton("بعدی");
            this.LastPageButton = new ToolStripButton("آخر");
            this.JumpPageButton = new ToolStripButton("برو");
            this.SearchLimitLabel = new ToolStripLabel("فقط بخشی از اسناد نمایش داده شده است");
            this.ShowAllButton = new ToolStripButton("نمایش همه");
            this.statusStrip = new StatusStrip();
            this.countLabel = new ToolStripStatusLabel("تعداد:");
            this.RecordCountLabel = new ToolStripStatusLabel("0");
            this.recordCountLabel = new ToolStripStatusLabel("|");
            this.totalLabel = new ToolStripStatusLabel();
            this.mainToolbar.SuspendLayout();
            this.toolbar.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ResultListView
            // 
            this.ResultListView.Columns.AddRange(new ColumnHeader[] {
            this.numberColumn,
            this.dateColumn,
            this.amountColumn,
            this.codeColumn,
            this.discountColumn,
            this.quantityColumn,
            this.priceColumn,
            this.totalColumn,
            this.statusColumn,
            this.descriptionColumn,
            this.remarkColumn,
            this.customerColumn,
            this.stockColumn,
            this.userColumn,
            this.branchColumn});
            this.ResultListView.Dock = DockStyle.Fill;
            this.ResultListView.FullRowSelect = true;
            this.ResultListView.GridLines = true;
            this.ResultListView.HideSelection = false;
            this.ResultListView.SmallImageList = this.iconList;
            this.ResultListView.View = View.Details;
            this.ResultListView.SelectedIndexChanged += new System.EventHandler(this.ResultListView_SelectedIndexChanged);
            this.ResultListView.DoubleClick += new System.EventHandler(this.EditButton_Click);
            // 
            // mainToolbar
            // 
            this.mainToolbar.Items.AddRange(new ToolStripItem[] {
            this.AddButton,
            this.EditButton,
            this.ViewButton,
            this.DeleteButton,
            this.CopyButton,
            this.printButton,
            this.ExportButton,
            this.exportButton,
            this.ImportButton,
            this.reportButton,
            this.electronicReportButton,
            this.paymentButton,
            this.transferButton,
            this.RefreshButton,
            this.closeButton});
            this.mainToolbar.ImageScalingSize = new Size(48, 48);
            this.exportButton.Visible = this.paymentButton.Visible = this.transferButton.Visible = this.closeButton.Visible = false;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            this.ViewButton.Click += new System.EventHandler(this.EditButton_Click);
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // toolbar
            // 
            this.toolbar.Items.AddRange(new ToolStripItem[] {
            this.searchLabel,
            this.SearchBox,
            this.filterLabel,
            this.DocumentFilterBox,
            this.fromDateLabel,
            this.StartDatePicker,
            this.toDateLabel,
            this.EndDatePicker,
            this.sortComboBox,
            this.FirstPageButton,
            this.PreviousPageButton,
            this.NextPageButton,
            this.LastPageButton,
            this.JumpPageButton,
            this.SearchLimitLabel,
            this.ShowAllButton});
            this.DocumentFilterBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DocumentFilterBox.Items.AddRange(new object[] { "همه", "تایید شده", "در انتظار" });
            this.sortComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sortComboBox.Items.AddRange(new object[] { "مرتب سازی پیش فرض" });
            this.sortComboBox.Visible = false;
            this.FirstPageButton.Visible = this.PreviousPageButton.Visible = this.NextPageButton.Visible = this.LastPageButton.Visible = this.JumpPageButton.Visible = false;
            this.SearchBox.TextChanged += new System.EventHandler(this.SearchBox_TextChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.countLabel,
            this.RecordCountLabel,
            this.recordCountLabel,
            this.totalLabel});
            // 
            // FactorListForm
            // 
            this.ClientSize = new Size(900, 500);
            this.Controls.Add(this.ResultListView);
            this.Controls.Add(this.toolbar);
            this.Controls.Add(this.mainToolbar);
            this.Controls.Add(this.statusStrip);
            this.Load += new System.EventHandler(this.FormLoad);
            this.mainToolbar.ResumeLayout(false);
            this.mainToolbar.PerformLayout();
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
