/*
 * Sends one typed text to many people picked from a ticked list. On load, staff rows that have a
 * mobile number fill both the persons list and the check box list in the same order. On send, each
 * ticked index is looked up in persons and paired with the trimmed text, and the resulting batch
 * goes to SMSSendingForm.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Tools
{
    /// <summary>
    /// One text message to many: the persons of the telephone book that have a mobile number are
    /// listed; the text goes to those ticked, through SMSSendingForm.
    /// </summary>
    public class SMSGroupSendForm : LocalForm
    {
        private CheckedListBox personsBox;
        private TextBox textBox;
        /// <summary>
        /// Kept in the same order as personsBox's items, so a checked index of the box is also the
        /// index of its person here. These entries carry empty text and only keep number and name.
        /// </summary>
        private List<SMSMessage> persons = new List<SMSMessage>();

        public SMSGroupSendForm()
        {
            Text = "ارسال گروهی پیامک";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 330);

            // CheckOnClick ticks an item with a single click instead of a select-then-click.
            personsBox = new CheckedListBox { CheckOnClick = true, Location = new Point(12, 12), Size = new Size(396, 160) };
            textBox = new TextBox { Multiline = true, Location = new Point(12, 180), Size = new Size(396, 96) };
            var sendButton = new Button { Text = "ارسال", Location = new Point(120, 288), Size = new Size(80, 28) };
            sendButton.Click += SendButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(220, 288), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { personsBox, textBox, sendButton, cancelButton });
            CancelButton = cancelButton;
            // The list is filled on Load, after every control above exists.
            Load += SMSGroupSendForm_Load;
        }

        private void SMSGroupSendForm_Load(object sender, EventArgs e)
        {
            Utils.OpenConnection();
            // Rows whose StfMobile is empty are left out, and sorting by name makes the list read
            // alphabetically.
            OleDbDataReader reader = new OleDbCommand("SELECT StfName, StfMobile FROM tblStaffs WHERE StfMobile <> '' ORDER BY StfName", DataHelper.MainConnection).ExecuteReader();
            while (reader.Read())
            {
                persons.Add(new SMSMessage(reader["StfMobile"].ToString(), reader["StfName"].ToString(), ""));
                // The second argument ticks each person at the start, so by default the message
                // goes to everyone listed.
                personsBox.Items.Add(reader["StfName"] + " - " + reader["StfMobile"], true);
            }
            reader.Close();
            // The shared MainConnection is closed once the reader is done with it.
            DataHelper.MainConnection.Close();
        }

        private void SendButton_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty, so nothing is sent without both a text and at
            // least one ticked person.
            if (textBox.Text.Trim() == "" || personsBox.CheckedItems.Count == 0)
            {
                MessageBoxFa.Show("متن پیامک و گیرندگان را وارد کنید", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            List<SMSMessage> messages = new List<SMSMessage>();
            // CheckedIndices are positions in personsBox and, by the shared order, in persons.
            foreach (int i in personsBox.CheckedIndices)
            {
                messages.Add(new SMSMessage(persons[i].Number, persons[i].Name, textBox.Text.Trim()));
            }
            // Shown modally, so this form waits until sending ends and then stays open for another
            // message.
            new SMSSendingForm(messages).ShowDialog();
        }
    }
}
