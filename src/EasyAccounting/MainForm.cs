/*
 * Sets up and runs the main multi-document window of the accounting program. On load it applies
 * the display settings (font, toolbar image size, background) and fills the status bar with the
 * Persian date, the current user, an optional name text and the days left on a trial license. It
 * then reads due reminders and the debt total over DataHelper.MainConnection, closes that
 * connection, and afterwards opens any follow-up forms and backup prompts. Global exception
 * handlers send any unhandled exception to a shared handler and then exit the application. The
 * display setters are public, so they can be re-run after settings change; SetBackground also
 * captures the MDI client area that Load relies on.
 */
using ValdaLor.Code;
using ValdaLor.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using EasyAccounting.Properties;
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using EasyAccounting.Backup;
using Ionic.Zip;
using DateFormat;
using DataAccess;
using AppShell;

namespace EasyAccounting
{
    public partial class MainForm : LocalForm
    {
        /// <summary>
        /// Assigned only inside SetBackground by scanning Controls for the MdiClient, so it stays
        /// null until SetBackground has run once.
        /// </summary>
        private MdiClient MdiClientControl;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem editMenuItem;
        private ToolStripMenuItem SettingsMenuItem;
        private ToolStripMenuItem viewMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem newMenuItem;
        private ToolStripMenuItem openMenuItem;
        private ToolStripMenuItem saveMenuItem;
        private ToolStripMenuItem recordMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem searchMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStrip CollapsibleToolStrip;
        private ToolStripButton newToolButton;
        private ToolStripButton saveToolButton;
        private ToolStripMenuItem toolsMenuItem;
        private ToolStripButton printToolButton;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel dateStatusLabel;
        private ToolStripStatusLabel timeStatusLabel;
        private ToolStripStatusLabel userStatusLabel;
        private ToolStripMenuItem accountsMenuItem;
        private ToolStripMenuItem customersMenuItem;
        private ToolStripMenuItem suppliersMenuItem;
        private ToolStripMenuItem productsMenuItem;
        private ToolStripMenuItem invoicesMenuItem;
        private ToolStripButton invoiceToolButton;
        private ToolStripMenuItem reportsMenuItem;
        private ToolStripMenuItem salesReportMenuItem;
        private ToolStripButton customersToolButton;
        private ToolStripButton productsToolButton;
        private ToolStripButton reportToolButton;
        private ToolStripMenuItem windowMenuItem;
        private ToolStripButton backupToolButton;
        private ValdaLor.MdiTabStrip.MdiTabStrip TabStrip;
        private ToolStripMenuItem cashMenuItem;
        private ToolStripMenuItem bankMenuItem;
        private ToolStripMenuItem checksMenuItem;
        private ToolStripMenuItem expensesMenuItem;
        private ToolStripMenuItem incomeMenuItem;
        private ToolStripMenuItem ledgerMenuItem;
        private ToolStripMenuItem journalMenuItem;
        private ToolStripMenuItem trialBalanceMenuItem;
        private ToolStripMenuItem balanceSheetMenuItem;
        private ToolStripMenuItem profitLossMenuItem;
        private ToolStripMenuItem budgetMenuItem;
        private ToolStripMenuItem assetsMenuItem;
        private ToolStripMenuItem depreciationMenuItem;
        private ToolStripMenuItem payrollMenuItem;
        private ToolStripMenuItem staffMenuItem;
        private ToolStripMenuItem timesheetMenuItem;
        private ToolStripMenuItem taxMenuItem;
        private ToolStripMenuItem vatMenuItem;
        private ToolStripMenuItem withholdingMenuItem;
        private ToolStripMenuItem storeMenuItem;
        private ToolStripMenuItem stockMenuItem;
        private ToolStripMenuItem purchaseMenuItem;
        private ToolStripMenuItem returnsMenuItem;
        private ToolStripMenuItem warehouseMenuItem;
        private ToolStripMenuItem barcodeMenuItem;
        private ToolStripMenuItem priceListMenuItem;
        private ToolStripMenuItem discountMenuItem;
        private ToolStripMenuItem currencyMenuItem;
        private ToolStripMenuItem licenseMenuItem;
        private ToolStripStatusLabel expireStatusLabel;
        private NotifyIcon notifyIcon;
        private ToolStripMenuItem updateMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripMenuItem contentsMenuItem;
        private ToolStripMenuItem tutorialMenuItem;
        private ToolStripMenuItem supportMenuItem;
        private ToolStripMenuItem websiteMenuItem;
        private ToolStripMenuItem registerMenuItem;
        public MenuStrip menuStrip1;
        private ToolStripMenuItem optionsMenuItem;
        private ToolStripMenuItem languageMenuItem;
        private ToolStripMenuItem fontMenuItem;
        private ToolStripMenuItem colorMenuItem;
        private ToolStripMenuItem imageSizeMenuItem;
        private ToolStripMenuItem backgroundMenuItem;
        private ToolStripMenuItem dateFormatMenuItem;
        private ToolStripMenuItem numberFormatMenuItem;
        private ToolStripMenuItem printSetupMenuItem;
        private ToolStripMenuItem pageSetupMenuItem;
        private ToolStripMenuItem marginsMenuItem;
        private ToolStripMenuItem headerMenuItem;
        private ToolStripMenuItem BackupMenuItem;
        private ToolStripButton refreshToolButton;
        private ToolStripMenuItem backupMenuItem;
        private ToolStripMenuItem restoreMenuItem;
        private ToolStripMenuItem importMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem reminderMenuItem;
        private ToolStripButton licenseToolButton;
        private ToolStripMenuItem calendarMenuItem;
        private ToolStripMenuItem ExtensionMenuItem;
        private ToolStripMenuItem userMenuItem;
        private ToolStripMenuItem roleMenuItem;
        private ToolStripMenuItem passwordMenuItem;
        private ToolStripMenuItem logMenuItem;
        private ToolStripMenuItem auditMenuItem;
        private ToolStripStatusLabel reminderStatusLabel;
        private ToolStripMenuItem clockMenuItem;
        private ToolStripMenuItem exchangeMenuItem;
        private ToolStripMenuItem rateMenuItem;
        private ToolStripMenuItem companyMenuItem;
        private ToolStripMenuItem branchMenuItem;
        private ToolStripMenuItem yearMenuItem;
        private ToolStripMenuItem periodMenuItem;
        private ToolStripMenuItem closeAllMenuItem;
        private ToolStripMenuItem cascadeMenuItem;
        private ToolStripMenuItem tileMenuItem;
        private ToolStripMenuItem arrangeMenuItem;
        private ToolStripMenuItem nextTabMenuItem;
        private ToolStripMenuItem previousTabMenuItem;
        private ToolStripButton helpToolButton;
        private ToolStripMenuItem zoomMenuItem;
        private ToolStripMenuItem rulerMenuItem;
        private ContextMenuStrip EmptyAreaContextMenu;
        private ToolStripMenuItem desktopNewMenuItem;
        private ToolStripMenuItem desktopOpenMenuItem;
        private ToolStripMenuItem desktopPropertiesMenuItem;
        private ToolStripMenuItem desktopRefreshMenuItem;
        private ToolStripMenuItem desktopPasteMenuItem;
        private ToolStripMenuItem desktopCopyMenuItem;
        private ToolStripMenuItem desktopCutMenuItem;
        private ToolStripMenuItem desktopDeleteMenuItem;
        private ToolStripMenuItem desktopRenameMenuItem;
        private ToolStripMenuItem tabContextMenuItem;
        private ToolStripMenuItem tabCloseMenuItem;
        private ToolStripMenuItem FinanceMenuItem;
        private ToolStripMenuItem DatabaseMenuItem;
        private ToolStripMenuItem ReportMenuItem;
        private ToolStripMenuItem ToolsMenuItem;
        private ToolStripMenuItem tabMoveRightMenuItem;
        private ToolStripMenuItem tabRefreshMenuItem;
        private ToolStripMenuItem ToggleToolbarItem;
        private ToolStripMenuItem SecondaryMenuItem;
        private ToolStripMenuItem TertiaryMenuItem;
        private ToolStripMenuItem ExtensionInfoMenuItem;
        private ContextMenuStrip trayContextMenu;
        private ToolStripMenuItem trayShowMenuItem;
        private ToolStripMenuItem trayHideMenuItem;
        private ToolStripMenuItem trayExitMenuItem;
        private ToolStripMenuItem SystemMenuItem;
        private ToolStripMenuItem trayHelpMenuItem;
        private ToolStripMenuItem trayUpdateMenuItem;
        private ToolStripMenuItem trayLicenseMenuItem;
        private ToolStripMenuItem trayBackupMenuItem;
        private ToolStripStatusLabel demoStatusLabel;
        private ToolStripMenuItem trayToolsMenuItem;
        private ToolStripMenuItem trayCalendarMenuItem;
        private ToolStripMenuItem trayClockMenuItem;
        private ToolStripStatusLabel ClockToggleLabel;
        private ValdaLor.AnalogClock.Clock ClockPanel;
        private ToolStripMenuItem clockSettingsMenuItem;
        private ToolStripMenuItem clockShowMenuItem;
        private ToolStripMenuItem clockHideMenuItem;
        private ToolStripMenuItem clockResetMenuItem;
        private ToolStripMenuItem clockColorMenuItem;
        private ToolStripMenuItem clockSizeMenuItem;
        private ToolStripStatusLabel nameStatusLabel;
        private ToolStripStatusLabel nameTextStatusLabel;
        private ToolStripMenuItem startupMenuItem;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false, not true, when a match exists. If an MDI child's Name or Text equals
        /// formName, the first such child is activated and false is returned; true means no child
        /// matched, so the caller may open a new form.
        /// </summary>
        internal bool isFormExist(string formName)
        {
            foreach (Form f in MdiChildren)
            {
                if (formName == f.Name || formName == f.Text)
                {
                    f.Activate();
                    return false;
                }
            }
            return true;
        }

