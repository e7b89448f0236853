/*
 * Menu, toolbar and window event handlers for the main MDI form. Most handlers build a report,
 * list or tool form, make this form its MdiParent and show it non-modally, while a few open modal
 * dialogs through ShowDialog. Some handlers open their form only when Login returns true for a
 * UGPerms value or a looked-up string, and three allow only the current user whose ID is 1. The
 * rest manage the window itself: they toggle the collapsible toolbar and the clock panel, fit the
 * menu strip to the client width, close child windows, and decide whether closing the main form
 * may go ahead after the backup routines run.
 */
using System;
using System.Web;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ACT = EasyAccounting.Tools;
using PCH = EasyAccounting.PrintCheck;
using RPT = EasyAccounting.Report;
using TLS = EasyAccounting.Tools;
using BAK = EasyAccounting.Backup;
using FRM = EasyAccounting.Framework;
using FAC = EasyAccounting.Factor;
using FIN = EasyAccounting.Financial;
using DFT = EasyAccounting.Dafater;
using RES = EasyAccounting.Resources;
using EVI = EasyAccounting.Evidence;
using PPB = PosInterface;


using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.MdiTabStrip;

namespace EasyAccounting
{
    public partial class MainForm
    {

        private void OpenFundFinancialList(object sender, EventArgs e)
        {
            // Passing DocTypes.Fund selects the fund variant of the shared financial list form;
            // the 0 and the empty string are passed as they stand.
            new FIN.FinancialListForm(DocTypes.Fund, 0, "") { MdiParent = this }.Show();
        }

        private void OpenMainSettings(object sender, EventArgs e)
        {
            // The settings form is created only when Login returns true for the Settings
            // permission; otherwise the click does nothing.
            if (Login(UGPerms.Settings))
                new ValdaLor.Forms.MainSettingsForm(8) { MdiParent = this }.Show();
        }

        private void OpenProductPriceReport(object sender, EventArgs e)
        {
            new RPT.ProductPriceReportForm() { MdiParent = this }.Show();
        }

        private void OpenReturnFactorReport(object sender, EventArgs e)
        {
            // One AllFactorReportForm class serves several document kinds, chosen by the DocTypes
            // argument: ReturnFactor here, Factor and PreSellFactor in the neighbouring handlers.
            new RPT.AllFactorReportForm(DocTypes.ReturnFactor) { MdiParent = this }.Show();
        }

        private void OpenFactorReport(object sender, EventArgs e)
        {
            new RPT.AllFactorReportForm(DocTypes.Factor) { MdiParent = this }.Show();
        }

        private void OpenHarvestFinanceReport(object sender, EventArgs e)
        {
            // The finance report works the same way, with Harvest here and Fund in the next
            // handler.
            new RPT.AllFinanceReportForm(DocTypes.Harvest) { MdiParent = this }.Show();
        }

        private void OpenFundFinanceReport(object sender, EventArgs e)
        {
            new RPT.AllFinanceReportForm(DocTypes.Fund) { MdiParent = this }.Show();
        }

        private void OpenDaftarMHReport(object sender, EventArgs e)
        {
            new DFT.DaftarMHReportForm(-1) { MdiParent = this }.Show();
        }

        private void OpenTaraznamehReport(object sender, EventArgs e)
        {
            new DFT.TaraznamehReportForm() { MdiParent = this }.Show();
        }

        private void OpenTarazAzmayeshiReport(object sender, EventArgs e)
        {
            new DFT.TarazAzmayeshiReportForm() { MdiParent = this }.Show();
        }

        private void LaunchPrimaryLink(object sender, EventArgs e)
        {
            // Process.Start hands the address to the system's default handler, and the empty catch
            // swallows any exception so a failed launch never escapes this click handler.
            try
            {
                System.Diagnostics.Process.Start("http://www.accounting-vendor.example/software/files/Accounting_Guide.pdf");
            } catch { }
        }

        private void OpenAssetList(object sender, EventArgs e)
        {
            if (Login(UGPerms.All_Asset))
                new EasyAccounting.Assets.AssetListForm() { MdiParent = this }.Show();
        }

        private void OpenAssetReport(object sender, EventArgs e)
        {
            new RPT.AssetReportForm() { MdiParent = this }.Show();
        }

