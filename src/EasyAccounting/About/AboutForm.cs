/*
 * Builds a fixed-size, centred dialog that shows the program's logo, name, version, edition and
 * publish date, with a single button that closes it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace EasyAccounting.About
{
    /// <summary>
    /// About the program: its logo, name, version, edition and publish date.
    /// </summary>
    public class AboutForm : LocalForm
    {
        public AboutForm()
        {
            Text = "درباره برنامه";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 170);

            Controls.Add(new PictureBox { Image = Program.AboutLogo, Location = new Point(12, 12), Size = new Size(64, 64) });
            // The version is read from the running assembly, so it follows the build rather than
            // any stored setting; the edition and publish date come from Program.
            Controls.Add(new Label
            {
                Location = new Point(88, 12),
                Size = new Size(260, 100),
                Text = Program.SoftwareName + Environment.NewLine
                    + "نسخه " + Assembly.GetExecutingAssembly().GetName().Version + " " + Program.VersionType + Environment.NewLine
                    + "تاریخ انتشار: " + Program.PublishDate
            });
            var okButton = new Button { Text = "تایید", Location = new Point(140, 128), Size = new Size(80, 28), DialogResult = DialogResult.OK };
            Controls.Add(okButton);
            // The one button serves as both Enter and Esc, and its OK result closes the dialog
            // when it is shown modally.
            AcceptButton = CancelButton = okButton;
        }
    }
}
