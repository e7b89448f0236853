/*
 * Sends an amount to a card terminal and shows its answer. The constructor fills the drop-down
 * from Pos.GetList(true, true) and disables sending when it is empty. A click disables the button,
 * subscribes to ResultReceived on what Pos.CreateCopy returns for the chosen terminal, and sends
 * the typed amount. The answer handler shows the result and enables the button again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Tools
{
    /// <summary>
    /// Sends an amount to a card terminal chosen from the active ones, as the sale form does, and
    /// shows the terminal's answer.
    /// </summary>
    public class PosPriceForm : LocalForm
    {
        private readonly ComboBox posBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true, Location = new Point(12, 12), Width = 220 };
        private readonly NumericTextBox amountBox = new NumericTextBox { Location = new Point(12, 44), Width = 220 };
        private readonly Button sendButton = new Button { Text = "ارسال به کارتخوان", Location = new Point(12, 76), Size = new Size(120, 28) };
        private readonly Label resultLabel = new Label { Location = new Point(12, 112), Size = new Size(336, 40) };

        public PosPriceForm()
        {
            Text = "ارسال مبلغ به کارتخوان";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 160);

            Controls.Add(new Label { Text = "دستگاه", Location = new Point(240, 15), AutoSize = true });
            Controls.Add(new Label { Text = "مبلغ", Location = new Point(240, 47), AutoSize = true });
            Controls.AddRange(new Control[] { posBox, amountBox, sendButton, resultLabel });
            sendButton.Click += SendButton_Click;
            // The items are Pos objects, so this handler shows each one's Name instead of its
            // ToString text.
            posBox.Format += (s, e) => e.Value = ((Pos)e.ListItem).Name;

            posBox.Items.AddRange(Pos.GetList(true, true).ToArray());
            if (posBox.Items.Count > 0)
                posBox.SelectedIndex = 0;
            else
                sendButton.Enabled = false;
        }

        private void SendButton_Click(object sender, EventArgs e)
        {
            // The button stays disabled until the terminal's answer arrives.
            sendButton.Enabled = false;
            resultLabel.Text = "";
            // The handler is attached to what Pos.CreateCopy returns rather than to the selected
            // list item itself.
            Pos pos = Pos.CreateCopy((Pos)posBox.SelectedItem);
            pos.ResultReceived += new Pos.ResultReceivedHandler(Pos_ResultReceived);
            pos.PosSend(amountBox.GetValue());
        }

        private void Pos_ResultReceived(string result)
        {
            // The answer may arrive on another thread than the form's, so the label is set through
            // Invoke when needed.
            if (resultLabel.InvokeRequired)
                resultLabel.Invoke((Action)(() => resultLabel.Text = result));
            else
                resultLabel.Text = result;
            PosHelper.EnableControl(sendButton, true);
        }
    }
}
