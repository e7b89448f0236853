using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyAccounting
{
    /// <summary>
    /// The window shown while the program starts: the logo, the name and a bar that moves one step
    /// for each start step. It runs on a thread of its own; the start moves the bar from its thread
    /// and closes it through Launcher.Program.CloseSplash.
    /// </summary>
    public class SplashForm : Form
    {
        private ProgressBar progressBar;

        public SplashForm()
        {
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(360, 150);

            Controls.Add(new PictureBox { Image = Program.AboutLogo, Location = new Point(148, 12), Size = new Size(64, 64) });
            Controls.Add(new Label { Text = Program.SoftwareName, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter, Location = new Point(0, 80), Size = new Size(360, 28) });
            // Launcher.Program.StartApplication takes six steps.
            progressBar = new ProgressBar { Maximum = 6, Step = 1, Location = new Point(20, 118), Size = new Size(320, 16) };
            Controls.Add(progressBar);
        }

        public void IncreaseProgress()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(IncreaseProgress));
                return;
            }
            progressBar.PerformStep();
        }
    }
}
