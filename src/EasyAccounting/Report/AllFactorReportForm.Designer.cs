using System.Drawing;
using System.Windows.Forms;

namespace EasyAccounting.Report
{
    partial class AllFactorReportForm
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip mainToolbar;
        private ToolStripButton printButton;
        private ToolStripButton printPreviewButton;
        private ToolStripButton pageSetupButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel reportTypeLabel;
        private ToolStripComboBox reportTypeBox;
        private ToolStripComboBox orientationBox;
        private ToolStripLabel fromLabel;
        private ValdaLor.ToolStripEasyDateTime fromDate;
        private ToolStripLabel toLabel;
        private ValdaLor.ToolStripEasyDateTime toDate;
        private SplitContainer splitContainer1;
        private TextBox account1Box;
        private TextBox account2Box;
        private ComboBox account1Combo;
        private ComboBox account2Combo;
        private ComboBox account3Combo;
        private CheckedListBox itemsList;
        private WebBrowser previewBrowser;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainToolbar = new ToolStrip();
            this.printButton = new ToolStripButton();
            this.printPreviewButton = new ToolStripButton();
            this.pageSetupButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.reportTypeLabel = new ToolStripLabel();
            this.reportTypeBox = new ToolStripComboBox();
            this.orientationBox = new ToolStripComboBox();
            this.fromLabel = new ToolStripLabel();
            this.fromDate = new ValdaLor.ToolStripEasyDateTime();
            this.toLabel = new ToolStripLabel();
            this.toDate = new ValdaLor.ToolStripEasyDateTime();
            this.splitContainer1 = new SplitContainer();
            this.account1Box = new TextBox();
            this.account2Box = new TextBox();
            this.account1Combo = new ComboBox();
            this.account2Combo = new ComboBox();
            this.account3Combo = new ComboBox();
            this.itemsList = new CheckedListBox();
            this.previewBrowser = new WebBrowser();
            this.mainToolbar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolbar
            // 
            this.mainToolbar.Font = new Font("Tahoma", 9F);
            this.mainToolbar.Items.AddRange(new ToolStripItem[] {
            this.printButton,
            this.printPreviewButton,
            this.pageSetupButton,
            this.toolStripSeparator1,
            this.reportTypeLabel,
            this.reportTypeBox,
            this.orientationBox,
            this.fromLabel,
            this.fromDate,
            this.toLabel,
            this.toDate});
            this.mainToolbar.Location = new Point(0, 0);
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.Size = new Size(1052, 25);
            // 
            // printButton
            // 
            this.printButton.Image = EasyAccounting.Properties.Resources.Print_16;
            this.printButton.Name = "printButton";
            this.printButton.Text = "چاپ";
            this.printButton.Click += new System.EventHandler(this.OnPrintClick);
            // 
            // printPreviewButton
            // 
            this.printPreviewButton.Image = EasyAccounting.Properties.Resources.PrintPreview_16;
            this.printPreviewButton.Name = "printPreviewButton";
            this.printPreviewButton.Text = "پیش نمایش";
            this.printPreviewButton.Click += new System.EventHandler(this.OnPrintPreviewClick);
            // 
            // pageSetupButton
            // 
            this.pageSetupButton.Image = EasyAccounting.Properties.Resources.PrintSetup_16;
            this.pageSetupButton.Name = "pageSetupButton";
            this.pageSetupButton.Text = "تنظیم صفحه";
            this.pageSetupButton.Click += new System.EventHandler(this.OnPageSetupClick);
            // 
            // reportTypeLabel
            // 
            this.reportTypeLabel.Name = "reportTypeLabel";
            this.reportTypeLabel.Text = "نوع گزارش :";
            // 
            // reportTypeBox
            // 
            this.reportTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.reportTypeBox.Items.AddRange(new object[] { "جزئیات", "خلاصه" });
            this.reportTypeBox.Name = "reportTypeBox";
            this.reportTypeBox.SelectedIndexChanged += new System.EventHandler(this.OnReportTypeChanged);
            // 
            // orientationBox
            // 
            this.orientationBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.orientationBox.Items.AddRange(new object[] { "عمودی", "افقی" });
            this.orientationBox.Name = "orientationBox";
            // 
            // fromLabel
            // 
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Text = "از تاریخ :";
            // 
            // fromDate
            // 
            this.fromDate.Name = "fromDate";
            // As wide as a typed date (the tool strip sizes the item by its control, as DateReportForm's).
            this.fromDate.Control.MinimumSize = new Size(100, 22);
            this.fromDate.UsePersianFormat = true;
            // 
            // toLabel
            // 
            this.toLabel.Name = "toLabel";
            this.toLabel.Text = "تا تاریخ :";
            // 
            // toDate
            // 
            this.toDate.Name = "toDate";
            // As wide as a typed date (the tool strip sizes the item by its control, as DateReportForm's).
            this.toDate.Control.MinimumSize = new Size(100, 22);
            this.toDate.UsePersianFormat = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.itemsList);
            this.splitContainer1.Panel1.Controls.Add(this.account3Combo);
            this.splitContainer1.Panel1.Controls.Add(this.account2Combo);
            this.splitContainer1.Panel1.Controls.Add(this.account1Combo);
            this.splitContainer1.Panel1.Controls.Add(this.account2Box);
            this.splitContainer1.Panel1.Controls.Add(this.account1Box);
            this.splitContainer1.Panel2.Controls.Add(this.previewBrowser);
            this.splitContainer1.Size = new Size(1052, 379);
            this.splitContainer1.SplitterDistance = 161;
            // 
            // account1Box
            // 
            this.account1Box.Dock = DockStyle.Top;
            this.account1Box.Name = "account1Box";
            // 
            // account2Box
            // 
            this.account2Box.Dock = DockStyle.Top;
            this.account2Box.Name = "account2Box";
            // 
            // account1Combo
            // 
            this.account1Combo.Dock = DockStyle.Top;
            this.account1Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.account1Combo.Name = "account1Combo";
            // 
            // account2Combo
            // 
            this.account2Combo.Dock = DockStyle.Top;
            this.account2Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.account2Combo.Name = "account2Combo";
            // 
            // account3Combo
            // 
            this.account3Combo.Dock = DockStyle.Top;
            this.account3Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.account3Combo.Name = "account3Combo";
            // 
            // itemsList
            // 
            this.itemsList.CheckOnClick = true;
            this.itemsList.Dock = DockStyle.Fill;
            this.itemsList.Name = "itemsList";
            // 
            // previewBrowser
            // 
            this.previewBrowser.Dock = DockStyle.Fill;
            this.previewBrowser.MinimumSize = new Size(20, 20);
            this.previewBrowser.Name = "previewBrowser";
            // 
            // AllFactorReportForm
            // 
            this.ClientSize = new Size(1052, 404);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mainToolbar);
            this.Name = "AllFactorReportForm";
            this.mainToolbar.ResumeLayout(false);
            this.mainToolbar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
