using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyAccounting
{
    /// <summary>
    /// Shown by Utils.ExportPdf when no PDF printer is installed: it says that one is needed.
    /// </summary>
    public class PdfPrinterForm : Form
    {
        private Label messageLabel;
        private Button okButton;

        public PdfPrinterForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.Size = new Size(336, 60);
            this.messageLabel.Text = "برای ذخیره PDF یک چاپگر PDF نصب نیست. یک چاپگر PDF نصب کنید و دوباره امتحان کنید.";
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(136, 80);
            this.okButton.Size = new Size(88, 26);
            this.okButton.Text = "تایید";
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(360, 118);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "چاپگر PDF";
            this.ResumeLayout(false);
        }
    }
}
