/*
 * Lets the user send a backup on demand. The send button picks the transport from
 * Utils.DisplayData and shows WebBackupLoadingForm modally. Only an OK result from it writes
 * today's date to the settings table, and only then does this dialog close with OK. A failed or
 * cancelled send leaves this dialog open, so the user can try again or cancel.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// Sends a backup now to the online backup of the settings (FTP for type 0, else mail), as
    /// DataHelper.RunWebBackup does at the close, through WebBackupLoadingForm, which tells how it
    /// went; a sent copy is recorded as the last online backup.
    /// </summary>
    public class WebBackupForm : LocalForm
    {
        /// <summary>
        /// Builds the layout in code. The send button is both the click target and the
        /// AcceptButton, so Enter sends too.
        /// </summary>
        public WebBackupForm()
        {
            Text = "پشتیبان اینترنتی";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 120);

            Controls.Add(new Label { Text = "پشتیبان اطلاعات به سرور تنظیم شده ارسال می شود.", Location = new Point(12, 16), Size = new Size(336, 40) });
            var sendButton = new Button { Text = "ارسال", Location = new Point(80, 76), Size = new Size(100, 28) };
            sendButton.Click += SendButton_Click;
            // Its DialogResult closes the dialog with Cancel without any handler, and CancelButton
            // also maps Esc to it.
            var cancelButton = new Button { Text = "انصراف", Location = new Point(190, 76), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(sendButton);
            Controls.Add(cancelButton);
            AcceptButton = sendButton;
            CancelButton = cancelButton;
        }

        private void SendButton_Click(object sender, EventArgs e)
        {
            DisplayInfo d = Utils.DisplayData;
            // BackupWebType 0 picks the FTP constructor; any other value picks the mail one. Both
            // pass true for showMessage, so the loading form reports success or failure itself.
            WebBackupLoadingForm loading = (d.BackupWebType == 0) ? new WebBackupLoadingForm(d.BackupWebFtpServer, d.BackupWebFtpUser, d.BackupWebFtpPass, true) : new WebBackupLoadingForm(d.BackupWebMailServer, d.BackupWebPort, d.BackupWebSsl, d.BackupWebMailUser, d.BackupWebMailPass, d.BackupWebMailSender, d.BackupWebMailReceiver, true);
            // Anything but OK means no copy was sent, so the last-backup date is left as it was.
            if (loading.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // OleDb binds parameters by position, so @Date only marks the single placeholder.
            // DateTime.Today stores the date with no time part.
            OleDbCommand command = new OleDbCommand("UPDATE [Settings] SET [Val2] = @Date WHERE [ID] = 21", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@Date", DateTime.Today);
            // The connection is opened just for this update and closed right after it.
            Utils.OpenConnection();
            command.ExecuteNonQuery();
            DataHelper.MainConnection.Close();
            // Setting DialogResult ends this form's dialog and hands OK to its caller.
            DialogResult = DialogResult.OK;
        }
    }
}