        public void RefreshUserLabel()
        {
            // Trim removes stray spaces when one name part is empty; for example, first name "X"
            // with an empty last name gives "X" rather than "X " after the fixed prefix.
            userStatusLabel.Text = "کاربر: " + (User.CurrentUser.FirstName + " " + User.CurrentUser.LastName).Trim();
        }

        public void RefreshNameLabel()
        {
            // The name is shown only when ShowNameInDown equals 2 and NameText is non-empty; any
            // other combination hides the label and clears the text.
            if (ValdaLor.Code.Utils.DisplayData.ShowNameInDown == 2 && ValdaLor.Code.Utils.DisplayData.NameText != "")
            {
                nameStatusLabel.Visible = true;
                nameTextStatusLabel.Text = ValdaLor.Code.Utils.DisplayData.NameText;
            }
            else
            {
                nameStatusLabel.Visible = false;
                nameTextStatusLabel.Text = "";
            }
        }
        #region Eventhandlers

        /// <summary>
        /// The order matters: exception handlers first, then the display setup, the status labels,
        /// the database reads while the connection is open, closing the connection, and finally the
        /// forms and messages that depend on those reads.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The offset is taken for the current moment, so it reflects daylight saving as it
            // stands at startup.
            ClockPanel.UtcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

            // Registered before the rest of the load work, so any later unhandled exception goes
            // through the shared handler and exits.
            RegisterExceptionHandlers();

