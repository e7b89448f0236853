using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// A borderless window that draws its own title bar: the title (lblFormName), a close button
    /// (btnClose) and a line under them (lblSep). Dragging the title moves the window. A derived
    /// form calls Init() after its InitializeComponent, once its Text and size are set.
    /// </summary>
    public class LocalProForm : LocalForm
    {
        protected Button btnClose;
        protected Label lblFormName;
        protected Label lblSep;
        private Point dragStart;

        public LocalProForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;

            lblFormName = new Label { Location = new Point(0, 0), Height = 40, TextAlign = ContentAlignment.MiddleCenter };
            lblFormName.Font = new Font(lblFormName.Font.FontFamily, 11f, FontStyle.Bold);
            // Screen coordinates, so a mirrored layout does not turn the drag around.
            lblFormName.MouseDown += (s, e) => dragStart = new Point(MousePosition.X - Left, MousePosition.Y - Top);
            lblFormName.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                    Location = new Point(MousePosition.X - dragStart.X, MousePosition.Y - dragStart.Y);
            };

            btnClose = new Button { Size = new Size(24, 24), Text = "×", FlatStyle = FlatStyle.Flat, TabStop = false };
            btnClose.Click += (s, e) => Close();

            lblSep = new Label { Location = new Point(0, 40), Height = 2, BorderStyle = BorderStyle.Fixed3D };

            lblFormName.Anchor = lblSep.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(btnClose);
            Controls.Add(lblSep);
            Controls.Add(lblFormName);
        }

        /// <summary>Shows the form's Text as the title and stretches the bar over the width.</summary>
        public void Init()
        {
            lblFormName.Text = Text;
            lblFormName.Width = ClientSize.Width;
            lblSep.Width = ClientSize.Width;
            // At the title's far end; the right-to-left layout mirrors it to the left corner.
            btnClose.Location = new Point(ClientSize.Width - 32, 8);
        }
    }
}
