using System.Drawing;
using System.Windows.Forms;

namespace EasyAccounting
{
    public partial class MainForm
    {
        /// <summary>
        /// Creates and lays out the window's controls: the menu strip, the toolbar (its eleven
        /// buttons in the order of SetToolbarImageSize's images), the tab strip, the clock, the status
        /// strip, the empty-area and tray menus and the tray icon. Only the handlers of MainForm.cs and
        /// MainForm.4.cs are wired; the menus' and buttons' handlers stand in MainForm.2.cs and
        /// MainForm.3.cs, which come into the build with the screens they open.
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