            SetSoftwareFont();
            SetToolbarImageSize();
            SetBackground();
            // SetBackground must run first, because it is what assigns MdiClientControl; assigning
            // the menu before that would dereference null.
            MdiClientControl.ContextMenuStrip = EmptyAreaContextMenu;

            // Uses += so the weekday and date are appended to the label's existing text, whereas
            // ChangeDate replaces the whole text.
            dateStatusLabel.Text += PersianDateHelper.GetPersianWeekdayName(DateTime.Today) + "    |    " + PersianDateHelper.FormatPersianDateWords(DateTime.Today);

            RefreshUserLabel();
            RefreshNameLabel();

            // Remaining trial time is the tick difference between the expiry date and now.
            // result.Days truncates toward zero, so 40.9 days gives 40, and an expiry already
            // passed gives a negative count.
            TimeSpan expireDateSpan = new TimeSpan(Launcher.Program.License.ExpiryDate.Ticks), systemDateSpan = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan result = expireDateSpan.Subtract(systemDateSpan);

            int iresult = result.Days;
            // A full version hides every license element. Otherwise the expiry label is updated
            // only when fewer than 32 days remain, and that includes negative counts after expiry.
            if (Launcher.Program.License.IsFullVersion)
            {
                licenseMenuItem.Visible = false;
                licenseToolButton.Visible = false;
                expireStatusLabel.Visible = false;
            }
            else if (iresult < 32)
                expireStatusLabel.Text = " تاریخ انقضای تست: " + iresult + " روز ";

