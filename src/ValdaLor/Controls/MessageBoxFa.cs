/*
 * Shows a modal right-to-left message dialog and returns the button that ended it. Show builds the
 * form, sets the starting answer and blocks in ShowDialog. Each button's click handler writes its
 * answer into the shared result field and closes the form, and Show reads that field after the
 * dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public enum MessageBoxFaButtons { OK, YesNo }

    public enum MessageBoxFaIcon { Information, Error, Question, Asterisk }

    public enum MBFDialogResult { OK, Yes, No }

    /// <summary>A right-to-left message box: the text, a caption and OK or Yes/No buttons.</summary>
    public class MessageBoxFa : Form
    {
        /// <summary>
        /// Show reads this answer after the dialog closes, so an OK box closed with its title-bar
        /// button still returns OK.
        /// </summary>
        private MBFDialogResult result = MBFDialogResult.OK;

        private MessageBoxFa(string text, string caption, MessageBoxFaButtons buttons, MessageBoxFaIcon icon)
        {
            Text = caption;
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 140);

            var picture = new PictureBox { Location = new Point(12, 20), Size = new Size(32, 32), Image = IconOf(icon).ToBitmap() };
            var label = new Label { Text = text, Location = new Point(56, 16), Size = new Size(312, 72) };
            Controls.Add(picture);
            Controls.Add(label);
            // Yes is the form's accept button and No its cancel button, so pressing Esc answers
            // No.
            if (buttons == MessageBoxFaButtons.YesNo)
            {
                AddButton("بله", MBFDialogResult.Yes, 110, true);
                AddButton("خیر", MBFDialogResult.No, 200, false);
            }
            else
            {
                // A single OK box has no cancel button, so Esc does not close it.
                AddButton("تایید", MBFDialogResult.OK, 150, true);
            }
        }

        /// <summary>
        /// Maps the icon choice to a system icon; Information, and any value outside the other
        /// three, gets the information icon.
        /// </summary>
        private static Icon IconOf(MessageBoxFaIcon icon)
        {
            switch (icon)
            {
                case MessageBoxFaIcon.Error: return SystemIcons.Error;
                case MessageBoxFaIcon.Question: return SystemIcons.Question;
                case MessageBoxFaIcon.Asterisk: return SystemIcons.Asterisk;
                default: return SystemIcons.Information;
            }
        }

        private void AddButton(string text, MBFDialogResult value, int left, bool accept)
        {
            var button = new Button { Text = text, Location = new Point(left, 100), Size = new Size(80, 28) };
            // The answer is set before Close so that Show returns the value of the clicked button.
            button.Click += (s, e) => { result = value; Close(); };
            Controls.Add(button);
            if (accept)
                AcceptButton = button;
            else
                CancelButton = button;
        }

        public static MBFDialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
        }

        public static MBFDialogResult Show(string text, string caption, MessageBoxFaButtons buttons, MessageBoxFaIcon icon)
        {
            using (var box = new MessageBoxFa(text, caption, buttons, icon))
            {
                // Closing the box any other way answers No to a question.
                if (buttons == MessageBoxFaButtons.YesNo)
                    box.result = MBFDialogResult.No;
                // Blocks until a button handler or the title bar closes the form; the using block
                // then disposes it.
                box.ShowDialog();
                return box.result;
            }
        }
    }
}
