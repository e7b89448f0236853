using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace ValdaLor.Forms
{
    /// <summary>
    /// The text messages made for the selected documents (FinancialListForm's SMS button): the
    /// number, the name and the text of each, one row a message. No message service is joined to
    /// the program, so the form shows them and sends none.
    /// </summary>
    public class SMSSendingForm : LocalForm
    {
        private readonly List<SMSMessage> messages;
        private ListView lvMessages;

        public SMSSendingForm(List<SMSMessage> list)
        {
            messages = list;
            InitializeComponent();
            ControlTools.SetFormFont(this);
            foreach (SMSMessage message in messages)
                lvMessages.Items.Add(new ListViewItem(new[] { message.Number, message.Name, message.Text }));
        }

        private void InitializeComponent()
        {
            lvMessages = new ListView { View = View.Details, FullRowSelect = true, GridLines = true, RightToLeftLayout = true, Dock = DockStyle.Fill };
            lvMessages.Columns.Add("شماره همراه", 120);
            lvMessages.Columns.Add("نام", 160);
            lvMessages.Columns.Add("متن پیامک", 400);
            Controls.Add(lvMessages);
            ClientSize = new Size(700, 360);
            StartPosition = FormStartPosition.CenterParent;
            Text = "ارسال پیامک";
        }
    }
}
