/*
 * Starts the desktop application and then watches the system date. A global mutex named after the
 * startup directory stops a second copy from running, and a splash form runs on its own STA
 * thread. Meanwhile StartApplication sets the culture, checks the database file, runs maintenance,
 * checks activation and the database, then shows a login form and runs the main form. After
 * startup, a timer that fires just past each midnight and the system TimeChanged event both call
 * CheckDate. CheckDate compares today with a date stored on the local connection and may end the
 * application.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Access.Maintenance;
using AppShell;
using DataAccess;
using ValdaLor.Controls;
using Licensing;
using Microsoft.Win32;
using Softwares = ValdaLor.Classes.Constants.Softwares;

namespace Launcher
{
    internal static class Program
    {
        /// <summary>
        /// Built once from AppSetup.InitializeSettings() during static initialization;
        /// StartApplication uses it for activation, and CheckDate reads IsExtended and ExpiryDate
        /// from it.
        /// </summary>
        public static LicenseManager License = new LicenseManager(AppSetup.InitializeSettings());

        /// <summary>
        /// Stays null until login succeeds, yet the timer starts before login, so CheckDate uses ?.
        /// to skip ChangeDate in that window.
        /// </summary>
        public static EasyAccounting.MainForm MainForm;

        private static EasyAccounting.SplashForm splash;
        /// <summary>
        /// A Windows Forms timer raises Tick through the message loop of the thread that started
        /// it, here the login dialog's loop or Application.Run.
        /// </summary>
        private static System.Windows.Forms.Timer dateTimer = new System.Windows.Forms.Timer();

        [STAThread]
        private static void Main(String[] args)
        {
            // Must run before any window is created; exceptions on Windows Forms threads then go
            // to Application.ThreadException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Use the startup directory in the mutex name to block another instance from running
            using (Mutex mutex = new Mutex(false, "Global\\" + AppSetup.StartupDirectory.Replace('\\', '_')))
            {
                try
                {
                    // A zero timeout returns false at once if another process holds the mutex. For
                    // example, two launches from C:\App both map to "Global\C:_App", and the
                    // second one returns here.
                    if (!mutex.WaitOne(0, false))
                    {
                        return;
                    }
                }
                catch
                {
                    // WaitOne can throw, for example AbandonedMutexException when an earlier
                    // holder exited without releasing the mutex; startup then stops as well.
                    return;
                }

                // Open main window to get focus, avoid of get focus by another low level window like splash form.
                Form frm = new Form();
                frm.Visible = false;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Width = 0;
                frm.Height = 0;
                frm.Show();
                frm.Close();

                splash = new EasyAccounting.SplashForm();
                // ShowDialog gives the splash its own modal loop on this thread, so it keeps
                // drawing while the main thread does the startup work; CloseSplash ends it.
                var thr = new System.Threading.Thread(() => splash.ShowDialog());
                // A window's thread must be single-threaded apartment, as Main's is.
                thr.SetApartmentState(ApartmentState.STA);
                thr.Start();
                // This runs inside the using block, so the mutex stays held for the whole session,
                // including Application.Run.
                StartApplication();
            }
        }

        public static void CloseSplash()
        {
            try
            {
                // Exceptions are discarded so that a failure while closing the splash never stops
                // a failure path or the normal start.
                PosHelper.CloseForm(splash);
            }
            catch { }
        }

        public static void StartApplication()
        {
            SetCulture();
            splash.IncreaseProgress();
            ValdaLor.Code.Utils.InitSoftwareFonts();
            splash.IncreaseProgress();

            // On each failed check below, the splash closes and Main returns, which releases the
            // mutex without showing login.
            if (!DataHelper.CheckDatabaseFile())
            {
                CloseSplash();
                return;
            }
            splash.IncreaseProgress();

            DatabaseMaintenance.Initialize();
            splash.IncreaseProgress();

            if (!License.CheckActivation(DataHelper.LocalConnection))
            {
                CloseSplash();
                return;
            }            
            splash.IncreaseProgress();
            if (!CheckDatabase())
            {
                CloseSplash();
                return;
            }
            splash.IncreaseProgress();

            CloseSplash();

            // Date handlers are attached only after every startup check has passed.
            SystemEvents.TimeChanged += SystemEvents_TimeChanged;
            dateTimer.Tick += DateTimer_Tick;

            ResetTimerInterval();
            dateTimer.Start();

            EasyAccounting.LoginForm frm = new EasyAccounting.LoginForm();
            // If the dialog returns anything but OK, no message loop starts and the process ends
            // when Main returns.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ValdaLor.Code.Utils.InitValues();
                MainForm = new EasyAccounting.MainForm();
                Application.Run(MainForm);
            }
        }

        private static void SetCulture()
        {
            // Fixed separators make parsing and formatting independent of the Windows regional
            // settings; only the current thread's cultures change.
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
            numberFormatInfo.CurrencyDecimalSeparator = ".";
            numberFormatInfo.CurrencyGroupSeparator = ",";
            numberFormatInfo.CurrencyGroupSizes = new int[] { 3 };
            numberFormatInfo.NumberDecimalSeparator = ".";
            numberFormatInfo.NumberGroupSeparator = ",";
            numberFormatInfo.NumberGroupSizes = new int[] { 3 };
            // Pattern 1 formats negatives as "-n", so -1234.5 with "N1" gives "-1,234.5".
            numberFormatInfo.NumberNegativePattern = 1;
            numberFormatInfo.PercentDecimalSeparator = ".";
            numberFormatInfo.PercentGroupSeparator = ",";
            numberFormatInfo.PercentGroupSizes = new int[] { 3 };
            cultureInfo.NumberFormat = numberFormatInfo;
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
        }

        private static bool CheckDatabase()
        {
            // Only these six products are checked; any other CurrentSoftware passes without
            // connecting.
            if (AppSetup.CurrentSoftware == Softwares.Accounting
                || AppSetup.CurrentSoftware == Softwares.AccountingPlus
                || AppSetup.CurrentSoftware == Softwares.AS
                || AppSetup.CurrentSoftware == Softwares.Inventory
                || AppSetup.CurrentSoftware == Softwares.Guard
                || AppSetup.CurrentSoftware == Softwares.Taxpayer)
            {
                if (!DataHelper.ConnectDatabase())
                {
                    DataHelper.PromptRestartAfterUpdate();
                    return false;
                }
                // The license and version checks apply only when local storage is in use.
                if (DataHelper.UseLocalStorage)
                {
                    if (!LicenseManager.IsLicenseValid(DataHelper.MainConnection, AppSetup.ProductCode))
                    {
                        DataHelper.PromptRestartAfterUpdate();
                        return false;
                    }
                    // Taxpayer checks the base version, while every other listed product checks
                    // that the versions match.
                    if (AppSetup.CurrentSoftware == Softwares.Taxpayer)
                    {
                        if (!DataHelper.CheckBaseVersion())
                        {
                            DataHelper.PromptRestartAfterUpdate();
                            return false;
                        }
                    }
                    else if (!DataHelper.CheckVersionMatch())
                    {
                        DataHelper.PromptRestartAfterUpdate();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// While a check is running, for example with its message box open, a second call from the
        /// timer or TimeChanged returns at once.
        /// </summary>
        private static bool isCheckingDate;

        private static void CheckDate(bool fromTimer)
        {
            if (isCheckingDate)
            {
                return;
            }

            isCheckingDate = true;
            MainForm?.ChangeDate();
            // Re-arming here means a time change also moves the next tick to just past the new
            // midnight.
            ResetTimerInterval();
            if (License.IsExtended)
            {
                isCheckingDate = false;
                return;
            }

            try
            {
                DateTime? storedDate = LicenseManager.ReadStoredDate(
                 DataHelper.LocalConnection);

                // With no stored date, or when the stored date is today, nothing is done.
                if (!storedDate.HasValue || storedDate == DateTime.Today)
                {
                    isCheckingDate = false;
                    return;
                }

                // Timer path: at or past ExpiryDate the app exits. Otherwise, if today is after
                // the stored date, the days are saved and an error is shown. For example, with a
                // stored date of the 5th, a tick on the 6th and expiry on the 10th, it saves and
                // shows the message.
                if (fromTimer)
                {
                    if (DateTime.Today >= License.ExpiryDate)
                    {
                        MessageBoxFa.Show("انجام این عملیات\r\n" +
                                          "در ۲ روز گذشته مجاز نمی باشد.",
                                          "بازنگری",
                                          MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                        ValdaLor.Code.Utils.ExitApp();
                    }
                    else
                    if (DateTime.Today > storedDate.Value)
                    {
                        LicenseManager.SaveEncryptedDays(DataHelper.LocalConnection);
                        MessageBoxFa.Show("تاریخ نرم افزار به جلو کشیده شده است.",
                                          "بازنگری",
                                          MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    }
                }
                else
                {
                    // Clock-change path: any stored date other than today ends the app, whether
                    // the clock moved forward or back.
                    MessageBoxFa.Show("تاریخ نرم افزار دستکاری شده.\r\n" +
                                      "امکان ادامه وجود ندارد.",
                                      "بازنگری",
                                      MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    ValdaLor.Code.Utils.ExitApp();
                }
            }
            catch(Exception) { }

            isCheckingDate = false;
        }

        private static void DateTimer_Tick(object sender, EventArgs e)
        {
            CheckDate(true);
        }

        private static void SystemEvents_TimeChanged(object sender, EventArgs e)
        {

            CheckDate(false);
        }

        private static void ResetTimerInterval()
        {
            // Milliseconds until ten seconds after the next midnight, always positive. For
            // example, at 23:00:00 this gives 3,600,000 + 10,000 = 3,610,000.
            dateTimer.Interval = (int)(DateTime.Today.AddDays(1).AddSeconds(10) - DateTime.Now).TotalMilliseconds;
        }
    }
}
