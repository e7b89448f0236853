/*
 * Menu event handlers for the main window, each opening one screen of the accounting program. Most
 * handlers first call HasFormAccess with a form name and do nothing when it returns false. Report
 * screens, check lists, financial lists and some other screens open with no check at all, and the
 * database reset and optimise handlers instead require the current user's ID to be 1. List and
 * report screens are created as non-modal MDI children of this form through MdiParent = this and
 * Show. Backup, about, activation, update and similar dialogs are shown modally with ShowDialog
 * and no MDI parent, so they block the menu until closed. Every call builds a new form instance,
 * so a repeated click opens another window rather than reusing an open one.
 */
using System;
using System.Windows.Forms;
using tnpg3yTZqNrVPobRrtO;

namespace EasyAccounting
{
    public partial class MainForm : ValdaLor.Forms.LocalForm
    {
        /// <summary>
        /// The gated MDI handlers below follow this pattern. The access check runs before the form
        /// is constructed, so a denied user never triggers that form's constructor. The object
        /// initializer sets MdiParent before Show runs, which keeps the window inside this form's
        /// client area instead of opening a separate top-level window.
        /// </summary>
        private void OpenPersonList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.PersonListForm))
            {
                new EasyAccounting.Framework.PersonListForm() { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// Closing the MDI parent also closes every open MDI child, so all list and report windows
        /// opened by the other handlers close with it.
        /// </summary>
        private void CloseMainForm(object sender, EventArgs e)
        {
            Close();
        }

        private void OpenUserList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.UserListForm))
            {
                new EasyAccounting.Framework.UserListForm() { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// This handler is modal, unlike the list handlers. ShowDialog blocks until the window
        /// closes, and no MdiParent is set because WinForms refuses to show an MDI child modally.
        /// </summary>
        private void ShowAboutDialog(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.AboutForm))
            {
                new EasyAccounting.About.AboutForm().ShowDialog();
            }
        }

        private void ShowValdaLorDialog(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.ValdaLorForm))
            {
                new EasyAccounting.About.ValdaLorForm().ShowDialog();
            }
        }

        /// <summary>
        /// Backup and restore dialogs are modal and gated by their own FormName keys, so access to
        /// each can be granted separately.
        /// </summary>
        private void ShowBackupDialog(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.BackupForm))
            {
                new EasyAccounting.Backup.BackupForm().ShowDialog();
            }
        }

        private void ShowRestoreDialog(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.RestoreForm))
            {
                new EasyAccounting.Backup.RestoreForm().ShowDialog();
            }
        }

        private void OpenBankList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.BankListForm))
            {
                new EasyAccounting.Framework.BankListForm() { MdiParent = this }.Show();
            }
        }

        private void OpenProductList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.ProductListForm))
            {
                new EasyAccounting.Products.ProductListForm() { MdiParent = this }.Show();
            }
        }

        private void OpenProductGroupList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.GroupListForm))
            {
                new EasyAccounting.Products.GroupListForm() { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// A single FactorListForm class serves the buy, sell, pre-sell, back and return lists, and
        /// the DocTypes value passed in picks the kind. Each handler checks its own FormName entry,
        /// so access is granted per kind rather than per class.
        /// </summary>
        private void OpenBuyFactorList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.BuyFactorListForm))
            {
                new EasyAccounting.Factor.FactorListForm(ValdaLor.Code.DocTypes.BuyFactor) { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// Access is checked against the UnitListForm key, the same key OpenUnitList uses, so a
        /// permission change for that key affects both this sub-list and the unit list.
        /// </summary>
        private void OpenProductSubList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.UnitListForm))
            {
                new EasyAccounting.Products.SubListForm() { MdiParent = this }.Show();
            }
        }

        private void OpenSellFactorList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.SellFactorListForm))
            {
                new EasyAccounting.Factor.FactorListForm(ValdaLor.Code.DocTypes.SellFactor) { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// Report handlers like this one skip HasFormAccess entirely, so any user who can reach the
        /// menu item opens the report.
        /// </summary>
        private void ShowPersonReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.PersonReportForm() { MdiParent = this }.Show();
        }

        private void ShowProductReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.ProductReportForm() { MdiParent = this }.Show();
        }

        /// <summary>
        /// AllFactorReportForm is reused for the buy, sell and back reports, selected by the
        /// DocTypes argument. None of these handlers opens a pre-sell or return variant.
        /// </summary>
        private void ShowBuyFactorReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.AllFactorReportForm(ValdaLor.Code.DocTypes.BuyFactor) { MdiParent = this }.Show();
        }

        private void ShowSellFactorReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.AllFactorReportForm(ValdaLor.Code.DocTypes.SellFactor) { MdiParent = this }.Show();
        }

        /// <summary>
        /// The check-list forms take an integer and a string. Every call here passes 0 and an empty
        /// string, the same pair the financial list handlers pass after their DocTypes value.
        /// </summary>
        private void OpenSellCheckList(object sender, EventArgs e)
        {
            new EasyAccounting.Evidence.SellCheckListForm(0, "") { MdiParent = this }.Show();
        }

        private void ShowSellCheckReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.SellCheckReportForm() { MdiParent = this }.Show();
        }

        private void OpenPreSellFactorList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.PreSellFactorListForm))
            {
                new EasyAccounting.Factor.FactorListForm(ValdaLor.Code.DocTypes.PreSellFactor) { MdiParent = this }.Show();
            }
        }

        private void OpenBuyCheckList(object sender, EventArgs e)
        {
            new EasyAccounting.Evidence.BuyCheckListForm(0, "") { MdiParent = this }.Show();
        }

        /// <summary>
        /// Gated like the other tool lists, whereas the check lists around it open without any
        /// check.
        /// </summary>
        private void OpenTellList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.TellListForm))
            {
                new EasyAccounting.Tools.TellListForm() { MdiParent = this }.Show();
            }
        }

        private void ShowBuyCheckReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.BuyCheckReportForm() { MdiParent = this }.Show();
        }

        /// <summary>
        /// FinancialListForm covers the debtor, creditor, received, pay, cost, income and harvest
        /// lists, chosen by the DocTypes argument. Each of these handlers passes 0 and an empty
        /// string after it and runs no access check.
        /// </summary>
        private void OpenDebtorList(object sender, EventArgs e)
        {
            new EasyAccounting.Financial.FinancialListForm(ValdaLor.Code.DocTypes.Debtor, 0, "") { MdiParent = this }.Show();
        }

        private void OpenCreditorList(object sender, EventArgs e)
        {
            new EasyAccounting.Financial.FinancialListForm(ValdaLor.Code.DocTypes.Creditor, 0, "") { MdiParent = this }.Show();
        }

        private void OpenAllBankList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.AllBankListForm))
            {
                new EasyAccounting.Tools.AllBankListForm() { MdiParent = this }.Show();
            }
        }

        private void OpenReceivedList(object sender, EventArgs e)
        {
            new EasyAccounting.Financial.FinancialListForm(ValdaLor.Code.DocTypes.Received, 0, "") { MdiParent = this }.Show();
        }

        private void OpenPayList(object sender, EventArgs e)
        {
            new EasyAccounting.Financial.FinancialListForm(ValdaLor.Code.DocTypes.Pay, 0, "") { MdiParent = this }.Show();
        }

        private void OpenCostList(object sender, EventArgs e)
        {
            new EasyAccounting.Financial.FinancialListForm(ValdaLor.Code.DocTypes.Cost, 0, "") { MdiParent = this }.Show();
        }

        private void OpenTransferList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.TransferListForm))
            {
                new EasyAccounting.Evidence.TransferListForm() { MdiParent = this }.Show();
            }
        }

        private void ShowTransferReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.TransferReportForm() { MdiParent = this }.Show();
        }

        /// <summary>
        /// Received and pay reports use different classes: received goes through ReceiveReportForm,
        /// while pay goes through AllFinanceReportForm with DocTypes.Pay.
        /// </summary>
        private void ShowReceivedFinanceReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.ReceiveReportForm() { MdiParent = this }.Show();
        }

        private void ShowPayFinanceReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.AllFinanceReportForm(ValdaLor.Code.DocTypes.Pay) { MdiParent = this }.Show();
        }

        private void ShowCostReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.CostReportForm() { MdiParent = this }.Show();
        }

        private void ShowBankReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.BankReportForm() { MdiParent = this }.Show();
        }

        private void ShowProfitReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.ProfitReportForm() { MdiParent = this }.Show();
        }

        /// <summary>
        /// Both settings handlers open MainSettingsForm under the same SettingForm access key and
        /// differ only in the integer passed to the constructor: 0 here and 7 in
        /// ShowAdvancedSettings.
        /// </summary>
        private void ShowGeneralSettings(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.SettingForm))
            {
                new ValdaLor.Forms.MainSettingsForm(0) { MdiParent = this }.Show();
            }
        }

        private void OpenReminderList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.ReminderListForm))
            {
                new EasyAccounting.Tools.ReminderListForm() { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// The activation form receives the static Launcher.Program.License and
        /// DataAccess.DataHelper.LocalConnection values, so it works on the same state the rest of
        /// the program reads. ShowExtensionDialogAgain makes the identical call.
        /// </summary>
        private void ShowExtensionDialog(object sender, EventArgs e)
        {
            new ActivationForm(ValdaLor.EasyLock.ActivationType.Extension, Launcher.Program.License, DataAccess.DataHelper.LocalConnection).ShowDialog();
        }

        /// <summary>
        /// Both PDF handlers share the PdfForm access key and differ only in the file name and the
        /// title text passed to PdfForm.
        /// </summary>
        private void ShowPdfDocumentOne(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.PdfForm))
            {
                new EasyAccounting.About.PdfForm("EasyAccounting-UserGuide.pdf", "راهنمای استفاده از حسابداری آسان") { MdiParent = this }.Show();
            }
        }

        private void ShowPdfDocumentTwo(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.PdfForm))
            {
                new EasyAccounting.About.PdfForm("EasyAccounting-Changes.pdf", "تغییرات جدید در حسابداری آسان") { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// Opened modally with the argument false and with no access check.
        /// </summary>
        private void ShowUpdateDialog(object sender, EventArgs e)
        {
            new EasyAccounting.About.UpdateForm(false).ShowDialog();
        }

        private void ShowKardexReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.ProductKardeksReportForm() { MdiParent = this }.Show();
        }

        private void OpenCostTypeList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.CostTypeListForm))
            {
                new EasyAccounting.Framework.CostTypeListForm() { MdiParent = this }.Show();
            }
        }

        private void OpenBackFactorList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.BackFactorListForm))
            {
                new EasyAccounting.Factor.FactorListForm(ValdaLor.Code.DocTypes.BackFactor) { MdiParent = this }.Show();
            }
        }

        private void ShowBackFactorReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.AllFactorReportForm(ValdaLor.Code.DocTypes.BackFactor) { MdiParent = this }.Show();
        }

        /// <summary>
        /// Uses the same UnitListForm key as OpenProductSubList, so one permission controls both
        /// screens.
        /// </summary>
        private void OpenUnitList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.UnitListForm))
            {
                new EasyAccounting.Framework.UnitListForm() { MdiParent = this }.Show();
            }
        }

        private void ShowFullReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.FullReportForm() { MdiParent = this }.Show();
        }

        private void OpenHistoryList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.HistoryForm))
            {
                new EasyAccounting.About.HistoryForm() { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// The checking tool is modal and gated, so the main window stays blocked until it closes.
        /// </summary>
        private void ShowCheckingDialog(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.CheckingForm))
            {
                new EasyAccounting.Tools.CheckingForm().ShowDialog();
            }
        }

        private void OpenCommentList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.CommentListForm))
            {
                new EasyAccounting.About.CommentListForm() { MdiParent = this }.Show();
            }
        }

        private void ShowCreditorDebtorReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.CreditorDebtorReportForm() { MdiParent = this }.Show();
        }

        /// <summary>
        /// The ledger report handlers (Moeen, Kol, Rooznameh) open without access checks. Only
        /// DaftarMoeenReportForm takes a constructor argument, which is always 0 here.
        /// </summary>
        private void ShowMoeenLedgerReport(object sender, EventArgs e)
        {
            new EasyAccounting.Dafater.DaftarMoeenReportForm(0) { MdiParent = this }.Show();
        }

        private void ShowKolLedgerReport(object sender, EventArgs e)
        {
            new EasyAccounting.Dafater.DaftarKolReportForm() { MdiParent = this }.Show();
        }

        private void ShowDailyLedgerReport(object sender, EventArgs e)
        {
            new EasyAccounting.Dafater.DaftarRooznamehReportForm() { MdiParent = this }.Show();
        }

        private void ShowAutoBackupDialog(object sender, EventArgs e)
        {
            new EasyAccounting.Backup.AutoBackupForm().ShowDialog();
        }

        /// <summary>
        /// Instead of HasFormAccess, this handler compares the current user's ID with 1. Any other
        /// ID gets an information box with an error caption, and the method returns before the
        /// reset form is created.
        /// </summary>
        private void ShowDatabaseResetDialog(object sender, EventArgs e)
        {
            if (ValdaLor.Classes.User.CurrentUser.ID != 1)
            {
                ValdaLor.Controls.MessageBoxFa.Show("این گزینه فقط برای کاربر اصلی فعال است", "خطا", ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Information);
                // This return is what keeps the reset dialog from opening for other users.
                // MessageBoxFa.Show only displays the message and then execution continues.
                return;
            }
            new EasyAccounting.Backup.DatabaseResetForm().ShowDialog();
        }

        /// <summary>
        /// The profit factor report takes an integer argument, always 0 from this handler, and
        /// opens without any access check.
        /// </summary>
        private void ShowProfitFactorReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.ProfitFactorReportForm(0) { MdiParent = this }.Show();
        }

        private void OpenServiceList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.ServiceListForm))
            {
                new EasyAccounting.Products.ServiceListForm() { MdiParent = this }.Show();
            }
        }

        private void ShowServiceReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.ServiceReportForm() { MdiParent = this }.Show();
        }

        private void ShowProfileDialog(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.ProfileForm))
            {
                new EasyAccounting.About.ProfileForm().ShowDialog();
            }
        }

        /// <summary>
        /// The fast sell entry form opens as an MDI child with no access check, unlike the gated
        /// factor lists.
        /// </summary>
        private void OpenSellAddFastForm(object sender, EventArgs e)
        {
            new EasyAccounting.Factor.SellAddFastForm() { MdiParent = this }.Show();
        }

        private void ShowFinancialReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.FinancialReportForm() { MdiParent = this }.Show();
        }

        private void OpenIncomeTypeList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.IncomeTypeListForm))
            {
                new EasyAccounting.Framework.IncomeTypeListForm() { MdiParent = this }.Show();
            }
        }

        private void OpenIncomeList(object sender, EventArgs e)
        {
            new EasyAccounting.Financial.FinancialListForm(ValdaLor.Code.DocTypes.Income, 0, "") { MdiParent = this }.Show();
        }

        private void ShowIncomeReport(object sender, EventArgs e)
        {
            new EasyAccounting.Report.IncomeReportForm() { MdiParent = this }.Show();
        }

        private void ShowPrintSettingsDialog(object sender, EventArgs e)
        {
            new EasyAccounting.Setting.PrintSettingForm().ShowDialog();
        }

        private void ShowExtensionDialogAgain(object sender, EventArgs e)
        {
            new ActivationForm(ValdaLor.EasyLock.ActivationType.Extension, Launcher.Program.License, DataAccess.DataHelper.LocalConnection).ShowDialog();
        }

        /// <summary>
        /// Shares the SettingForm key with ShowGeneralSettings, so a user allowed one settings view
        /// is allowed both.
        /// </summary>
        private void ShowAdvancedSettings(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.SettingForm))
            {
                new ValdaLor.Forms.MainSettingsForm(7) { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// Applies the same ID 1 rule and message as the reset handler, so a user with any other ID
        /// never reaches DatabaseOptimiseForm.
        /// </summary>
        private void ShowDatabaseOptimiseDialog(object sender, EventArgs e)
        {
            if (ValdaLor.Classes.User.CurrentUser.ID != 1)
            {
                ValdaLor.Controls.MessageBoxFa.Show("این گزینه فقط برای کاربر اصلی فعال است", "خطا", ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Information);
                return;
            }
            new EasyAccounting.Backup.DatabaseOptimiseForm().ShowDialog();
        }

        /// <summary>
        /// The SMS group send dialog is modal and runs without any access check.
        /// </summary>
        private void ShowSmsGroupSendDialog(object sender, EventArgs e)
        {
            new EasyAccounting.Tools.SMSGroupSendForm().ShowDialog();
        }

        /// <summary>
        /// The access key here is the literal "frmPersonGroupsList" rather than a FormName member,
        /// so it has to match by hand whatever name HasFormAccess compares against.
        /// </summary>
        private void OpenPersonGroupList(object sender, EventArgs e)
        {
            if (HasFormAccess("frmPersonGroupsList"))
            {
                // Built in three statements instead of an object initializer, with the same
                // effect: MdiParent is set before Show.
                var i = new EasyAccounting.Framework.PersonGroupListForm();
                i.MdiParent = this;
                i.Show();
            }
        }

        /// <summary>
        /// Return factors reuse FactorListForm with DocTypes.ReturnFactor under their own access
        /// key, in the same way as the buy and sell lists.
        /// </summary>
        private void OpenReturnFactorList(object sender, EventArgs e)
        {
            if (HasFormAccess(EasyAccounting.Resources.FormName.ReturnFactorListForm))
            {
                new EasyAccounting.Factor.FactorListForm(ValdaLor.Code.DocTypes.ReturnFactor) { MdiParent = this }.Show();
            }
        }

        /// <summary>
        /// The harvest list goes through FinancialListForm like the other money documents, with 0
        /// and an empty string and no access check.
        /// </summary>
        private void OpenHarvestList(object sender, EventArgs e)
        {
            new EasyAccounting.Financial.FinancialListForm(ValdaLor.Code.DocTypes.Harvest, 0, "") { MdiParent = this }.Show();
        }
    }
}
