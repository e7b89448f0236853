using System;
using System.Windows.Forms;
using ValdaLor.MdiTabStrip;

namespace EasyAccounting
{
    /// <summary>
    /// The members of MainForm.MenuHandlers.cs and MainForm.MenuAndWindowHandlers.cs that the window needs for itself (the access
    /// restrictions that MainForm_Load applies, the tab strip's handlers, Dispose), moved here so that
    /// they build before the screens that those files open.
    /// </summary>
    public partial class MainForm
    {
        private void ApplyUserAccessRestrictions()
        {
            var j = menuStrip1.Items.Count - 6;
            if (ValdaLor.Classes.User.CurrentUser.ID != 1)
            {
                TertiaryMenuItem.Visible = TertiaryMenuItem.Enabled =
                BackupMenuItem.Visible = BackupMenuItem.Enabled =
                SettingsMenuItem.Visible = SettingsMenuItem.Enabled =
                DatabaseMenuItem.Visible = DatabaseMenuItem.Enabled =
                ReportMenuItem.Visible = ReportMenuItem.Enabled =
                ToolsMenuItem.Visible = ToolsMenuItem.Enabled =
                SystemMenuItem.Visible = SystemMenuItem.Enabled =
                FinanceMenuItem.Visible = FinanceMenuItem.Enabled = false;
                foreach (var access in ValdaLor.Classes.User.CurrentUser.AccessList)
                {
                    for (int i = 0; i < j; i++)
                    {
                        var mnu = (ToolStripMenuItem)menuStrip1.Items[i];
                        for (int k = 0; k < mnu.DropDownItems.Count; k++)
                        {
                            var cmnu = mnu.DropDownItems[k];
                            if (cmnu.Tag != null && cmnu.Tag.ToString() != "")
                            {
                                if (cmnu.Tag.ToString() == access.FormTag && !access.TypesEnable[0])
                                {
                                    cmnu.Visible = false;
                                    cmnu.Enabled = false;
                                }
                            }
                        }
                    }
                    for (int k = 0; k < CollapsibleToolStrip.Items.Count; k++)
                    {
                        var cmn = (ToolStripButton)CollapsibleToolStrip.Items[k];
                        if (cmn.Tag.ToString() == access.FormTag && !access.TypesEnable[0])
                        {
                            cmn.Visible = false;
                            cmn.Enabled = false;
                            break;
                        }
                    }
                    for (int k = 0; k < EmptyAreaContextMenu.Items.Count; k++)
                    {
                        var cmn = (ToolStripMenuItem)EmptyAreaContextMenu.Items[k];
                        if (cmn.Tag.ToString() == access.FormTag && !access.TypesEnable[0])
                        {
                            cmn.Visible = false;
                            cmn.Enabled = false;
                            break;
                        }
                    }
                }
                for (int i = 0; i < j; i++)
                {
                    var mnu = (ToolStripMenuItem)menuStrip1.Items[i];
                    bool vis = false;
                    for (int k = 0; k < mnu.DropDownItems.Count; k++)
                    {
                        var cmnu = mnu.DropDownItems[k];
                        if (cmnu.Text != "-" && cmnu.Enabled)
                        {
                            vis = true;
                        }
                    }
                    if (!vis)
                    {
                        mnu.Visible = false;
                    }
                }
                ExtensionInfoMenuItem.Visible = ExtensionInfoMenuItem.Enabled = ExtensionMenuItem.Enabled;
            }
        }

        /// <summary>
        /// True when the logged-in user may view the form with this name (FormName); otherwise the
        /// user is told, and the screen is not opened.
        /// </summary>
        private bool HasFormAccess(string formName)
        {
            return ValdaLor.Classes.UserAccess.GetFromTag(formName).HasAccess(ValdaLor.Classes.AccessRules.View, true);
        }

        private bool Login(ValdaLor.Classes.UGPerms permission)
        {
            return Login(permission.ToString());
        }

        /// <summary>
        /// Asks the logged-in user to log in again before a screen that the code gates so; what is
        /// asked for is the dialog's caption. True only when the same user logs in; the logged-in
        /// user stays as before either way.
        /// </summary>
        private bool Login(string caption)
        {
            var current = ValdaLor.Classes.User.CurrentUser;
            using (var login = new LoginForm { Text = caption })
            {
                bool same = login.ShowDialog(this) == DialogResult.OK && ValdaLor.Classes.User.CurrentUser.ID == current.ID;
                ValdaLor.Classes.User.CurrentUser = current;
                return same;
            }
        }

        /// <summary>
        /// The empty-area context menu applies only while no tabs exist, so it is removed as soon
        /// as a tab appears.
        /// </summary>
        private void OnTabAdded(object sender, MdiTabStripTabEventArgs e)
        {
            MdiClientControl.ContextMenuStrip = null;
            TabStrip.Visible = true;
        }

        /// <summary>
        /// When the last tab is removed, the strip is hidden and the empty-area menu is restored.
        /// With tabs still present, the strip stays visible.
        /// </summary>
        private void OnTabRemoved(object sender, MdiTabStripTabEventArgs e)
        {
            if (TabStrip.Tabs.Count == 0)
            {
                MdiClientControl.ContextMenuStrip = EmptyAreaContextMenu;
                TabStrip.Visible = false;
                return;
            }
            TabStrip.Visible = true;
        }

        /// <summary>
        /// This disposes the designer components container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