        private void OpenNewYearDialog(object sender, EventArgs e)
        {
           
            // Only the user whose ID is 1 may go on; anyone else gets an information message box
            // and the handler returns before any form is created. OpenBackupReport and
            // OpenUserLogReport use the same check.
            if (ValdaLor.Classes.User.CurrentUser.ID != 1)
            {
                MessageBoxFa.Show("این گزینه مخصوص مدیر سیستم می باشد.", "نقش", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            // NewYearForm is shown modally with ShowDialog and has no MDI parent, so the main
            // window takes no input until it closes.
            new EasyAccounting.Backup.NewYearForm().ShowDialog();
        }

        private void OpenBackupReport(object sender, EventArgs e)
        {

            if (ValdaLor.Classes.User.CurrentUser.ID != 1)
            {
                MessageBoxFa.Show("این گزینه مخصوص مدیر سیستم می باشد.", "نقش", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }

            new EasyAccounting.Report.BackupReportForm() { MdiParent = this }.Show();
        }

        private void OpenGameTools(object sender, EventArgs e)
        {
            // Login here receives a string from StringLookup instead of a UGPerms value; the form
            // opens only when it returns true.
            if (Login(Strings.StringLookup.Lookup(44084)))
                new ValdaLor.Forms.GameToolsForm() { MdiParent = this }.Show();
        }

        private void OpenChangePasswordDialog(object sender, EventArgs e)
        {
            // The password dialog is built with the current user's ID and shown modally.
            new FRM.UserPassForm(ValdaLor.Classes.User.CurrentUser.ID).ShowDialog();
        }

        private void OpenPreSellFactorReport(object sender, EventArgs e)
        {
            new RPT.AllFactorReportForm(DocTypes.PreSellFactor) { MdiParent = this }.Show();
        }

        private void LaunchSecondaryLink(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.accounting-vendor.example/software/files/User_Guide.pdf");
            }
            catch { }
        }

        private void ToggleToolbarVisibility(object sender, EventArgs e)
        {
            
            // The button image tracks the state: down arrow while the toolbar is hidden, up arrow
            // while it is shown.
            if (CollapsibleToolStrip.Visible)
            {
                CollapsibleToolStrip.Visible = false;
                ToggleToolbarItem.Image = EasyAccounting.Properties.Resources.down_1_16;
            }
            else
            {
                CollapsibleToolStrip.Visible = true;
                ToggleToolbarItem.Image = EasyAccounting.Properties.Resources.up_1_16;
            }
        }

        private void CloseAllChildForms(object sender, EventArgs e)
        {
            for (int I = MdiChildren.Length - 1; I >= 0; I--)
            {
                MdiChildren[I].Close();
            }
        }

        private void OpenQuickSellForm(object sender, EventArgs e)
        {
            new FAC.SellAddQuickForm() { MdiParent = this }.Show();
        }

        private void OpenPosList(object sender, EventArgs e)
        {

            if (Login(Strings.StringLookup.Lookup(153880)))
                new EasyAccounting.Framework.PosListForm() { MdiParent = this }.Show();
        }

        private void OpenUserLogReport(object sender, EventArgs e)
        {
            if (ValdaLor.Classes.User.CurrentUser.ID != 1)
            {
                MessageBoxFa.Show("این گزینه مخصوص مدیر سیستم می باشد.", "نقش", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            new EasyAccounting.Report.UserLogReportForm() { MdiParent = this }.Show();
        }

        private void RestartApplication(object sender, EventArgs e)
        {
            // Restarting is left entirely to Utils.RestartApp.
            Utils.RestartApp();
        }

        private void OpenFactorChart(object sender, EventArgs e)
        {
            new EasyAccounting.Charting.FactorChartForm() { MdiParent = this }.Show();
        }

        private void OpenFinanceChart(object sender, EventArgs e)
        {

            new EasyAccounting.Charting.FinanceChartForm() { MdiParent = this }.Show();
        }

        private void RelayoutMenuStrip(object sender, EventArgs e)
        {
            
            // Sums the widths of all top-level items. If the sum reaches the client width, for
            // example items totalling 820 pixels in an 800-pixel client, the strip switches to
            // Flow so items wrap onto further rows; otherwise it uses StackWithOverflow on one
            // row.
            int TotalW = 0;
            foreach (ToolStripItem I in menuStrip1.Items)
            {
                TotalW += I.Width;
            }
            // The previous style is kept so that the reorder below runs only when the style really
            // changes.
            ToolStripLayoutStyle oldsize = menuStrip1.LayoutStyle;
            ToolStripLayoutStyle newsize;
            if (TotalW >= this.ClientSize.Width)
            {
                newsize = menuStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            }
            else
            {
                newsize = menuStrip1.LayoutStyle = ToolStripLayoutStyle.StackWithOverflow;
            }

            if (oldsize != newsize)
            {
                menuStrip1.LayoutStyle = newsize;
                // On a change the last item moves one place earlier: with 10 items, the item at
                // index 9 is removed and reinserted at index 8, swapping it with its neighbour.
                int Last = menuStrip1.Items.Count - 1;
                ToolStripItem Itm = menuStrip1.Items[Last];
                menuStrip1.Items.RemoveAt(Last);
                menuStrip1.Items.Insert(Last-1, Itm);
            }


            // The four utility items are taken out and appended again so they always end the
            // collection in the order the current layout needs.
            menuStrip1.Items.Remove(ToggleToolbarItem);
            menuStrip1.Items.Remove(SecondaryMenuItem);
            menuStrip1.Items.Remove(TertiaryMenuItem);
            menuStrip1.Items.Remove(ExtensionInfoMenuItem);

            // Flow appends them as ExtensionInfo, Tertiary, Secondary, ToggleToolbar, and
            // StackWithOverflow appends them in the reverse order.
            if (menuStrip1.LayoutStyle == ToolStripLayoutStyle.Flow)
            {
                menuStrip1.Items.Add(ExtensionInfoMenuItem);
                menuStrip1.Items.Add(TertiaryMenuItem);
                menuStrip1.Items.Add(SecondaryMenuItem);
                menuStrip1.Items.Add(ToggleToolbarItem);
            }
            else
            {
                menuStrip1.Items.Add(ToggleToolbarItem);
                menuStrip1.Items.Add(SecondaryMenuItem);
                menuStrip1.Items.Add(TertiaryMenuItem);
                menuStrip1.Items.Add(ExtensionInfoMenuItem);
            }

        }

        private void OpenPosPriceDialog(object sender, EventArgs e)
        {
            new ACT.PosPriceForm().ShowDialog();
        }

        private void OnCloseActiveChildKey(object sender, KeyEventArgs e)
        {

            // Ctrl+W closes only the active MDI child; the null check makes the shortcut do
            // nothing when no child is open.
            if (e.Control && e.KeyCode == Keys.W && ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }

        }

        private void OpenDealingList(object sender, EventArgs e)
        {
            // Even with UGPerms.None the call still goes through Login, and the list opens only
            // when it returns true.
            if (Login(UGPerms.None))
                new EasyAccounting.Evidence.DealingListForm() { MdiParent = this }.Show();
        }

        private void OpenDealingReport(object sender, EventArgs e)
        {

            new EasyAccounting.Report.DealingReportForm() { MdiParent = this }.Show();
        }

        private void ToggleClockVisibility(object sender, EventArgs e)
        {
            // The clock toggle maps its icons the other way round from the toolbar toggle: up
            // arrow while the panel is hidden, down arrow while it is shown.
            if(ClockPanel.Visible)
            {
                ClockPanel.Visible = false;
                ClockToggleLabel.Image=EasyAccounting.Properties.Resources.up_1_16;
            }
            else
            {
                ClockPanel.Visible = true;
                ClockToggleLabel.Image = EasyAccounting.Properties.Resources.down_1_16;
            }
        }

        private void ConfirmExitOnClose(object sender, FormClosingEventArgs e)
        {
            // When Utils.AutoExit is set, or DataHelper.UseLocalStorage is true, the form closes
            // with no backup and no prompt.
            if (Utils.AutoExit)
                return;
            if (DataAccess.DataHelper.UseLocalStorage)
                return;

            // Each backup routine runs in turn, and when one returns false the user is asked
            // whether to go on; answering No sets e.Cancel to keep the application open. Both
            // routines run even after the first prompt cancelled, so the user may see two prompts,
            // and a Yes to the second does not undo a No to the first because Cancel is only ever
            // set to true here.
            if (!DataAccess.DataHelper.RunAutoBackup())
                if (MessageBoxFa.Show("آیا مطمئن هستید که می خواهید از نرم افزار خارج شوید؟", "خروج از برنامه", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.No)
                    e.Cancel = true;

            if (!DataAccess.DataHelper.RunWebBackup())
                if (MessageBoxFa.Show("آیا پشتیبان گرفته اید؟  آیا ادامه می دهید؟", "ارائه حسابداری آسان", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.No)
                    e.Cancel = true;

        }

        private void OpenWebBackupDialog(object sender, EventArgs e)
        {
            // The web backup dialog is modal and has no MDI parent.
            new BAK.WebBackupForm().ShowDialog();
        }

        private void OpenMainTools(object sender, EventArgs e)
        {
            
            // As with the other looked-up strings, the tools form opens only when Login returns
            // true.
            if (Login(Strings.StringLookup.Lookup(50004)))
                new ValdaLor.Forms.MainToolsForm() { MdiParent = this }.Show();
        }

        private void OpenCheckbookList(object sender, EventArgs e)
        {
            // The checkbook list needs Login to succeed for the Manage_Facotr permission.
            if (Login(UGPerms.Manage_Facotr))
                new EasyAccounting.Framework.CheckbookListForm() { MdiParent = this }.Show();
        }

        private void OpenBuyCheckPrintDialog(object sender, EventArgs e)
        {
            // The check print dialog is shown modally for DocTypes.BuyCheck, with 0 passed as its
            // first argument.
            new PCH.CheckPrintForm(0, DocTypes.BuyCheck).ShowDialog();
        }

        private void OpenGardeshReport(object sender, EventArgs e)
        {
            new RPT.GardeshReportForm(0) { MdiParent = this }.Show();
        }

        private void LaunchTertiaryLink(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.accounting-vendor.example");
            }
            catch { }
        }

        private void OpenDaftarTejariReport(object sender, EventArgs e)
        {
            new DFT.DaftarTejariReportForm() { MdiParent = this }.Show();
        }

    }
}
