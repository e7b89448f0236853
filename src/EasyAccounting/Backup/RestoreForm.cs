using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppShell;
using DataAccess;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// Puts a backup copy in the place of the database: first the database as it stands is backed
    /// up (BackupKind.BackupAndRestore), then the chosen copy is written over the database file.
    /// A path that names no file is refused.
    /// </summary>
    public class RestoreForm : LocalForm
    {
        private TextBox fileBox;

        public RestoreForm()
        {
            Text = "بازیابی اطلاعات";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 110);

            Controls.Add(new Label { Text = "فایل پشتیبان", Location = new Point(12, 19), Size = new Size(80, 20) });
            fileBox = new TextBox { Location = new Point(96, 16), Size = new Size(270, 24) };
            Controls.Add(fileBox);
            var browseButton = new Button { Text = "...", Location = new Point(372, 15), Size = new Size(36, 26) };
            browseButton.Click += BrowseButton_Click;
            Controls.Add(browseButton);
            var restoreButton = new Button { Text = "بازیابی", Location = new Point(120, 64), Size = new Size(80, 28) };
            restoreButton.Click += RestoreButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(220, 64), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(restoreButton);
            Controls.Add(cancelButton);
            AcceptButton = restoreButton;
            CancelButton = cancelButton;
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { FileName = AppSetup.WebsiteAddress })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    fileBox.Text = dialog.FileName;
                }
            }
        }

        private void RestoreButton_Click(object sender, EventArgs e)
        {
            if (!File.Exists(fileBox.Text))
            {
                MessageBoxFa.Show("فایل پشتیبان پیدا نشد", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // The copy is read first: the backup of the database as it stands goes to the same
            // folder as the other backups and may take the chosen file's place.
            byte[] copy = File.ReadAllBytes(fileBox.Text);
            DataHelper.CreateBackup(DataHelper.BackupKind.BackupAndRestore);
            DataHelper.MainConnection.Close();
            DataHelper.LocalConnection.Close();
            File.WriteAllBytes(Path.Combine(AppSetup.ExecutableDirectory, AppSetup.WebsiteAddress), copy);
            MessageBoxFa.Show("اطلاعات بازیابی شد", Text);
            DialogResult = DialogResult.OK;
        }
    }
}