            // Local-storage mode shows the demo label and hides and disables the settings, delete,
            // backup, rename, user, role and company entries.
            if (DataHelper.UseLocalStorage)
            {
                demoStatusLabel.Visible = true;
                SettingsMenuItem.Visible = SettingsMenuItem.Enabled = false;
                deleteMenuItem.Visible = deleteMenuItem.Enabled = false;
                backupToolButton.Visible = backupToolButton.Enabled = false;
                desktopRenameMenuItem.Visible = desktopRenameMenuItem.Enabled = false;
                userMenuItem.Visible = userMenuItem.Enabled = false;
                roleMenuItem.Visible = roleMenuItem.Enabled = false;
                companyMenuItem.Visible = companyMenuItem.Enabled = false;
            }

            // The queries below run on DataHelper.MainConnection, which this method closes
            // explicitly further down.
            ValdaLor.Code.Utils.OpenConnection();

            ApplyUserAccessRestrictions();

            // The Tags of these three items are cleared after ApplyUserAccessRestrictions has run.
            userMenuItem.Tag = "";
            roleMenuItem.Tag = "";
            companyMenuItem.Tag = "";

            // The check is made now, but the version is sent only at the very end of loading.
            bool sendMessage = ValdaLor.Classes.Internet.NeedSendVersion();

            // When the server version update reports true, the history form opens as an MDI child.
            if (DataHelper.TryUpdateServerVersion())
            {
                new EasyAccounting.About.HistoryForm() { MdiParent = this }.Show();
            }

            bool showReminder = false;

            // Only whether any row exists matters: an unseen reminder whose Expire date is today
            // or earlier triggers the reminder form after the connection closes.
            OleDbDataReader reader = new OleDbCommand("select * from reminders where (IsSeen = FALSE) And (Expire <= DATE())", DataHelper.MainConnection).ExecuteReader();
            if (reader.HasRows)
                showReminder = true;
            // Each reader is closed before the next command runs on the same connection.
            reader.Close();

            // An aggregate without GROUP BY returns one row, so HasRows is true. When there are no
            // rows to sum, the value is DBNull and ToString gives an empty label.
            OleDbCommand com = new OleDbCommand("Select Sum(DebtAmount) from debtcredit", DataHelper.MainConnection);
            reader = com.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                reminderStatusLabel.Text = reader[0].ToString();
            }
            reader.Close();

            // The backup check is read while the connection is still open. The result is acted on
            // after it closes: above 0 opens the backup dialog, -1 warns that no backup was made,
            // and 0 does nothing.
            int mustBackup = DataHelper.CheckLastBackupDate();

            // On first run an update check is attempted and any exception from it is swallowed; on
            // other runs the update menu item is hidden.
            if (AppSetup.IsFirstRun)
            {
                try
                {
                    ValdaLor.Code.Utils.CheckUpdates();
                }
                catch { }
            }
            else
                updateMenuItem.Visible = false;

            // Everything after this point works only with values already read, and none of it uses
            // the connection.
            DataHelper.MainConnection.Close();

            // The reminder form is created here, after the connection is closed, from the flag set
            // by the reminder query.
            if (showReminder)
            {
                new EasyAccounting.Framework.ReminderForm() { MdiParent = this }.Show();
            }

            // Backup prompts apply only when local storage is not in use.
            if (!DataHelper.UseLocalStorage)
            {
                // mustBackup above 0 opens the modal backup dialog, and -1 shows an information
                // message.
                if (mustBackup > 0)
                    new CheckBackupForm().ShowDialog();
                else if (mustBackup == -1)
                    MessageBoxFa.Show("پشتیبان اطلاعات تهیه نشده است", "پشتیبان", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
            }

            // Uses the flag captured before the database work.
            if (sendMessage)
                ValdaLor.Classes.Internet.SendVersion();

            // Any exception from the hash check is swallowed so that loading can finish.
            try
            {
                ValdaLor.Code.SystemHash.CheckHash();
            }
            catch { }

            // Runs last, after every other load step.
            ValdaLor.Classes.LogHelper.CheckLogs();
        }

        #endregion

