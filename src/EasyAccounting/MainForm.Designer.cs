using System;
using System.Drawing;
using System.Windows.Forms;
using RES = EasyAccounting.Resources;

namespace EasyAccounting
{
    public partial class MainForm
    {
        /// <summary>A menu item of a handler that no declared item stands for.</summary>
        private static ToolStripMenuItem MenuItem(string text, string formName, EventHandler click)
        {
            var item = new ToolStripMenuItem(text) { Tag = formName };
            item.Click += click;
            return item;
        }

        /// <summary>
        /// Creates and lays out the window's controls: the menu strip, the toolbar (its eleven
        /// buttons in the order of SetToolbarImageSize's images), the tab strip, the clock, the status
        /// strip, the empty-area and tray menus and the tray icon, and wires the handlers of MainForm.cs
        /// through MainForm.AccessAndTabs.cs to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.fileMenuItem = new ToolStripMenuItem("فایل");
            this.newMenuItem = new ToolStripMenuItem("جدید");
            this.openMenuItem = new ToolStripMenuItem("باز کردن");
            this.saveMenuItem = new ToolStripMenuItem("ذخیره");
            this.recordMenuItem = new ToolStripMenuItem("ثبت");
            this.deleteMenuItem = new ToolStripMenuItem("حذف");
            this.searchMenuItem = new ToolStripMenuItem("جستجو");
            this.importMenuItem = new ToolStripMenuItem("ورود اطلاعات");
            this.exportMenuItem = new ToolStripMenuItem("خروج اطلاعات");
            this.exitMenuItem = new ToolStripMenuItem("خروج");
            this.editMenuItem = new ToolStripMenuItem("اشخاص و کالا");
            this.customersMenuItem = new ToolStripMenuItem("مشتریان");
            this.suppliersMenuItem = new ToolStripMenuItem("تامین کنندگان");
            this.productsMenuItem = new ToolStripMenuItem("کالاها");
            this.barcodeMenuItem = new ToolStripMenuItem("بارکد");
            this.priceListMenuItem = new ToolStripMenuItem("لیست قیمت");
            this.discountMenuItem = new ToolStripMenuItem("تخفیف");
            this.storeMenuItem = new ToolStripMenuItem("انبار");
            this.invoicesMenuItem = new ToolStripMenuItem("فاکتورها");
            this.purchaseMenuItem = new ToolStripMenuItem("خرید");
            this.returnsMenuItem = new ToolStripMenuItem("برگشتی ها");
            this.stockMenuItem = new ToolStripMenuItem("موجودی");
            this.warehouseMenuItem = new ToolStripMenuItem("انبارها");
            this.FinanceMenuItem = new ToolStripMenuItem("مالی");
            this.accountsMenuItem = new ToolStripMenuItem("حساب ها");
            this.cashMenuItem = new ToolStripMenuItem("صندوق");
            this.bankMenuItem = new ToolStripMenuItem("بانک");
            this.checksMenuItem = new ToolStripMenuItem("چک ها");
            this.expensesMenuItem = new ToolStripMenuItem("هزینه ها");
            this.incomeMenuItem = new ToolStripMenuItem("درآمدها");
            this.budgetMenuItem = new ToolStripMenuItem("بودجه");
            this.currencyMenuItem = new ToolStripMenuItem("ارز");
            this.exchangeMenuItem = new ToolStripMenuItem("تبدیل ارز");
            this.rateMenuItem = new ToolStripMenuItem("نرخ ارز");
            this.assetsMenuItem = new ToolStripMenuItem("دارایی ها");
            this.depreciationMenuItem = new ToolStripMenuItem("استهلاک");
            this.payrollMenuItem = new ToolStripMenuItem("حقوق و دستمزد");
            this.staffMenuItem = new ToolStripMenuItem("کارکنان");
            this.timesheetMenuItem = new ToolStripMenuItem("کارکرد");
            this.taxMenuItem = new ToolStripMenuItem("مالیات");
            this.vatMenuItem = new ToolStripMenuItem("ارزش افزوده");
            this.withholdingMenuItem = new ToolStripMenuItem("مالیات تکلیفی");
            this.ReportMenuItem = new ToolStripMenuItem("گزارش ها");
            this.reportsMenuItem = new ToolStripMenuItem("گزارش کلی");
            this.salesReportMenuItem = new ToolStripMenuItem("گزارش فروش");
            this.ledgerMenuItem = new ToolStripMenuItem("دفتر کل");
            this.journalMenuItem = new ToolStripMenuItem("دفتر روزنامه");
            this.trialBalanceMenuItem = new ToolStripMenuItem("تراز آزمایشی");
            this.balanceSheetMenuItem = new ToolStripMenuItem("ترازنامه");
            this.profitLossMenuItem = new ToolStripMenuItem("سود و زیان");
            this.DatabaseMenuItem = new ToolStripMenuItem("اطلاعات");
            this.backupMenuItem = new ToolStripMenuItem("پشتیبان گیری");
            this.restoreMenuItem = new ToolStripMenuItem("بازیابی");
            this.BackupMenuItem = new ToolStripMenuItem("پشتیبان خودکار");
            this.SettingsMenuItem = new ToolStripMenuItem("تنظیمات");
            this.optionsMenuItem = new ToolStripMenuItem("تنظیمات عمومی");
            this.languageMenuItem = new ToolStripMenuItem("زبان");
            this.fontMenuItem = new ToolStripMenuItem("قلم");
            this.colorMenuItem = new ToolStripMenuItem("رنگ");
            this.imageSizeMenuItem = new ToolStripMenuItem("اندازه تصاویر");
            this.backgroundMenuItem = new ToolStripMenuItem("تصویر زمینه");
            this.dateFormatMenuItem = new ToolStripMenuItem("قالب تاریخ");
            this.numberFormatMenuItem = new ToolStripMenuItem("قالب اعداد");
            this.printSetupMenuItem = new ToolStripMenuItem("تنظیمات چاپ");
            this.pageSetupMenuItem = new ToolStripMenuItem("تنظیم صفحه");
            this.marginsMenuItem = new ToolStripMenuItem("حاشیه ها");
            this.headerMenuItem = new ToolStripMenuItem("سربرگ");
            this.startupMenuItem = new ToolStripMenuItem("شروع برنامه");
            this.ToolsMenuItem = new ToolStripMenuItem("ابزارها");
            this.toolsMenuItem = new ToolStripMenuItem("ابزار جانبی");
            this.calendarMenuItem = new ToolStripMenuItem("تقویم");
            this.clockMenuItem = new ToolStripMenuItem("ساعت");
            this.reminderMenuItem = new ToolStripMenuItem("یادآوری ها");
            this.clockSettingsMenuItem = new ToolStripMenuItem("تنظیمات ساعت");
            this.clockShowMenuItem = new ToolStripMenuItem("نمایش");
            this.clockHideMenuItem = new ToolStripMenuItem("پنهان");
            this.clockResetMenuItem = new ToolStripMenuItem("بازنشانی");
            this.clockColorMenuItem = new ToolStripMenuItem("رنگ");
            this.clockSizeMenuItem = new ToolStripMenuItem("اندازه");
            this.SystemMenuItem = new ToolStripMenuItem("سیستم");
            this.userMenuItem = new ToolStripMenuItem("کاربران");
            this.roleMenuItem = new ToolStripMenuItem("نقش ها");
            this.passwordMenuItem = new ToolStripMenuItem("تغییر رمز");
            this.logMenuItem = new ToolStripMenuItem("رویدادها");
            this.auditMenuItem = new ToolStripMenuItem("بازبینی");
            this.companyMenuItem = new ToolStripMenuItem("شرکت");
            this.branchMenuItem = new ToolStripMenuItem("شعبه");
            this.yearMenuItem = new ToolStripMenuItem("سال مالی");
            this.periodMenuItem = new ToolStripMenuItem("دوره مالی");
            this.viewMenuItem = new ToolStripMenuItem("نمایش");
            this.zoomMenuItem = new ToolStripMenuItem("بزرگنمایی");
            this.rulerMenuItem = new ToolStripMenuItem("خط کش");
            this.windowMenuItem = new ToolStripMenuItem("پنجره");
            this.closeAllMenuItem = new ToolStripMenuItem("بستن همه");
            this.cascadeMenuItem = new ToolStripMenuItem("آبشاری");
            this.tileMenuItem = new ToolStripMenuItem("کاشی");
            this.arrangeMenuItem = new ToolStripMenuItem("مرتب سازی");
            this.nextTabMenuItem = new ToolStripMenuItem("زبانه بعد");
            this.previousTabMenuItem = new ToolStripMenuItem("زبانه قبل");
            this.helpMenuItem = new ToolStripMenuItem("راهنما");
            this.contentsMenuItem = new ToolStripMenuItem("فهرست راهنما");
            this.tutorialMenuItem = new ToolStripMenuItem("آموزش");
            this.supportMenuItem = new ToolStripMenuItem("پشتیبانی");
            this.websiteMenuItem = new ToolStripMenuItem("وب سایت");
            this.registerMenuItem = new ToolStripMenuItem("ثبت نام");
            this.updateMenuItem = new ToolStripMenuItem("به روز رسانی");
            this.licenseMenuItem = new ToolStripMenuItem("خرید نسخه کامل");
            this.aboutMenuItem = new ToolStripMenuItem("درباره");
            this.ToggleToolbarItem = new ToolStripMenuItem(EasyAccounting.Properties.Resources.up_1_16);
            this.SecondaryMenuItem = new ToolStripMenuItem("پیوندها");
            this.TertiaryMenuItem = new ToolStripMenuItem("مدیریت");
            this.ExtensionInfoMenuItem = new ToolStripMenuItem("تمدید");
            this.ExtensionMenuItem = new ToolStripMenuItem("تمدید اشتراک");
            this.CollapsibleToolStrip = new ToolStrip();
            this.customersToolButton = new ToolStripButton("اشخاص");
            this.productsToolButton = new ToolStripButton("کالاها");
            this.newToolButton = new ToolStripButton("فاکتور خرید");
            this.saveToolButton = new ToolStripButton("پیش فاکتور");
            this.invoiceToolButton = new ToolStripButton("فاکتور فروش");
            this.printToolButton = new ToolStripButton("بارکد");
            this.refreshToolButton = new ToolStripButton("گزارش خرید");
            this.helpToolButton = new ToolStripButton("گزارش فروش");
            this.reportToolButton = new ToolStripButton("گزارش ها");
            this.backupToolButton = new ToolStripButton("پشتیبان");
            this.licenseToolButton = new ToolStripButton("خرید نسخه");
            this.TabStrip = new ValdaLor.MdiTabStrip.MdiTabStrip();
            this.ClockPanel = new ValdaLor.AnalogClock.Clock();
            this.statusStrip = new StatusStrip();
            this.userStatusLabel = new ToolStripStatusLabel();
            this.nameStatusLabel = new ToolStripStatusLabel("نام:");
            this.nameTextStatusLabel = new ToolStripStatusLabel();
            this.dateStatusLabel = new ToolStripStatusLabel("امروز: ");
            this.timeStatusLabel = new ToolStripStatusLabel();
            this.reminderStatusLabel = new ToolStripStatusLabel();
            this.expireStatusLabel = new ToolStripStatusLabel("نسخه آزمایشی");
            this.demoStatusLabel = new ToolStripStatusLabel("شبکه");
            this.ClockToggleLabel = new ToolStripStatusLabel(EasyAccounting.Properties.Resources.down_1_16);
            this.EmptyAreaContextMenu = new ContextMenuStrip(this.components);
            this.desktopNewMenuItem = new ToolStripMenuItem("جدید");
            this.desktopOpenMenuItem = new ToolStripMenuItem("باز کردن");
            this.desktopCutMenuItem = new ToolStripMenuItem("برش");
            this.desktopCopyMenuItem = new ToolStripMenuItem("رونوشت");
            this.desktopPasteMenuItem = new ToolStripMenuItem("چسباندن");
            this.desktopDeleteMenuItem = new ToolStripMenuItem("حذف");
            this.desktopRenameMenuItem = new ToolStripMenuItem("تغییر نام");
            this.desktopRefreshMenuItem = new ToolStripMenuItem("بازخوانی");
            this.desktopPropertiesMenuItem = new ToolStripMenuItem("ویژگی ها");
            this.tabContextMenuItem = new ToolStripMenuItem("زبانه ها");
            this.tabCloseMenuItem = new ToolStripMenuItem("بستن");
            this.tabMoveRightMenuItem = new ToolStripMenuItem("انتقال به راست");
            this.tabRefreshMenuItem = new ToolStripMenuItem("بازخوانی");
            this.trayContextMenu = new ContextMenuStrip(this.components);
            this.trayShowMenuItem = new ToolStripMenuItem("نمایش");
            this.trayHideMenuItem = new ToolStripMenuItem("پنهان");
            this.trayCalendarMenuItem = new ToolStripMenuItem("تقویم");
            this.trayClockMenuItem = new ToolStripMenuItem("ساعت");
            this.trayToolsMenuItem = new ToolStripMenuItem("ابزارها");
            this.trayBackupMenuItem = new ToolStripMenuItem("پشتیبان گیری");
            this.trayUpdateMenuItem = new ToolStripMenuItem("به روز رسانی");
            this.trayLicenseMenuItem = new ToolStripMenuItem("خرید نسخه کامل");
            this.trayHelpMenuItem = new ToolStripMenuItem("راهنما");
            this.trayExitMenuItem = new ToolStripMenuItem("خروج");
            this.notifyIcon = new NotifyIcon(this.components);
            this.menuStrip1.SuspendLayout();
            this.CollapsibleToolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            // ApplyUserAccessRestrictions goes through the menus before the last six (the window
            // and help menus and the four items that RelayoutMenuStrip keeps at the end), and reads
            // the Tag of every toolbar button and empty-area item.
            this.fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.newMenuItem, this.openMenuItem, this.saveMenuItem, this.recordMenuItem, this.deleteMenuItem, this.searchMenuItem, this.importMenuItem, this.exportMenuItem, this.exitMenuItem });
            this.editMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.customersMenuItem, this.suppliersMenuItem, this.productsMenuItem, this.barcodeMenuItem, this.priceListMenuItem, this.discountMenuItem });
            this.storeMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.invoicesMenuItem, this.purchaseMenuItem, this.returnsMenuItem, this.stockMenuItem, this.warehouseMenuItem });
            this.FinanceMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.accountsMenuItem, this.cashMenuItem, this.bankMenuItem, this.checksMenuItem, this.expensesMenuItem, this.incomeMenuItem, this.budgetMenuItem, this.currencyMenuItem, this.exchangeMenuItem, this.rateMenuItem, this.assetsMenuItem, this.depreciationMenuItem, this.payrollMenuItem, this.staffMenuItem, this.timesheetMenuItem, this.taxMenuItem, this.vatMenuItem, this.withholdingMenuItem });
            this.ReportMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.reportsMenuItem, this.salesReportMenuItem, this.ledgerMenuItem, this.journalMenuItem, this.trialBalanceMenuItem, this.balanceSheetMenuItem, this.profitLossMenuItem });
            this.DatabaseMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.backupMenuItem, this.restoreMenuItem, this.BackupMenuItem });
            this.SettingsMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.optionsMenuItem, this.languageMenuItem, this.fontMenuItem, this.colorMenuItem, this.imageSizeMenuItem, this.backgroundMenuItem, this.dateFormatMenuItem, this.numberFormatMenuItem, this.printSetupMenuItem, this.pageSetupMenuItem, this.marginsMenuItem, this.headerMenuItem, this.startupMenuItem });
            this.clockSettingsMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.clockShowMenuItem, this.clockHideMenuItem, this.clockResetMenuItem, this.clockColorMenuItem, this.clockSizeMenuItem });
            this.ToolsMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.toolsMenuItem, this.calendarMenuItem, this.clockMenuItem, this.reminderMenuItem, this.clockSettingsMenuItem });
            this.SystemMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.userMenuItem, this.roleMenuItem, this.passwordMenuItem, this.logMenuItem, this.auditMenuItem, this.companyMenuItem, this.branchMenuItem, this.yearMenuItem, this.periodMenuItem });
            this.viewMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.zoomMenuItem, this.rulerMenuItem });
            this.windowMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.closeAllMenuItem, this.cascadeMenuItem, this.tileMenuItem, this.arrangeMenuItem, this.nextTabMenuItem, this.previousTabMenuItem });
            this.helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.contentsMenuItem, this.tutorialMenuItem, this.supportMenuItem, this.websiteMenuItem, this.registerMenuItem, this.updateMenuItem, this.licenseMenuItem, this.aboutMenuItem });
            this.ExtensionInfoMenuItem.DropDownItems.Add(this.ExtensionMenuItem);
            // The handlers of MainForm.MenuHandlers.cs and MainForm.MenuAndWindowHandlers.cs: each on the item or button that stands
            // for its screen; a handler with no such item gets one under the menu of its subject. The
            // Tag is the form's name where the handler checks the user's access to it.
            this.exitMenuItem.Click += this.CloseMainForm;
            this.customersMenuItem.Click += this.OpenPersonList;
            this.customersMenuItem.Tag = RES.FormName.PersonListForm;
            this.productsMenuItem.Click += this.OpenProductList;
            this.productsMenuItem.Tag = RES.FormName.ProductListForm;
            this.priceListMenuItem.Click += this.OpenProductPriceReport;
            this.editMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                MenuItem("گروه های اشخاص", "frmPersonGroupsList", this.OpenPersonGroupList),
                MenuItem("گروه های کالا", RES.FormName.GroupListForm, this.OpenProductGroupList),
                MenuItem("زیر گروه ها", RES.FormName.UnitListForm, this.OpenProductSubList),
                MenuItem("واحدها", RES.FormName.UnitListForm, this.OpenUnitList),
                MenuItem("خدمات", RES.FormName.ServiceListForm, this.OpenServiceList),
            });
            this.invoicesMenuItem.Click += this.OpenSellFactorList;
            this.invoicesMenuItem.Tag = RES.FormName.SellFactorListForm;
            this.purchaseMenuItem.Click += this.OpenBuyFactorList;
            this.purchaseMenuItem.Tag = RES.FormName.BuyFactorListForm;
            this.returnsMenuItem.Click += this.OpenBackFactorList;
            this.returnsMenuItem.Tag = RES.FormName.BackFactorListForm;
            this.stockMenuItem.Click += this.ShowKardexReport;
            this.storeMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                MenuItem("پیش فاکتورها", RES.FormName.PreSellFactorListForm, this.OpenPreSellFactorList),
                MenuItem("مرجوعی ها", RES.FormName.ReturnFactorListForm, this.OpenReturnFactorList),
                MenuItem("فروش سریع", "", this.OpenQuickSellForm),
            });
            this.accountsMenuItem.Click += this.OpenAllBankList;
            this.accountsMenuItem.Tag = RES.FormName.AllBankListForm;
            this.cashMenuItem.Click += this.OpenFundFinancialList;
            this.bankMenuItem.Click += this.OpenBankList;
            this.bankMenuItem.Tag = RES.FormName.BankListForm;
            this.checksMenuItem.Click += this.OpenSellCheckList;
            this.expensesMenuItem.Click += this.OpenCostList;
            this.incomeMenuItem.Click += this.OpenIncomeList;
            this.assetsMenuItem.Click += this.OpenAssetList;
            this.FinanceMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                MenuItem("دریافت ها", "", this.OpenReceivedList),
                MenuItem("پرداخت ها", "", this.OpenPayList),
                MenuItem("برداشت ها", "", this.OpenHarvestList),
                MenuItem("بدهکاران", "", this.OpenDebtorList),
                MenuItem("بستانکاران", "", this.OpenCreditorList),
                MenuItem("انتقال ها", RES.FormName.TransferListForm, this.OpenTransferList),
                MenuItem("معاملات", "", this.OpenDealingList),
                MenuItem("چک های پرداختی", "", this.OpenBuyCheckList),
                MenuItem("دسته چک ها", "", this.OpenCheckbookList),
                MenuItem("چاپ چک", "", this.OpenBuyCheckPrintDialog),
                MenuItem("انواع هزینه", RES.FormName.CostTypeListForm, this.OpenCostTypeList),
                MenuItem("انواع درآمد", RES.FormName.IncomeTypeListForm, this.OpenIncomeTypeList),
            });
            this.reportsMenuItem.Click += this.ShowFullReport;
            this.salesReportMenuItem.Click += this.ShowSellFactorReport;
            this.ledgerMenuItem.Click += this.ShowKolLedgerReport;
            this.journalMenuItem.Click += this.ShowDailyLedgerReport;
            this.trialBalanceMenuItem.Click += this.OpenTarazAzmayeshiReport;
            this.balanceSheetMenuItem.Click += this.OpenTaraznamehReport;
            this.profitLossMenuItem.Click += this.ShowProfitReport;
            this.ReportMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                MenuItem("گزارش خرید", "", this.ShowBuyFactorReport),
                MenuItem("گزارش برگشتی", "", this.ShowBackFactorReport),
                MenuItem("گزارش مرجوعی", "", this.OpenReturnFactorReport),
                MenuItem("گزارش فاکتورها", "", this.OpenFactorReport),
                MenuItem("گزارش پیش فاکتور", "", this.OpenPreSellFactorReport),
                MenuItem("گزارش اشخاص", "", this.ShowPersonReport),
                MenuItem("گزارش کالا", "", this.ShowProductReport),
                MenuItem("گزارش خدمات", "", this.ShowServiceReport),
                MenuItem("گزارش سود فاکتور", "", this.ShowProfitFactorReport),
                MenuItem("گزارش دریافت", "", this.ShowReceivedFinanceReport),
                MenuItem("گزارش پرداخت", "", this.ShowPayFinanceReport),
                MenuItem("گزارش برداشت", "", this.OpenHarvestFinanceReport),
                MenuItem("گزارش صندوق", "", this.OpenFundFinanceReport),
                MenuItem("گزارش هزینه", "", this.ShowCostReport),
                MenuItem("گزارش درآمد", "", this.ShowIncomeReport),
                MenuItem("گزارش مالی", "", this.ShowFinancialReport),
                MenuItem("گزارش بانک", "", this.ShowBankReport),
                MenuItem("گزارش چک دریافتی", "", this.ShowSellCheckReport),
                MenuItem("گزارش چک پرداختی", "", this.ShowBuyCheckReport),
                MenuItem("گزارش انتقال", "", this.ShowTransferReport),
                MenuItem("گزارش معاملات", "", this.OpenDealingReport),
                MenuItem("گزارش بدهکار و بستانکار", "", this.ShowCreditorDebtorReport),
                MenuItem("گزارش گردش", "", this.OpenGardeshReport),
                MenuItem("گزارش دارایی", "", this.OpenAssetReport),
                MenuItem("گزارش پشتیبان ها", "", this.OpenBackupReport),
                MenuItem("گزارش کاربران", "", this.OpenUserLogReport),
                MenuItem("دفتر معین", "", this.ShowMoeenLedgerReport),
                MenuItem("دفتر معین حساب ها", "", this.OpenDaftarMHReport),
                MenuItem("دفتر تجاری", "", this.OpenDaftarTejariReport),
                MenuItem("نمودار فاکتورها", "", this.OpenFactorChart),
                MenuItem("نمودار مالی", "", this.OpenFinanceChart),
            });
            this.backupMenuItem.Click += this.ShowBackupDialog;
            this.backupMenuItem.Tag = RES.FormName.BackupForm;
            this.restoreMenuItem.Click += this.ShowRestoreDialog;
            this.restoreMenuItem.Tag = RES.FormName.RestoreForm;
            this.BackupMenuItem.Click += this.ShowAutoBackupDialog;
            this.DatabaseMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                MenuItem("پشتیبان اینترنتی", "", this.OpenWebBackupDialog),
                MenuItem("سال مالی جدید", "", this.OpenNewYearDialog),
                MenuItem("بهینه سازی", "", this.ShowDatabaseOptimiseDialog),
                MenuItem("بازنشانی اطلاعات", "", this.ShowDatabaseResetDialog),
            });
            this.optionsMenuItem.Click += this.ShowGeneralSettings;
            this.optionsMenuItem.Tag = RES.FormName.SettingForm;
            this.printSetupMenuItem.Click += this.ShowPrintSettingsDialog;
            this.SettingsMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                MenuItem("تنظیمات پیشرفته", RES.FormName.SettingForm, this.ShowAdvancedSettings),
                MenuItem("تنظیمات سیستم", "", this.OpenMainSettings),
            });
            this.toolsMenuItem.Click += this.OpenMainTools;
            this.clockMenuItem.Click += (s, e) => new Tools.ZamanForm().Show();
            this.trayClockMenuItem.Click += (s, e) => new Tools.ZamanForm().Show();
            this.reminderMenuItem.Click += this.OpenReminderList;
            this.reminderMenuItem.Tag = RES.FormName.ReminderListForm;
            this.ToolsMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                MenuItem("دفترچه تلفن", RES.FormName.TellListForm, this.OpenTellList),
                MenuItem("بررسی اطلاعات", RES.FormName.CheckingForm, this.ShowCheckingDialog),
                MenuItem("ارسال پیامک گروهی", "", this.ShowSmsGroupSendDialog),
                MenuItem("دستگاه های کارتخوان", "", this.OpenPosList),
                MenuItem("پرداخت با کارتخوان", "", this.OpenPosPriceDialog),
                MenuItem("سرگرمی", "", this.OpenGameTools),
            });
            this.userMenuItem.Click += this.OpenUserList;
            this.userMenuItem.Tag = RES.FormName.UserListForm;
            this.passwordMenuItem.Click += this.OpenChangePasswordDialog;
            this.logMenuItem.Click += this.OpenUserLogReport;
            this.companyMenuItem.Click += this.ShowProfileDialog;
            this.companyMenuItem.Tag = RES.FormName.ProfileForm;
            this.yearMenuItem.Click += this.OpenNewYearDialog;
            this.closeAllMenuItem.Click += this.CloseAllChildForms;
            this.contentsMenuItem.Click += this.ShowPdfDocumentOne;
            this.contentsMenuItem.Tag = RES.FormName.PdfForm;
            this.tutorialMenuItem.Click += this.ShowPdfDocumentTwo;
            this.tutorialMenuItem.Tag = RES.FormName.PdfForm;
            this.supportMenuItem.Click += this.LaunchPrimaryLink;
            this.websiteMenuItem.Click += this.LaunchTertiaryLink;
            this.updateMenuItem.Click += this.ShowUpdateDialog;
            this.licenseMenuItem.Click += this.ShowValdaLorDialog;
            this.licenseMenuItem.Tag = RES.FormName.ValdaLorForm;
            this.aboutMenuItem.Click += this.ShowAboutDialog;
            this.aboutMenuItem.Tag = RES.FormName.AboutForm;
            this.helpMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                MenuItem("راهنمای کاربر", "", this.LaunchSecondaryLink),
                MenuItem("تاریخچه نسخه ها", RES.FormName.HistoryForm, this.OpenHistoryList),
                MenuItem("نظرات", RES.FormName.CommentListForm, this.OpenCommentList),
            });
            this.ToggleToolbarItem.Click += this.ToggleToolbarVisibility;
            this.TertiaryMenuItem.DropDownItems.Add(MenuItem("اجرای دوباره برنامه", "", this.RestartApplication));
            this.ExtensionMenuItem.Click += this.ShowExtensionDialog;
            this.customersToolButton.Click += this.OpenPersonList;
            this.productsToolButton.Click += this.OpenProductList;
            this.newToolButton.Click += this.OpenBuyFactorList;
            this.saveToolButton.Click += this.OpenPreSellFactorList;
            this.invoiceToolButton.Click += this.OpenSellFactorList;
            this.refreshToolButton.Click += this.ShowBuyFactorReport;
            this.helpToolButton.Click += this.ShowSellFactorReport;
            this.reportToolButton.Click += this.ShowFullReport;
            this.backupToolButton.Click += this.ShowBackupDialog;
            this.licenseToolButton.Click += this.ShowExtensionDialog;
            this.ClockToggleLabel.Click += this.ToggleClockVisibility;
            this.trayBackupMenuItem.Click += this.ShowBackupDialog;
            this.trayUpdateMenuItem.Click += this.ShowUpdateDialog;
            this.trayToolsMenuItem.Click += this.OpenMainTools;
            this.trayHelpMenuItem.Click += this.ShowPdfDocumentOne;
            this.trayExitMenuItem.Click += this.CloseMainForm;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.fileMenuItem, this.editMenuItem, this.storeMenuItem, this.FinanceMenuItem, this.ReportMenuItem, this.DatabaseMenuItem, this.SettingsMenuItem, this.ToolsMenuItem, this.SystemMenuItem, this.viewMenuItem, this.windowMenuItem, this.helpMenuItem, this.ToggleToolbarItem, this.SecondaryMenuItem, this.TertiaryMenuItem, this.ExtensionInfoMenuItem });
            this.menuStrip1.MdiWindowListItem = this.windowMenuItem;
            this.menuStrip1.Name = "menuStrip1";
            // 
            // CollapsibleToolStrip
            // 
            this.CollapsibleToolStrip.Items.AddRange(new ToolStripItem[] { this.customersToolButton, this.productsToolButton, this.newToolButton, this.saveToolButton, this.invoiceToolButton, this.printToolButton, this.refreshToolButton, this.helpToolButton, this.reportToolButton, this.backupToolButton, this.licenseToolButton });
            foreach (ToolStripItem item in this.CollapsibleToolStrip.Items)
            {
                item.Tag = "";
            }
            this.customersToolButton.Tag = RES.FormName.PersonListForm;
            this.productsToolButton.Tag = RES.FormName.ProductListForm;
            this.newToolButton.Tag = RES.FormName.BuyFactorListForm;
            this.saveToolButton.Tag = RES.FormName.PreSellFactorListForm;
            this.invoiceToolButton.Tag = RES.FormName.SellFactorListForm;
            this.backupToolButton.Tag = RES.FormName.BackupForm;
            this.CollapsibleToolStrip.ImageScalingSize = new Size(48, 48);
            this.CollapsibleToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.CollapsibleToolStrip.Name = "CollapsibleToolStrip";
            // 
            // TabStrip
            // 
            this.TabStrip.Dock = DockStyle.Top;
            this.TabStrip.Name = "TabStrip";
            this.TabStrip.Visible = false;
            this.TabStrip.TabAdded += this.OnTabAdded;
            this.TabStrip.TabRemoved += this.OnTabRemoved;
            // 
            // ClockPanel
            // 
            this.ClockPanel.Dock = DockStyle.Left;
            this.ClockPanel.Name = "ClockPanel";
            this.ClockPanel.Size = new Size(150, 150);
            // 
            // statusStrip
            // 
            this.reminderStatusLabel.Spring = true;
            this.demoStatusLabel.Visible = false;
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.userStatusLabel, this.nameStatusLabel, this.nameTextStatusLabel, this.dateStatusLabel, this.timeStatusLabel, this.reminderStatusLabel, this.expireStatusLabel, this.demoStatusLabel, this.ClockToggleLabel });
            this.statusStrip.Name = "statusStrip";
            // 
            // EmptyAreaContextMenu
            // 
            this.tabContextMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.tabCloseMenuItem, this.tabMoveRightMenuItem, this.tabRefreshMenuItem });
            this.EmptyAreaContextMenu.Items.AddRange(new ToolStripItem[] { this.desktopNewMenuItem, this.desktopOpenMenuItem, this.desktopCutMenuItem, this.desktopCopyMenuItem, this.desktopPasteMenuItem, this.desktopDeleteMenuItem, this.desktopRenameMenuItem, this.desktopRefreshMenuItem, this.desktopPropertiesMenuItem, this.tabContextMenuItem });
            foreach (ToolStripItem item in this.EmptyAreaContextMenu.Items)
            {
                item.Tag = "";
            }
            // 
            // trayContextMenu and notifyIcon
            // 
            this.trayContextMenu.Items.AddRange(new ToolStripItem[] { this.trayShowMenuItem, this.trayHideMenuItem, this.trayCalendarMenuItem, this.trayClockMenuItem, this.trayToolsMenuItem, this.trayBackupMenuItem, this.trayUpdateMenuItem, this.trayLicenseMenuItem, this.trayHelpMenuItem, this.trayExitMenuItem });
            this.notifyIcon.ContextMenuStrip = this.trayContextMenu;
            this.notifyIcon.Icon = SystemIcons.Application;
            this.notifyIcon.Text = Program.SoftwareName;
            this.notifyIcon.Visible = true;
            // 
            // MainForm
            // 
            this.IsMdiContainer = true;
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.TabStrip);
            this.Controls.Add(this.ClockPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.CollapsibleToolStrip);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = Program.SoftwareName;
            this.WindowState = FormWindowState.Maximized;
            this.Load += this.MainForm_Load;
            this.Resize += this.RelayoutMenuStrip;
            this.KeyPreview = true;
            this.KeyDown += this.OnCloseActiveChildKey;
            this.FormClosing += this.ConfirmExitOnClose;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.CollapsibleToolStrip.ResumeLayout(false);
            this.CollapsibleToolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
