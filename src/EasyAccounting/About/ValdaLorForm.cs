/*
 * Builds a fixed-size, centred dialog that names the program's maker, with its manager, telephone
 * and e-mail, and closes with a single button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppShell;
using ValdaLor.Forms;

namespace EasyAccounting.About
{
    /// <summary>
    /// About the maker of the program: its name, manager, telephone and e-mail.
    /// </summary>
    public class ValdaLorForm : LocalForm
    {
        public ValdaLorForm()
        {
            Text = "درباره ما";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 170);

            // The Persian name and the manager come from Program, and the telephone and e-mail
            // from AppSetup, one per line in a single label.
            Controls.Add(new Label
            {
                Location = new Point(12, 12),
                Size = new Size(336, 100),
                Text = Program.SoftwareNameFa + Environment.NewLine
                    + "مدیر: " + Program.Manager + Environment.NewLine
                    + "تلفن: " + AppSetup.SupportPhone + Environment.NewLine
                    + "پست الکترونیک: " + AppSetup.SupportEmail
            });
            var okButton = new Button { Text = "تایید", Location = new Point(140, 128), Size = new Size(80, 28), DialogResult = DialogResult.OK };
            Controls.Add(okButton);
            // The one button answers both Enter and Esc and closes a modal dialog with OK.
            AcceptButton = CancelButton = okButton;
        }
    }
}