        /// <summary>
        /// Covers both exceptions raised on the UI thread's message loop and exceptions unhandled
        /// on any thread of the application domain.
        /// </summary>
        private void RegisterExceptionHandlers()
        {
            Application.ThreadException += OnThreadException;

            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        /// <summary>
        /// Both handlers report the exception through the same shared routine and then exit the
        /// application, so the process does not continue after an unhandled failure.
        /// </summary>
        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ValdaLor.Code.Utils.ExceptionHandler((Exception)e.ExceptionObject);
            ValdaLor.Code.Utils.ExitApp();
        }

        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // UI-thread exceptions arrive already typed, so no cast is needed here.
            ValdaLor.Code.Utils.ExceptionHandler(e.Exception);
            ValdaLor.Code.Utils.ExitApp();
        }

        /// <summary>
        /// Replaces the whole label text with the current weekday and date, while Load appends to
        /// the designer text instead.
        /// </summary>
        public void ChangeDate()
        {
            dateStatusLabel.Text = PersianDateHelper.GetPersianWeekdayName(DateTime.Today) + "    |    " + PersianDateHelper.FormatPersianDateWords(DateTime.Today);
        }

        public void SetSoftwareFont()
        {
            // The chained assignment gives the toolbar, the menu and the status strip the same
            // font object.
            CollapsibleToolStrip.Font = menuStrip1.Font = statusStrip.Font = ValdaLor.Code.Utils.DisplayData.SoftwareFont;
        }

        /// <summary>
        /// The two arrays are parallel to the toolbar items by position: item i gets im[i] or
        /// im2[i]. The toolbar therefore must not hold more than 11 items, and reordering the
        /// toolbar means reordering both arrays.
        /// </summary>
        public void SetToolbarImageSize()
        {
            Image[] im = new Image[]
            {
                Resources.Person_48,
                Resources.Product_48,
                Resources.Factor_Down_48,
                Resources.Factor_UpOrange_48,
                Resources.Factor_Up_48,
                Resources.FileBarcode_48,
                Resources.ReportFactorDown_48,
                Resources.ReportFactorUp_48,
                Resources.Report_48,
                Resources.Database_48,
                Resources.Pay_48
            };

            // Small 16-pixel images; three of them are the same report image.
            Image[] im2 = new Image[]
            {
                Resources.Person_16,
                Resources.Product_16,
                Resources.Down_16,
                Resources.UpOrange_16,
                Resources.Up_16,
                Resources.BarcodeCircle_16,
                Resources.Report_16,
                Resources.Report_16,
                Resources.Report_16,
                Resources.Database_16,
                Resources.Pay_16
            };

            int i;
            for (i = 0; i < CollapsibleToolStrip.Items.Count; i++)
            {
                // A MainToolbarImageSize of 1 puts a small image beside the text; any other value
                // puts a 48-pixel image above the text.
                if (ValdaLor.Code.Utils.DisplayData.MainToolbarImageSize == 1)
                {
                    CollapsibleToolStrip.Items[i].TextImageRelation = TextImageRelation.ImageBeforeText;
                    CollapsibleToolStrip.Items[i].Image = im2[i];
                }
                else
                {
                    CollapsibleToolStrip.Items[i].TextImageRelation = TextImageRelation.ImageAboveText;
                    CollapsibleToolStrip.Items[i].Image = im[i];
                }
            }
        }

        /// <summary>
        /// The MdiClient is given left-to-right layout and the configured back color, and its
        /// reference is stored in MdiClientControl.
        /// </summary>
        public void SetBackground()
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() == typeof(MdiClient))
                {
                    MdiClientControl = (MdiClient)c;
                    ((MdiClient)c).RightToLeft = RightToLeft.No;
                    ((MdiClient)c).BackColor = ValdaLor.Code.Utils.DisplayData.BackgroundColor;
                }
            }

            try
            {
                // The stored index is cast to the ImageLayout enum. An out-of-range value throws
                // when assigned and is caught below, and the image lines are then skipped, so any
                // earlier image stays in place.
                BackgroundImageLayout = (ImageLayout)ValdaLor.Code.Utils.DisplayData.BackgroundLayoutIndex;
                // Cleared first so that a BackgroundIndex of 0 removes a previously loaded image.
                BackgroundImage = null;
                // Any positive index loads Background.jpg from the executable directory; a missing
                // or unreadable file is caught and leaves the image null.
                if (ValdaLor.Code.Utils.DisplayData.BackgroundIndex > 0)
                    BackgroundImage = System.Drawing.Image.FromFile(AppSetup.ExecutableDirectory + "\\Background.jpg");
            }
            catch
            {
            }
        }
    }
}
