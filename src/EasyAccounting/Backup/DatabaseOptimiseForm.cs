using System;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// Compacts and repairs the database with the database tool that DataHelper runs
    /// (CreateManualBackup: a backup first, then the tool), and shows the tool's answer.
    /// </summary>
    public class DatabaseOptimiseForm : LocalForm
    {
        public DatabaseOptimiseForm()
        {
            Text = "بهینه سازی اطلاعات";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 120);

            Controls.Add(new Label { Text = "پایگاه داده فشرده و ترمیم می شود. پیش از آن از اطلاعات پشتیبان تهیه می شود.", Location = new Point(12, 16), Size = new Size(336, 40) });
            var optimiseButton = new Button { Text = "بهینه سازی", Location = new Point(80, 76), Size = new Size(100, 28) };
            optimiseButton.Click += OptimiseButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(190, 76), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(optimiseButton);
            Controls.Add(cancelButton);
            AcceptButton = optimiseButton;
            CancelButton = cancelButton;
        }

        private void OptimiseButton_Click(object sender, EventArgs e)
        {
            MessageBoxFa.Show(DataHelper.CreateManualBackup(), Text);
            DialogResult = DialogResult.OK;
        }
    }
}
