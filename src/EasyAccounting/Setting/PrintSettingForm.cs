using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace EasyAccounting.Setting
{
    /// <summary>
    /// The print settings of the display settings: the layout of the A4, A5, slip and official
    /// invoices (the numbers that the invoice builders switch on) and the paper size. They are saved
    /// with DisplayInfo.Save and read again.
    /// </summary>
    public class PrintSettingForm : LocalForm
    {
        private NumericUpDown[] boxes;

        public PrintSettingForm()
        {
            Text = "تنظیمات چاپ";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 240);

            DisplayInfo d = Utils.DisplayData;
            string[] captions = { "فاکتور A4", "فاکتور A5", "فاکتور حرارتی", "فاکتور رسمی", "اندازه کاغذ" };
            int[] values = { d.FactorA4, d.FactorA5, d.FactorRoll, d.FactorRasmi, d.PaperSize };
            boxes = new NumericUpDown[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 15 + 36 * i), Size = new Size(120, 20) });
                boxes[i] = new NumericUpDown { Maximum = 9, Value = values[i], Location = new Point(140, 12 + 36 * i), Size = new Size(80, 24) };
                Controls.Add(boxes[i]);
            }
            var okButton = new Button { Text = "ذخیره", Location = new Point(60, 200), Size = new Size(80, 28) };
            okButton.Click += OkButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(160, 200), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            DisplayInfo d = Utils.DisplayData;
            // The settings as stored, so that the show values saved by the settings window stay.
            d.Read();
            d.FactorA4 = (int)boxes[0].Value;
            d.FactorA5 = (int)boxes[1].Value;
            d.FactorRoll = (int)boxes[2].Value;
            d.FactorRasmi = (int)boxes[3].Value;
            d.PaperSize = (int)boxes[4].Value;
            d.Save();
            d.Read();
            DialogResult = DialogResult.OK;
        }
    }
}
