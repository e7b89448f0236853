using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Framework
{
    /// <summary>
    /// Changes a user's password in tblUsers, where the login checks it: the current password, then
    /// the new one twice. A wrong current password, an empty new one or two that differ are refused.
    /// </summary>
    public class UserPassForm : LocalForm
    {
        private readonly int userID;
        private TextBox oldPassBox;
        private TextBox newPassBox;
        private TextBox repeatPassBox;

        public UserPassForm(int userID)
        {
            this.userID = userID;
            Text = "تغییر رمز عبور";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(340, 170);

            oldPassBox = AddRow("رمز فعلی", 16);
            newPassBox = AddRow("رمز جدید", 52);
            repeatPassBox = AddRow("تکرار رمز جدید", 88);
            var okButton = new Button { Text = "ذخیره", Location = new Point(80, 128), Size = new Size(80, 28) };
            okButton.Click += OkButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(180, 128), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private TextBox AddRow(string caption, int top)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), Size = new Size(100, 20) });
            var box = new TextBox { Location = new Point(118, top), Size = new Size(210, 24), UseSystemPasswordChar = true };
            Controls.Add(box);
            return box;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (newPassBox.Text == "")
            {
                MessageBoxFa.Show("رمز جدید را وارد کنید", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            if (newPassBox.Text != repeatPassBox.Text)
            {
                MessageBoxFa.Show("رمز جدید و تکرار آن یکسان نیستند", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            OleDbCommand command = new OleDbCommand("UPDATE tblUsers SET UserPass = @NewPass WHERE UserID = @UserID AND UserPass = @OldPass", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@NewPass", newPassBox.Text);
            command.Parameters.AddWithValue("@UserID", userID);
            command.Parameters.AddWithValue("@OldPass", oldPassBox.Text);
            ValdaLor.Code.Utils.OpenConnection();
            int changed = command.ExecuteNonQuery();
            DataHelper.MainConnection.Close();
            if (changed == 0)
            {
                MessageBoxFa.Show("رمز فعلی اشتباه است", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            MessageBoxFa.Show("رمز عبور تغییر کرد", Text);
            DialogResult = DialogResult.OK;
        }
    }
}
