/*
 * Shows today's date in three calendar forms next to an analog clock, plus a digital time label
 * that a timer keeps updating. The constructor builds the controls, fills the date labels once
 * through Init, sets fonts, then starts the timer. The date labels change only when Init is called
 * again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValdaLor.Classes;
using DateFormat;

namespace ValdaLor.ToolsUC {
    public class ZamanTools : System.Windows.Forms.UserControl {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label32;
        private ValdaLor.AnalogClock.Clock clock1;
        private System.Windows.Forms.Timer timer1;
        public ZamanTools() {
            InitializeComponent();
            // Init must run after InitializeComponent, because it writes to controls that
            // InitializeComponent creates.
            Init();
            label32.Font = ControlTools.GetSoftwareFontSmall();
            label28.Font = ControlTools.GetSoftwareFontSmall();
            label29.Font = ControlTools.GetSoftwareFontSmall();
            // No Interval is set, so the Timer's default applies.
            timer1.Start();
        }

        public void Init() {
            // The offset is read once, so a later daylight-saving change takes effect only when
            // Init runs again.
            clock1.UtcOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            label32.Text = PersianDateHelper.GetPersianWeekdayName(DateTime.Today) + "/" + PersianDateHelper.FormatPersianDateWords(DateTime.Today);
            label27.Text = DateTime.Today.ToLongDateString();
            label28.Text = Zaman.GetQamariDay(DateTime.Today) + " " + Zaman.GetLongQamariDate(DateTime.Today);

        }


        private void timer1_Tick(object sender, EventArgs e) {
            // Until the first tick, the label shows its design-time text.
            label29.Text = System.DateTime.Now.ToString("HH:mm:ss");
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.clock1 = new ValdaLor.AnalogClock.Clock();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.clock1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(447, 210);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(18, 149);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(220, 30);
            this.label29.TabIndex = 19;
            this.label29.Text = "09:00:00";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(18, 108);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(220, 30);
            this.label28.TabIndex = 20;
            this.label28.Text = "1431/02/21";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(18, 67);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(220, 30);
            this.label27.TabIndex = 21;
            this.label27.Text = "2012-01-22";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(18, 26);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(220, 30);
            this.label32.TabIndex = 22;
            this.label32.Text = "1391/04/01";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // clock1
            // 
            this.clock1.AccessibleDescription = "";
            this.clock1.AccessibleName = "";
            this.clock1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clock1.BackColor = System.Drawing.Color.White;
            this.clock1.BigMarkers = new ValdaLor.AnalogClock.Marker[] {
        new ValdaLor.AnalogClock.Marker("", 90F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 60F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 30F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 0F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 330F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 300F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 270F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 240F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 210F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 180F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 150F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 120F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.06F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null)};
            this.clock1.BorderStyle = ValdaLor.AnalogClock.BorderStyles.Double;
            this.clock1.CenterPoint.Color = System.Drawing.Color.White;
            this.clock1.CenterPoint.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F);
            this.clock1.CenterPoint.RelativeRadius = 0.03F;
            this.clock1.CenterPoint.Tag = null;
            this.clock1.HourHand.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F);
            this.clock1.HourHand.RelativeRadius = 0.6F;
            this.clock1.HourHand.Tag = null;
            this.clock1.HourHand.Width = 4F;
            this.clock1.Location = new System.Drawing.Point(295, 34);
            this.clock1.MinuteHand.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F);
            this.clock1.MinuteHand.RelativeRadius = 0.8F;
            this.clock1.MinuteHand.Tag = null;
            this.clock1.MinuteHand.Width = 3F;
            this.clock1.Name = "clock1";
            this.clock1.SecondHand.Color = System.Drawing.Color.Red;
            this.clock1.SecondHand.PaintAttributes = new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F);
            this.clock1.SecondHand.RelativeRadius = 0.9F;
            this.clock1.SecondHand.Tag = null;
            this.clock1.SecondHand.Width = 2F;
            this.clock1.Size = new System.Drawing.Size(130, 130);
            this.clock1.SmallMarkers = new ValdaLor.AnalogClock.Marker[] {
        new ValdaLor.AnalogClock.Marker("", 90F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 84F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 78F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 72F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 66F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 60F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 54F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 48F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 42F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 36F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 30F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 24F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 18F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 12F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 6F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 0F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 354F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 348F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 342F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 336F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 330F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 324F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 318F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 312F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 306F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 300F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 294F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 288F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 282F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 276F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 270F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 264F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 258F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 252F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 246F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 240F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 234F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 228F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 222F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 216F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 210F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 204F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 198F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 192F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 186F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 180F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 174F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 168F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 162F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 156F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 150F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 144F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 138F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 132F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 126F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 120F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 114F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 108F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 102F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null),
        new ValdaLor.AnalogClock.Marker("", 96F, System.Drawing.Color.Black, ValdaLor.AnalogClock.MarkerStyle.Rectangle, true, 65F, 1F, 0.03F, 1F, new ValdaLor.AnalogClock.PaintAttributes(ValdaLor.AnalogClock.PaintObject.Border, 1F), ValdaLor.AnalogClock.SmoothMode.HighQuality, null)};
            this.clock1.Symbols = new ValdaLor.AnalogClock.Symbol[] {
        new ValdaLor.AnalogClock.Symbol("", 90F, "3", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 0, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 60F, "2", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 1, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 30F, "1", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 2, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 0F, "12", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 3, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 330F, "11", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 4, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 300F, "10", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 5, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 270F, "9", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 6, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 240F, "8", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 7, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 210F, "7", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 8, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 180F, "6", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 9, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 150F, "5", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 10, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
        new ValdaLor.AnalogClock.Symbol("", 120F, "4", new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 11, true, true, ValdaLor.AnalogClock.SymbolStyle.String, 65F, 0.82F, System.Drawing.Text.TextRenderingHint.SystemDefault, null)};
            this.clock1.TabIndex = 18;
            this.clock1.TabStop = false;
            this.clock1.Tag = "";
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ZamanTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ZamanTools";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(447, 210);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
