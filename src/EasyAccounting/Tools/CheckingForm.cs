using System;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Tools
{
    /// <summary>
    /// Checks the database with the start's own check (DataHelper.CheckDatabaseFile: the file is
    /// there and its settings table reads); a fault is told by that check, a sound file here.
    /// </summary>
    public class CheckingForm : LocalForm
    {
        public CheckingForm()
        {
            Text = "بررسی اطلاعات";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 120);

            Controls.Add(new Label { Text = "فایل اطلاعات برنامه بررسی می شود.", Location = new Point(12, 16), Size = new Size(336, 40) });
            var checkButton = new Button { Text = "بررسی", Location = new Point(80, 76), Size = new Size(100, 28) };
            checkButton.Click += CheckButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(190, 76), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(checkButton);
            Controls.Add(cancelButton);
            AcceptButton = checkButton;
            CancelButton = cancelButton;
        }

        private void CheckButton_Click(object sender, EventArgs e)
        {
            if (DataHelper.CheckDatabaseFile())
            {
                MessageBoxFa.Show("اطلاعات برنامه سالم است", Text);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
