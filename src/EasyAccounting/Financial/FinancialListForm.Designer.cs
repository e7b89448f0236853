namespace EasyAccounting.Financial
{
    partial class FinancialListForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinancialListForm));
            this.LVData = new System.Windows.Forms.ListView();
            this.CHID = new System.Windows.Forms.ColumnHeader();
            this.CHDocName = new System.Windows.Forms.ColumnHeader();
            this.CHDate = new System.Windows.Forms.ColumnHeader();
            this.CHRls = new System.Windows.Forms.ColumnHeader();
            this.CHLnkDocName = new System.Windows.Forms.ColumnHeader();
            this.CHLnkDocNum = new System.Windows.Forms.ColumnHeader();
            this.CHUser = new System.Windows.Forms.ColumnHeader();
            this.CHContName = new System.Windows.Forms.ColumnHeader();
            this.CHFactor = new System.Windows.Forms.ColumnHeader();
            this.TSSearch = new System.Windows.Forms.ToolStrip();
            this.TSLSearch = new System.Windows.Forms.ToolStripLabel();
            this.TSTxtSearch = new System.Windows.Forms.ToolStripTextBox();
            this.TStripMore = new System.Windows.Forms.ToolStripButton();
            this.TSSLGeneral = new System.Windows.Forms.ToolStripLabel();
            this.TSLFrom = new System.Windows.Forms.ToolStripLabel();
            this.ToolNumDatePrev = new ValdaLor.ToolStripEasyDateTime();
            this.TSLTo = new System.Windows.Forms.ToolStripLabel();
            this.ToolNumDateSlide = new ValdaLor.ToolStripEasyDateTime();
            this.TSLPeriod = new System.Windows.Forms.ToolStripLabel();
            this.ToolCmbPeriod = new System.Windows.Forms.ToolStripComboBox();
            this.TStripRefresh = new System.Windows.Forms.ToolStripButton();
            this.TStripSearchMenu = new System.Windows.Forms.ToolStripButton();
            this.TStripResize = new System.Windows.Forms.ToolStripButton();
            this.TSMain = new System.Windows.Forms.ToolStrip();
            this.TStripAdd = new System.Windows.Forms.ToolStripButton();
            this.TStripEdit = new System.Windows.Forms.ToolStripButton();
            this.TStripDelete = new System.Windows.Forms.ToolStripButton();
            this.TStripCopy = new System.Windows.Forms.ToolStripButton();
            this.TStripFish = new System.Windows.Forms.ToolStripButton();
            this.TStripCheck = new System.Windows.Forms.ToolStripButton();
            this.TStripDocFish = new System.Windows.Forms.ToolStripButton();
            this.TStripSMS = new System.Windows.Forms.ToolStripButton();
            this.TStripAddGroup = new System.Windows.Forms.ToolStripButton();
            this.TStripExcel = new System.Windows.Forms.ToolStripButton();
            this.TStripLinkZCODE = new System.Windows.Forms.ToolStripButton();
            this.TStripPrevBalance = new System.Windows.Forms.ToolStripButton();
            this.SSMain = new System.Windows.Forms.StatusStrip();
            this.TSSLCountTitle = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSLCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSLSep = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSLSum = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSLCurrectDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSLPr = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSearch.SuspendLayout();
            this.TSMain.SuspendLayout();
            this.SSMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // LVData
            // 
            this.LVData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CHID,
            this.CHDocName,
            this.CHDate,
            this.CHRls,
            this.CHLnkDocName,
            this.CHLnkDocNum,
            this.CHUser,
            this.CHContName,
            this.CHFactor});
            this.LVData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LVData.FullRowSelect = true;
            this.LVData.GridLines = true;
            this.LVData.HideSelection = false;
            this.LVData.Location = new System.Drawing.Point(0, 94);
            this.LVData.Name = "LVData";
            this.LVData.RightToLeftLayout = true;
            this.LVData.Size = new System.Drawing.Size(1206, 294);
            this.LVData.TabIndex = 2;
            this.LVData.UseCompatibleStateImageBehavior = false;
            this.LVData.View = System.Windows.Forms.View.Details;
            this.LVData.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.LVData_ColumnClick);
            this.LVData.SelectedIndexChanged += new System.EventHandler(this.LVData_SelectedIndexChanged);
            this.LVData.DoubleClick += new System.EventHandler(this.TStripEdit_Click);
            // 
            // CHID
            // 
            this.CHID.Text = "شماره";
            this.CHID.Width = 80;
            // 
            // CHDocName
            // 
            this.CHDocName.Text = "";
            this.CHDocName.Width = 130;
            // 
            // CHDate
            // 
            this.CHDate.Text = "";
            this.CHDate.Width = 110;
            // 
            // CHRls
            // 
            this.CHRls.Text = "";
            this.CHRls.Width = 120;
            // 
            // CHLnkDocName
            // 
            this.CHLnkDocName.Text = "پرداخت کننده";
            this.CHLnkDocName.Width = 100;
            // 
            // CHLnkDocNum
            // 
            this.CHLnkDocNum.Text = "";
            this.CHLnkDocNum.Width = 100;
            // 
            // CHUser
            // 
            this.CHUser.Text = "";
            this.CHUser.Width = 300;
            // 
            // CHContName
            // 
            this.CHContName.Text = "";
            this.CHContName.Width = 120;
            // 
            // CHFactor
            // 
            this.CHFactor.Text = "";
            this.CHFactor.Width = 100;
            // 
            // TSSearch
            // 
            this.TSSearch.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TSSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSLSearch,
            this.TSTxtSearch,
            this.TStripMore,
            this.TSSLGeneral,
            this.TSLFrom,
            this.ToolNumDatePrev,
            this.TSLTo,
            this.ToolNumDateSlide,
            this.TSLPeriod,
            this.ToolCmbPeriod,
            this.TStripRefresh,
            this.TStripSearchMenu,
            this.TStripResize});
            this.TSSearch.Location = new System.Drawing.Point(0, 69);
            this.TSSearch.Name = "TSSearch";
            this.TSSearch.Size = new System.Drawing.Size(1206, 25);
            this.TSSearch.TabIndex = 4;
            this.TSSearch.Text = "";
            // 
            // TSLSearch
            // 
            this.TSLSearch.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TSLSearch.Name = "TSLSearch";
            this.TSLSearch.Size = new System.Drawing.Size(49, 22);
            this.TSLSearch.Text = "";
            // 
            // TSTxtSearch
            // 
            this.TSTxtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TSTxtSearch.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TSTxtSearch.Name = "TSTxtSearch";
            this.TSTxtSearch.Size = new System.Drawing.Size(100, 25);
            this.TSTxtSearch.TextChanged += new System.EventHandler(this.TSTxtSearch_TextChanged);
            // 
            // TStripMore
            // 
            this.TStripMore.Image = global::EasyAccounting.Properties.Resources.Search_16;
            this.TStripMore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripMore.Name = "TStripMore";
            this.TStripMore.Size = new System.Drawing.Size(65, 22);
            this.TStripMore.Text = "";
            this.TStripMore.Visible = false;
            this.TStripMore.Click += new System.EventHandler(this.TStripMore_Click);
            // 
            // TSSLGeneral
            // 
            this.TSSLGeneral.Name = "TSSLGeneral";
            this.TSSLGeneral.Size = new System.Drawing.Size(20, 22);
            this.TSSLGeneral.Text = "";
            this.TSSLGeneral.Visible = false;
            // 
            // TSLFrom
            // 
            this.TSLFrom.Name = "TSLFrom";
            this.TSLFrom.Size = new System.Drawing.Size(44, 22);
            this.TSLFrom.Text = "";
            // 
            // ToolNumDatePrev
            // 
            this.ToolNumDatePrev.BackColor = System.Drawing.SystemColors.Window;
            this.ToolNumDatePrev.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ToolNumDatePrev.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ToolNumDatePrev.Font = new System.Drawing.Font(DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ToolNumDatePrev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ToolNumDatePrev.Name = "ToolNumDatePrev";
            this.ToolNumDatePrev.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ToolNumDatePrev.Size = new System.Drawing.Size(100, 22);
            this.ToolNumDatePrev.UsePersianFormat = true;
            // 
            // TSLTo
            // 
            this.TSLTo.Name = "TSLTo";
            this.TSLTo.Size = new System.Drawing.Size(44, 22);
            this.TSLTo.Text = "";
            // 
            // ToolNumDateSlide
            // 
            this.ToolNumDateSlide.BackColor = System.Drawing.SystemColors.Window;
            this.ToolNumDateSlide.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ToolNumDateSlide.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ToolNumDateSlide.Font = new System.Drawing.Font(DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ToolNumDateSlide.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ToolNumDateSlide.Name = "ToolNumDateSlide";
            this.ToolNumDateSlide.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ToolNumDateSlide.Size = new System.Drawing.Size(100, 22);
            this.ToolNumDateSlide.UsePersianFormat = true;
            // 
            // TSLPeriod
            // 
            this.TSLPeriod.Name = "TSLPeriod";
            this.TSLPeriod.Size = new System.Drawing.Size(61, 22);
            this.TSLPeriod.Text = "";
            // 
            // ToolCmbPeriod
            // 
            this.ToolCmbPeriod.AutoSize = false;
            this.ToolCmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ToolCmbPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.ToolCmbPeriod.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F);
            this.ToolCmbPeriod.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.ToolCmbPeriod.Name = "ToolCmbPeriod";
            this.ToolCmbPeriod.Size = new System.Drawing.Size(80, 22);
            this.ToolCmbPeriod.SelectedIndexChanged += new System.EventHandler(this.TStripPeriod_SelectedIndexChanged);
            // 
            // TStripRefresh
            // 
            this.TStripRefresh.Image = global::EasyAccounting.Properties.Resources.Refresh_16;
            this.TStripRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripRefresh.Name = "TStripRefresh";
            this.TStripRefresh.Size = new System.Drawing.Size(91, 22);
            this.TStripRefresh.Text = "";
            this.TStripRefresh.ToolTipText = "";
            this.TStripRefresh.Click += new System.EventHandler(this.TStripRefresh_Click);
            // 
            // TStripSearchMenu
            // 
            this.TStripSearchMenu.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TStripSearchMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TStripSearchMenu.Image = global::EasyAccounting.Properties.Resources.up_1_16;
            this.TStripSearchMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripSearchMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripSearchMenu.Name = "TStripSearchMenu";
            this.TStripSearchMenu.Size = new System.Drawing.Size(23, 22);
            this.TStripSearchMenu.Click += new System.EventHandler(this.TStripSearchMenu_Click);
            // 
            // TStripResize
            // 
            this.TStripResize.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TStripResize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TStripResize.Image = global::EasyAccounting.Properties.Resources.Resize_16;
            this.TStripResize.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripResize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripResize.Name = "TStripResize";
            this.TStripResize.Size = new System.Drawing.Size(23, 22);
            this.TStripResize.Text = "";
            this.TStripResize.Click += new System.EventHandler(this.TStripResize_Click);
            // 
            // TSMain
            // 
            this.TSMain.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TSMain.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.TSMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TStripAdd,
            this.TStripEdit,
            this.TStripDelete,
            this.TStripCopy,
            this.TStripFish,
            this.TStripCheck,
            this.TStripDocFish,
            this.TStripSMS,
            this.TStripAddGroup,
            this.TStripExcel,
            this.TStripLinkZCODE,
            this.TStripPrevBalance});
            this.TSMain.Location = new System.Drawing.Point(0, 0);
            this.TSMain.Name = "TSMain";
            this.TSMain.Size = new System.Drawing.Size(1206, 69);
            this.TSMain.TabIndex = 1;
            this.TSMain.Text = "";
            // 
            // TStripAdd
            // 
            this.TStripAdd.Image = global::EasyAccounting.Properties.Resources.FolderAdd_48;
            this.TStripAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripAdd.Name = "TStripAdd";
            this.TStripAdd.Size = new System.Drawing.Size(52, 66);
            this.TStripAdd.Text = "";
            this.TStripAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripAdd.ToolTipText = "";
            this.TStripAdd.Click += new System.EventHandler(this.TStripAdd_Click);
            // 
            // TStripEdit
            // 
            this.TStripEdit.Enabled = false;
            this.TStripEdit.Image = global::EasyAccounting.Properties.Resources.FolderEdit_48;
            this.TStripEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripEdit.Name = "TStripEdit";
            this.TStripEdit.Size = new System.Drawing.Size(52, 66);
            this.TStripEdit.Text = "";
            this.TStripEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripEdit.ToolTipText = "";
            this.TStripEdit.Click += new System.EventHandler(this.TStripEdit_Click);
            // 
            // TStripDelete
            // 
            this.TStripDelete.Enabled = false;
            this.TStripDelete.Image = global::EasyAccounting.Properties.Resources.FolderDelete_48;
            this.TStripDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripDelete.Name = "TStripDelete";
            this.TStripDelete.Size = new System.Drawing.Size(52, 66);
            this.TStripDelete.Text = "";
            this.TStripDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripDelete.ToolTipText = "";
            this.TStripDelete.Click += new System.EventHandler(this.TStripDelete_Click);
            // 
            // TStripCopy
            // 
            this.TStripCopy.Enabled = false;
            this.TStripCopy.Image = global::EasyAccounting.Properties.Resources.FolderCopy_48;
            this.TStripCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripCopy.Name = "TStripCopy";
            this.TStripCopy.Size = new System.Drawing.Size(62, 66);
            this.TStripCopy.Text = "";
            this.TStripCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripCopy.ToolTipText = "";
            this.TStripCopy.Click += new System.EventHandler(this.TStripCopy_Click);
            // 
            // TStripFish
            // 
            this.TStripFish.Enabled = false;
            this.TStripFish.Image = global::EasyAccounting.Properties.Resources.FolderPrint_48;
            this.TStripFish.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripFish.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripFish.Name = "TStripFish";
            this.TStripFish.Size = new System.Drawing.Size(52, 66);
            this.TStripFish.Text = "";
            this.TStripFish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripFish.ToolTipText = "";
            this.TStripFish.Click += new System.EventHandler(this.TStripFish_Click);
            // 
            // TStripCheck
            // 
            this.TStripCheck.Enabled = false;
            this.TStripCheck.Image = global::EasyAccounting.Properties.Resources.FolderFishPrint_48;
            this.TStripCheck.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripCheck.Name = "TStripCheck";
            this.TStripCheck.Size = new System.Drawing.Size(72, 66);
            this.TStripCheck.Text = "";
            this.TStripCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripCheck.ToolTipText = "";
            this.TStripCheck.Click += new System.EventHandler(this.TStripCheck_Click);
            // 
            // TStripDocFish
            // 
            this.TStripDocFish.Enabled = false;
            this.TStripDocFish.Image = global::EasyAccounting.Properties.Resources.FolderPrintGreen_48;
            this.TStripDocFish.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripDocFish.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripDocFish.Name = "TStripDocFish";
            this.TStripDocFish.Size = new System.Drawing.Size(60, 66);
            this.TStripDocFish.Text = "";
            this.TStripDocFish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripDocFish.ToolTipText = "";
            this.TStripDocFish.Click += new System.EventHandler(this.TStripDocFish_Click);
            // 
            // TStripSMS
            // 
            this.TStripSMS.Enabled = false;
            this.TStripSMS.Image = global::EasyAccounting.Properties.Resources.FolderSMS_48;
            this.TStripSMS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripSMS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripSMS.Name = "TStripSMS";
            this.TStripSMS.Size = new System.Drawing.Size(75, 66);
            this.TStripSMS.Text = "";
            this.TStripSMS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripSMS.ToolTipText = "";
            this.TStripSMS.Click += new System.EventHandler(this.TStripSMS_Click);
            // 
            // TStripAddGroup
            // 
            this.TStripAddGroup.Image = global::EasyAccounting.Properties.Resources.FolderAdd_48;
            this.TStripAddGroup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripAddGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripAddGroup.Name = "TStripAddGroup";
            this.TStripAddGroup.Size = new System.Drawing.Size(69, 66);
            this.TStripAddGroup.Text = "";
            this.TStripAddGroup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripAddGroup.ToolTipText = "";
            this.TStripAddGroup.Click += new System.EventHandler(this.TStripAddGroup_Click);
            // 
            // TStripExcel
            // 
            this.TStripExcel.Image = global::EasyAccounting.Properties.Resources.FolderExcel_48;
            this.TStripExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripExcel.Name = "TStripExcel";
            this.TStripExcel.Size = new System.Drawing.Size(77, 66);
            this.TStripExcel.Text = "";
            this.TStripExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripExcel.ToolTipText = "";
            this.TStripExcel.Click += new System.EventHandler(this.TStripExcel_Click);
            // 
            // TStripLinkZCODE
            // 
            this.TStripLinkZCODE.Enabled = false;
            this.TStripLinkZCODE.Image = global::EasyAccounting.Properties.Resources.FolderUp_48;
            this.TStripLinkZCODE.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripLinkZCODE.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripLinkZCODE.Name = "TStripLinkZCODE";
            this.TStripLinkZCODE.Size = new System.Drawing.Size(52, 66);
            this.TStripLinkZCODE.Text = "";
            this.TStripLinkZCODE.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripLinkZCODE.ToolTipText = "";
            this.TStripLinkZCODE.Click += new System.EventHandler(this.TStripLinkZCODE_Click);
            // 
            // TStripPrevBalance
            // 
            this.TStripPrevBalance.Enabled = false;
            this.TStripPrevBalance.Image = global::EasyAccounting.Properties.Resources.FolderPrint_48;
            this.TStripPrevBalance.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripPrevBalance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripPrevBalance.Name = "TStripPrevBalance";
            this.TStripPrevBalance.Size = new System.Drawing.Size(52, 66);
            this.TStripPrevBalance.Text = "";
            this.TStripPrevBalance.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TStripPrevBalance.ToolTipText = "";
            this.TStripPrevBalance.Visible = false;
            this.TStripPrevBalance.Click += new System.EventHandler(this.TStripPrevBalance_Click);
            // 
            // SSMain
            // 
            this.SSMain.Font = new System.Drawing.Font(DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SSMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSSLCountTitle,
            this.TSSLCount,
            this.TSSLSep,
            this.TSSLSum,
            this.TSLCurrectDate,
            this.TSSLPr});
            this.SSMain.Location = new System.Drawing.Point(0, 388);
            this.SSMain.Name = "SSMain";
            this.SSMain.Size = new System.Drawing.Size(1206, 22);
            this.SSMain.TabIndex = 0;
            this.SSMain.Text = "";
            // 
            // TSSLCountTitle
            // 
            this.TSSLCountTitle.Name = "TSSLCountTitle";
            this.TSSLCountTitle.Size = new System.Drawing.Size(77, 17);
            this.TSSLCountTitle.Text = "";
            // 
            // TSSLCount
            // 
            this.TSSLCount.Name = "TSSLCount";
            this.TSSLCount.Size = new System.Drawing.Size(0, 17);
            // 
            // TSSLSep
            // 
            this.TSSLSep.Name = "TSSLSep";
            this.TSSLSep.Size = new System.Drawing.Size(12, 17);
            this.TSSLSep.Text = "";
            // 
            // TSSLSum
            // 
            this.TSSLSum.Name = "TSSLSum";
            this.TSSLSum.Size = new System.Drawing.Size(52, 17);
            this.TSSLSum.Text = "";
            // 
            // TSLCurrectDate
            // 
            this.TSLCurrectDate.Name = "TSLCurrectDate";
            this.TSLCurrectDate.Size = new System.Drawing.Size(12, 17);
            this.TSLCurrectDate.Text = "";
            this.TSLCurrectDate.Visible = false;
            // 
            // TSSLPr
            // 
            this.TSSLPr.Name = "TSSLPr";
            this.TSSLPr.Size = new System.Drawing.Size(24, 17);
            this.TSSLPr.Text = "";
            this.TSSLPr.Visible = false;
            // 
            // FinancialListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1206, 410);
            this.Controls.Add(this.LVData);
            this.Controls.Add(this.TSSearch);
            this.Controls.Add(this.TSMain);
            this.Controls.Add(this.SSMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FinancialListForm";
            this.Text = "";
            this.Activated += new System.EventHandler(this.FinancialListForm_Activated);
            this.Load += new System.EventHandler(this.FrmPayRp_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayRp_KeyDown);
            this.TSSearch.ResumeLayout(false);
            this.TSSearch.PerformLayout();
            this.TSMain.ResumeLayout(false);
            this.TSMain.PerformLayout();
            this.SSMain.ResumeLayout(false);
            this.SSMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.StatusStrip SSMain;
        private System.Windows.Forms.ToolStrip TSMain;
        private System.Windows.Forms.ToolStripButton TStripAdd;
        private System.Windows.Forms.ToolStripButton TStripEdit;
        private System.Windows.Forms.ToolStripButton TStripDelete;
        private System.Windows.Forms.ListView LVData;
        private System.Windows.Forms.ColumnHeader CHID;
        private System.Windows.Forms.ColumnHeader CHDocName;
        private System.Windows.Forms.ColumnHeader CHDate;
        private System.Windows.Forms.ToolStripStatusLabel TSSLCountTitle;
        private System.Windows.Forms.ColumnHeader CHRls;
        private System.Windows.Forms.ToolStripStatusLabel TSSLCount;
        private System.Windows.Forms.ToolStrip TSSearch;
        private System.Windows.Forms.ToolStripLabel TSLSearch;
        private System.Windows.Forms.ToolStripTextBox TSTxtSearch;
        private System.Windows.Forms.ToolStripButton TStripRefresh;
        private System.Windows.Forms.ColumnHeader CHLnkDocName;
        private System.Windows.Forms.ToolStripLabel TSLFrom;
        private System.Windows.Forms.ToolStripLabel TSLTo;
        private System.Windows.Forms.ColumnHeader CHUser;
        private System.Windows.Forms.ToolStripLabel TSLPeriod;
        private System.Windows.Forms.ToolStripComboBox ToolCmbPeriod;
        private System.Windows.Forms.ColumnHeader CHLnkDocNum;
        private System.Windows.Forms.ToolStripButton TStripFish;
        private System.Windows.Forms.ToolStripButton TStripCheck;
        private ValdaLor.ToolStripEasyDateTime ToolNumDatePrev;
        private ValdaLor.ToolStripEasyDateTime ToolNumDateSlide;
        private System.Windows.Forms.ToolStripStatusLabel TSSLSep;
        private System.Windows.Forms.ToolStripStatusLabel TSSLSum;
        private System.Windows.Forms.ToolStripButton TStripAddGroup;
        private System.Windows.Forms.ToolStripButton TStripSMS;
        private System.Windows.Forms.ToolStripButton TStripDocFish;
        private System.Windows.Forms.ToolStripButton TStripMore;
        private System.Windows.Forms.ToolStripLabel TSSLGeneral;
        private System.Windows.Forms.ToolStripButton TStripSearchMenu;
        private System.Windows.Forms.ToolStripButton TStripResize;
        private System.Windows.Forms.ToolStripButton TStripLinkZCODE;
        private System.Windows.Forms.ColumnHeader CHContName;
        private System.Windows.Forms.ToolStripStatusLabel TSLCurrectDate;
        private System.Windows.Forms.ToolStripStatusLabel TSSLPr;
        private System.Windows.Forms.ToolStripButton TStripExcel;
        private System.Windows.Forms.ColumnHeader CHFactor;
        private System.Windows.Forms.ToolStripButton TStripCopy;
        private System.Windows.Forms.ToolStripButton TStripPrevBalance;
    }
}
