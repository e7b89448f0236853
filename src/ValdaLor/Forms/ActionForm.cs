using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// A small dialog that says what it will do and does it on its first button: the backup
    /// reminder, the database check and the database optimise windows.
    /// </summary>
    public abstract class ActionForm : LocalForm
    {
        protected ActionForm(string title, string text, string action, string cancel)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 120);

            Controls.Add(new Label { Text = text, Location = new Point(12, 16), Size = new Size(336, 40) });
            var actionButton = new Button { Text = action, Location = new Point(80, 76), Size = new Size(100, 28) };
            actionButton.Click += (s, e) =>
            {
                Act();
                DialogResult = DialogResult.OK;
            };
            var cancelButton = new Button { Text = cancel, Location = new Point(190, 76), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(actionButton);
            Controls.Add(cancelButton);
            AcceptButton = actionButton;
            CancelButton = cancelButton;
        }

        /// <summary>What the first button does; the dialog then closes with OK.</summary>
        protected abstract void Act();
    }
}
