/*
 * Runs a small fixed-size dialog that checks for a newer program version, asks whether to download
 * and install it, and reports progress through a bar, a status label and a check button. The
 * constructor stores the auto flag and builds a CheckForUpdate bound to this form. On Load the
 * check starts at once when that flag is set; otherwise it starts from the button. The public On…
 * methods take results back and re-enable the button when the process stops short. Closing the
 * form calls StopThread on the checker.
 */
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System;
using System.ComponentModel;
using System.Drawing;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.About
{
	public class UpdateForm : LocalForm
	{
		private IContainer components;
		private ProgressBar progressUpdate;
		public Label lblInfo;
		public Button btnCheck;
		/// <summary>
		/// Created once in the constructor with this form passed in; readonly, so every check from
		/// this dialog goes through the same instance.
		/// </summary>
		private readonly CheckForUpdate checkForUpdate;
		/// <summary>
		/// Taken from the constructor argument and read only in the Load handler.
		/// </summary>
		private bool AutoCheck;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateForm));
			this.progressUpdate = new ProgressBar();
			this.lblInfo = new Label();
			this.btnCheck = new Button();
			this.SuspendLayout();
			// 
			// progressUpdate
			// 
			this.progressUpdate.Location = new Point(12, 28);
			this.progressUpdate.Name = "progressUpdate";
			this.progressUpdate.Size = new Size(320, 19);
			this.progressUpdate.Style = ProgressBarStyle.Continuous;
			this.progressUpdate.TabIndex = 2;
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.Location = new Point(13, 13);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new Size(0, 13);
			this.lblInfo.TabIndex = 3;
			// 
			// btnCheck
			// 
			this.btnCheck.Location = new Point(89, 63);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new Size(167, 29);
			this.btnCheck.TabIndex = 4;
			this.btnCheck.Text = "بررسی به روز آوری";
			this.btnCheck.UseVisualStyleBackColor = true;
			this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
			// 
			// UpdateForm
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(344, 103);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.progressUpdate);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpdateForm";
			this.Text = "به روز آوری";
			this.FormClosing += new FormClosingEventHandler(this.FormUpdate_FormClosing);
			this.Load += new EventHandler(this.FormUpdate_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public UpdateForm(bool auto)
		{
			// This call is required by the designer.
			InitializeComponent();
			// Add any initialization after the InitializeComponent() call.
			this.AutoCheck = auto;
			// Runs after InitializeComponent, so the controls already exist when the checker
			// receives the form.
			this.checkForUpdate = new CheckForUpdate(this);
		}

		private void FormUpdate_Load(object sender, EventArgs e)
		{
			// To automatically Check For Update when the form is loaded
			if (this.AutoCheck)
				this.CheckForUpdates();
		}
		
		private void FormUpdate_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Stop the checking thread when the form is closed
			checkForUpdate.StopThread();
		}

		/// <summary>
		/// Returns true only when a valid newer version was found and the user answered Yes; every
		/// branch leaves the bar in continuous style, undoing the marquee set by CheckForUpdates.
		/// </summary>
		public bool OnCheckForUpdateFinished(DownloadedVersionInfo versionInfo)
		{
			// Error In Checking For Update
			if (versionInfo.error || versionInfo.installerUrl.Length == 0 || versionInfo.latestVersion == null)
			{
				this.progressUpdate.Style = ProgressBarStyle.Continuous;
				this.progressUpdate.Value = 0;
                MessageBoxFa.Show("خطا در بررسی به روز آوری", "به روز آوری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				// Information About The Process Result
				this.lblInfo.Text = "خطا در بروز آوری";
				this.btnCheck.Enabled = true;
				return false;
			}

			// The Latest Version is not newer than the Project's Version
			Version  currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
			if (currentVersion.CompareTo(versionInfo.latestVersion) >= 0)
			{
				this.progressUpdate.Style = ProgressBarStyle.Continuous;
				this.progressUpdate.Value = 0;
				MessageBoxFa.Show("به روز هستید", "به روز آوری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Asterisk);
				// Information About The Process Result
				this.lblInfo.Text = "به روز هستید";
				this.btnCheck.Enabled = true;
				return false;
			}
			// Ask the User To Update Latest Version From the Site
			string strLatestVersion = String.Format("آخرین نسخه {1}\nنسخه اکنون موجود شما : {0}\nآیا می خواهید آن را دریافت کنید؟", currentVersion, versionInfo.latestVersion);
			if (MBFDialogResult.Yes == MessageBoxFa.Show(strLatestVersion, "به روز آوری", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question))
			{
				// Information About The Process Result
				this.lblInfo.Text = "در حال ارتباط با سرویس به روز آوری";
				this.progressUpdate.Style = ProgressBarStyle.Continuous;
				this.progressUpdate.Value = 0;
				// The bar's maximum becomes the reported download size, so the steps in
				// OnDownloadingInstallerFile are measured against it.
				this.progressUpdate.Maximum = versionInfo.size;
				return true;
			}
			else
			{
				this.lblInfo.Text = "";
				this.progressUpdate.Style = ProgressBarStyle.Continuous;
				this.progressUpdate.Value = 0;
				this.btnCheck.Enabled = true;
				return false;
			}
		}
		
		// Downloaded Installer Information
		public void OnDownloadInstallerFinished(DownloadInstallerInfo info)
		{
			// Downloaded With Error
			if (info.error)
			{
                MessageBoxFa.Show("خطا در دریافت فایل", "به روز آوری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				this.lblInfo.Text = "خطا در دریافت نسخه جدید";
				this.btnCheck.Enabled = true;
				return;
			}

			// Open Installer file
			MBFDialogResult dr = MessageBoxFa.Show("آخرین نسخه آماده نصب  می باشد . آیا اکنون نصب شود؟\r\nخروج از  برنامه در حال کار", "به روز آوری" , MessageBoxFaButtons.YesNo , MessageBoxFaIcon.Question);
			// Any answer other than Yes discards the downloaded installer; a failed delete is
			// ignored.
			if (dr != MBFDialogResult.Yes)
			{
				this.lblInfo.Text = "نصب نشد";
				this.btnCheck.Enabled = true;
				// Delete New Version Download
				try
				{
					File.Delete(info.path);
				}
				catch {}
				return;
			}

			try
			{
				// The installer is started before the form closes and the application exits. If
				// starting it throws, an error is shown and the file is deleted.
				Process.Start(info.path);
				this.Close();
				Application.Exit();
			}
			catch (Exception)
			{
				MessageBoxFa.Show("خطا در برنامه نصاب", "به روز آوری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				// Delete New Version Download
				try
				{
					File.Delete(info.path);
				}
				catch {}
			}
		}

		public void OnDownloadingInstallerFile()
		{
			// Each call adds 8192 and clamps at the maximum. With a maximum of 20000 and a value
			// of 16384, the sum 24576 is too large, so the value is set to 20000.
			if (this.progressUpdate.Value + 8192 > this.progressUpdate.Maximum)
			{
				this.progressUpdate.Value = this.progressUpdate.Maximum;
				return;
			}

			this.progressUpdate.Value += 8192;
		}
		
		public void CheckForUpdates()
		{
			this.lblInfo.Text = "در حال بروز آوری";
			this.progressUpdate.Style = ProgressBarStyle.Marquee;
			this.progressUpdate.MarqueeAnimationSpeed = 30;
			this.btnCheck.Enabled = false;
			// The button is disabled before the checker is called, which blocks a second check
			// from starting while one is in progress.
			this.checkForUpdate.OnCheckForUpdate();
		}
		
		void btnCheck_Click(object sender, EventArgs e)
		{
			this.CheckForUpdates();
		}
	}
}
