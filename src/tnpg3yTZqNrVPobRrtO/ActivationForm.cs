/*
 * Runs the activation or renewal dialog: the hardware code is shown read-only, the customer code
 * starts from the licence's stored code, and OK validates the typed codes before anything is
 * written. On a valid key both codes are written to Clients through the given connection, which is
 * opened only if it was closed and then put back in that state. The licence's own activation check
 * then sets the dialog result, so codes that are stored but fail that check still end in Cancel.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Licensing;
using ValdaLor.Controls;
using ValdaLor.EasyLock;

namespace tnpg3yTZqNrVPobRrtO
{
    /// <summary>
    /// Shows this computer's hardware code and takes the customer code and the activation code.
    /// A code is accepted only when LicenseManager.ValidateKey finds it valid: both codes are then
    /// stored in Clients and LicenseManager.CheckActivation runs on them, writing what it writes
    /// on success. OK means the licence is now active.
    /// </summary>
    internal class ActivationForm : Form
    {
        private LicenseManager license;
        private OleDbConnection connection;
        private TextBox customerBox;
        private TextBox codeBox;

        public ActivationForm(ActivationType type, LicenseManager license, OleDbConnection connection)
        {
            this.license = license;
            this.connection = connection;
            // Only the title differs between activation and renewal; the OK handler runs the same
            // steps for both.
            Text = type == ActivationType.Activation ? "فعال سازی" : "تمدید";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(560, 170);

            AddRow("کد سخت افزار", 16, LicenseManager.BuildHardwareCode()).ReadOnly = true;
            customerBox = AddRow("کد مشتری", 52, license.StoredCode);
            codeBox = AddRow("کد فعال سازی", 88, "");

            var okButton = new Button { Text = "تایید", Location = new Point(190, 128), Size = new Size(80, 28) };
            okButton.Click += OkButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(290, 128), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Places a caption and a left-to-right box at the given top; the box runs from x 116 to
        /// 548, 12 short of the 560 client width.
        /// </summary>
        private TextBox AddRow(string caption, int top, string text)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), Size = new Size(100, 20) });
            var box = new TextBox { Text = text, Location = new Point(116, top), Size = new Size(432, 24), RightToLeft = RightToLeft.No };
            Controls.Add(box);
            return box;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Trimmed so spaces copied with a code don't fail validation; the same trimmed text is
            // what gets stored.
            string customer = customerBox.Text.Trim();
            string code = codeBox.Text.Trim();
            if (license.ValidateKey(code, customer) != ValidationResult.Valid)
            {
                MessageBoxFa.Show("کد فعال سازی پذیرفته نشد", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }

            // Remembers whether this handler opened the connection, so finally closes it only then
            // and leaves open a connection the caller holds open.
            bool closed = connection.State != ConnectionState.Open;
            try
            {
                if (closed)
                    connection.Open();
                // With no WHERE clause, both codes are written into every row of Clients.
                OleDbCommand command = new OleDbCommand("UPDATE Clients SET cod_att = @cod, data_att = @data", connection);
                command.Parameters.AddWithValue("@cod", customer);
                command.Parameters.AddWithValue("@data", code);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBoxFa.Show(ex.Message, Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                // Returning leaves DialogResult unset, so the form stays open for another try.
                return;
            }
            finally
            {
                if (closed)
                    connection.Close();
            }
            // Runs after finally, so CheckActivation gets the connection in the state it had
            // before the click.
            DialogResult = license.CheckActivation(connection) ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
