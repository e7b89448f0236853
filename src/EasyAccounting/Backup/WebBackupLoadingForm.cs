/*
 * Keeps the connection settings given to one of two constructors and does all the work from its
 * Shown event. The work is to make a backup file with DataHelper.CreateBackup, give the copy a
 * time-stamped name, and send it by FTP or SMTP. It then sets DialogResult to OK, or to Cancel
 * when any step throws. The work runs on the UI thread, so the form shows only the wait label
 * until the send returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Controls;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// Sends a backup copy of the database to the user's FTP server or by mail, with a wait message
    /// while it works. The dialog result is OK when the copy was sent; showMessage also tells the
    /// user how it went.
    /// </summary>
    public class WebBackupLoadingForm : Form
    {
        private Label messageLabel;
        /// <summary>
        /// False after the FTP constructor and true after the mail constructor. It picks SendMail
        /// or SendFtp.
        /// </summary>
        private bool useMail;
        private string server;
        /// <summary>
        /// Port, ssl, sender and receiver are set and read only for mail.
        /// </summary>
        private int port;
        private bool ssl;
        private string user;
        private string password;
        private string sender;
        private string receiver;
        private bool showMessage;

        /// <summary>
        /// The FTP constructor leaves useMail false and the mail-only fields at their defaults.
        /// </summary>
        public WebBackupLoadingForm(string ftpServer, string ftpUser, string ftpPass, bool showMessage)
        {
            InitializeComponent();
            this.server = ftpServer;
            this.user = ftpUser;
            this.password = ftpPass;
            this.showMessage = showMessage;
        }

        public WebBackupLoadingForm(string mailServer, int port, bool ssl, string mailUser, string mailPass, string sender, string receiver, bool showMessage)
        {
            InitializeComponent();
            this.useMail = true;
            this.server = mailServer;
            this.port = port;
            this.ssl = ssl;
            this.user = mailUser;
            this.password = mailPass;
            this.sender = sender;
            this.receiver = receiver;
            this.showMessage = showMessage;
        }

        /// <summary>
        /// ControlBox is off, so the user cannot close the form mid-send. Only the Shown handler
        /// ends it.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.SuspendLayout();
            this.messageLabel.Dock = DockStyle.Fill;
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.messageLabel.Text = "در حال ارسال پشتیبان، لطفا صبر کنید...";
            this.ClientSize = new Size(320, 80);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "پشتیبان اینترنتی";
            this.Shown += new EventHandler(this.WebBackupLoadingForm_Shown);
            this.ResumeLayout(false);
        }

        private void WebBackupLoadingForm_Shown(object s, EventArgs e)
        {
            // Paints the wait label before the blocking backup and send start. Without it the form
            // could stay blank until they finish.
            this.Refresh();
            try
            {
                string file = DataHelper.CreateBackup(DataHelper.BackupKind.DatabaseBackup, false);
                // The stamp goes after the full file name, extension included. A copy of
                // backup.mdb is therefore named backup.mdb_yyyyMMdd_HHmm, with the stamp's digits
                // filled in.
                string name = Path.GetFileName(file) + DateTime.Now.ToString("_yyyyMMdd_HHmm");
                if (useMail)
                {
                    SendMail(file, name);
                }
                else
                {
                    SendFtp(file, name);
                }
                if (showMessage)
                {
                    MessageBoxFa.Show("پشتیبان ارسال شد", "پشتیبان اینترنتی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                }
                // Setting DialogResult here closes the form as soon as the send has returned.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                if (showMessage)
                {
                    MessageBoxFa.Show("ارسال پشتیبان انجام نشد" + Environment.NewLine + ex.Message, "پشتیبان اینترنتی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                }
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void SendFtp(string file, string name)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create((server.Contains("://") ? server : "ftp://" + server).TrimEnd('/') + "/" + name);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(user, password);
            // Reads the whole backup into memory and writes it in one call.
            byte[] data = File.ReadAllBytes(file);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            // Getting the response completes the upload. FTP errors raised here reach the catch in
            // the Shown handler.
            request.GetResponse().Close();
        }

        private void SendMail(string file, string name)
        {
            // The stamped name is the subject's suffix and the whole body. Both using blocks
            // dispose the client and the message, and the message's attachment with it.
            using (SmtpClient client = new SmtpClient(server, port))
            using (MailMessage message = new MailMessage(sender, receiver, "پشتیبان " + name, name))
            {
                client.EnableSsl = ssl;
                client.Credentials = new NetworkCredential(user, password);
                // Sets the attachment's Name so the receiver sees the stamped name rather than the
                // local file name.
                message.Attachments.Add(new Attachment(file) { Name = name });
                client.Send(message);
            }
        }
    }
}
