/*
 * Shows the company's name, telephone and address from Utils.DisplayData in three boxes. Save
 * writes each trimmed box to the Settings row at the same position, reloads DisplayData and closes
 * with OK; Cancel closes without writing anything.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace EasyAccounting.About
{
    /// <summary>
    /// The user's company: name, telephone and address, the first three rows of Settings that the
    /// printouts head with; the display settings read them again after the save.
    /// </summary>
    public class ProfileForm : LocalForm
    {
        private TextBox[] boxes;

        public ProfileForm()
        {
            Text = "مشخصات";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(380, 170);

            // Captions and values must stay in the order of Settings IDs 1, 2 and 3, because box i
            // is saved to ID i + 1.
            string[] captions = { "نام شرکت", "تلفن", "نشانی" };
            string[] values = { Utils.DisplayData.NameText, Utils.DisplayData.TelText, Utils.DisplayData.AddressText };
            boxes = new TextBox[3];
            for (int i = 0; i < 3; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 19 + 36 * i), Size = new Size(80, 20) });
                boxes[i] = new TextBox { Text = values[i], Location = new Point(96, 16 + 36 * i), Size = new Size(272, 24) };
                Controls.Add(boxes[i]);
            }
            // Save has no DialogResult of its own; the handler sets OK only after every row is
            // written, so the dialog stays open until then.
            var okButton = new Button { Text = "ذخیره", Location = new Point(100, 128), Size = new Size(80, 28) };
            okButton.Click += OkButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(200, 128), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Utils.OpenConnection();
            for (int i = 0; i < 3; i++)
            {
                // OleDb binds parameters by position, not by name, so @Val must be added before
                // @ID, as in the SQL text.
                OleDbCommand command = new OleDbCommand("UPDATE Settings SET Val = @Val WHERE ID = @ID", DataHelper.MainConnection);
                command.Parameters.AddWithValue("@Val", boxes[i].Text.Trim());
                command.Parameters.AddWithValue("@ID", i + 1);
                command.ExecuteNonQuery();
            }
            DataHelper.MainConnection.Close();
            // Reloading DisplayData means later printouts, and this form when it next opens, show
            // the new values.
            Utils.DisplayData.Read();
            DialogResult = DialogResult.OK;
        }
    }
}
