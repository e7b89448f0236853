/*
 * Lets the user turn automatic backup on or off and set its interval in days and its folder,
 * starting from the values in Utils.DisplayData. Save packs the three into one '#'-separated text
 * in Settings row 5, reloads DisplayData and closes with OK.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// The automatic backup that DataHelper.RunAutoBackup makes: on or off, every how many days, and
    /// the folder. They are the backup row of Settings (ID 5, "auto#days#folder"), which the display
    /// settings read again after the save.
    /// </summary>
    public class AutoBackupForm : LocalForm
    {
        private CheckBox autoBox;
        private NumericTextBox daysBox;
        private TextBox folderBox;

        public AutoBackupForm()
        {
            Text = "پشتیبان خودکار";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(380, 160);

            // Each control starts from the value DisplayData read from the stored row, so saving
            // without edits keeps the current choice.
            autoBox = new CheckBox { Text = "پشتیبان گیری خودکار", Checked = Utils.DisplayData.BackupAuto, Location = new Point(12, 12), Size = new Size(200, 24) };
            Controls.Add(autoBox);
            Controls.Add(new Label { Text = "هر چند روز", Location = new Point(12, 51), Size = new Size(80, 20) });
            daysBox = new NumericTextBox { Text = Utils.DisplayData.BackupDays.ToString(), Location = new Point(96, 48), Size = new Size(80, 24) };
            Controls.Add(daysBox);
            Controls.Add(new Label { Text = "پوشه", Location = new Point(12, 87), Size = new Size(80, 20) });
            folderBox = new TextBox { Text = Utils.DisplayData.BackupPath, Location = new Point(96, 84), Size = new Size(272, 24) };
            Controls.Add(folderBox);
            var okButton = new Button { Text = "ذخیره", Location = new Point(100, 122), Size = new Size(80, 28) };
            okButton.Click += OkButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(200, 122), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The command can be built before the connection is opened; the connection only has to
            // be open when the command runs.
            OleDbCommand command = new OleDbCommand("UPDATE Settings SET Val = @Val WHERE ID = 5", DataHelper.MainConnection);
            // bool.ToString gives True or False, so a checked box, 7 days and the folder
            // D:\Backups are stored as True#7#D:\Backups.
            command.Parameters.AddWithValue("@Val", autoBox.Checked + "#" + (int)daysBox.GetValue() + "#" + folderBox.Text);
            Utils.OpenConnection();
            command.ExecuteNonQuery();
            DataHelper.MainConnection.Close();
            // Reloading DisplayData replaces the values that were read earlier with the ones just
            // saved.
            Utils.DisplayData.Read();
            DialogResult = DialogResult.OK;
        }
    }
}
