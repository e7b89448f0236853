using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppShell;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.About
{
    /// <summary>
    /// A guide of the program in PDF, a file beside the program: the window names it and opens it
    /// in the system's PDF viewer; a missing file is said so.
    /// </summary>
    public class PdfForm : LocalForm
    {
        private readonly string path;

        public PdfForm(string fileName, string title)
        {
            path = Path.Combine(AppSetup.ExecutableDirectory, fileName);
            Text = title;
            ClientSize = new Size(420, 110);

            Controls.Add(new Label { Text = path, Location = new Point(12, 16), Size = new Size(396, 40) });
            var openButton = new Button { Text = "باز کردن", Location = new Point(170, 68), Size = new Size(80, 28) };
            openButton.Click += OpenButton_Click;
            Controls.Add(openButton);
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            if (!File.Exists(path))
            {
                MessageBoxFa.Show("فایل پیدا نشد" + Environment.NewLine + path, Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            Process.Start(path);
        }
    }
}
