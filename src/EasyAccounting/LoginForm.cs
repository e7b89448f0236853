using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace EasyAccounting
{
    /// <summary>
    /// Asks for the user name and password and checks them against the users table. On a match the
    /// user becomes User.CurrentUser and the dialog ends with OK; otherwise it says why and stays.
    /// </summary>
    public class LoginForm : LocalForm
    {
        private TextBox userNameBox;
        private TextBox passwordBox;
        private Label messageLabel;

        public LoginForm()
        {
            Text = "ورود به برنامه";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 170);

            userNameBox = AddRow("نام کاربری", 16);
            passwordBox = AddRow("رمز عبور", 52);
            passwordBox.UseSystemPasswordChar = true;
            messageLabel = new Label { ForeColor = Color.Red, Location = new Point(12, 88), Size = new Size(296, 20) };
            Controls.Add(messageLabel);

            var okButton = new Button { Text = "ورود", Location = new Point(70, 124), Size = new Size(80, 28) };
            okButton.Click += OkButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(170, 124), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private TextBox AddRow(string caption, int top)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), Size = new Size(90, 20) });
            var box = new TextBox { Location = new Point(108, top), Size = new Size(200, 24) };
            Controls.Add(box);
            return box;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            string userName = userNameBox.Text.Trim();
            if (userName == "")
            {
                messageLabel.Text = "نام کاربری را وارد کنید";
                return;
            }

            OleDbCommand command = new OleDbCommand("SELECT UserID, FirstName, LastName FROM tblUsers WHERE UserName = @UserName AND UserPass = @UserPass", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@UserName", userName);
            command.Parameters.AddWithValue("@UserPass", passwordBox.Text);
            ValdaLor.Code.Utils.OpenConnection();
            try
            {
                OleDbDataReader reader = command.ExecuteReader();
                if (!reader.Read())
                {
                    reader.Close();
                    messageLabel.Text = "نام کاربری یا رمز عبور اشتباه است";
                    return;
                }
                User.CurrentUser = new User { ID = (int)reader["UserID"], FirstName = reader["FirstName"].ToString(), LastName = reader["LastName"].ToString() };
                reader.Close();
            }
            finally
            {
                DataHelper.MainConnection.Close();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
