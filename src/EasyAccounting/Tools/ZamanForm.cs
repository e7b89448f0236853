/*
 * Shows today's date in Persian, Gregorian and Qamari forms beside an analog clock and a digital
 * time label. The constructor builds the controls, sets the small software font on three labels
 * and starts the timer. Load sets the clock's UTC offset and fills the date labels, and each tick
 * rewrites only the time label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ValdaLor.AnalogClock;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace EasyAccounting.Tools
{
    public class ZamanForm : LocalProForm
    {
        private IContainer components;
        private Button btnCancel;
        private Clock clock;
        private Label lblDayOfWeek;
        private Label lblGregorian;
        private Label lblQamari;
        private Label lblTime;
        private Timer timer_Clock;

        public ZamanForm()
        {
            InitializeComponent();
            Init();

            lblDayOfWeek.Font = ControlTools.GetSoftwareFontSmall();
            lblQamari.Font = ControlTools.GetSoftwareFontSmall();
            lblTime.Font = ControlTools.GetSoftwareFontSmall();
            timer_Clock.Start();
        }

        private void ZamanForm_Load(object sender, EventArgs e)
        {
            clock.UtcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

            lblDayOfWeek.Text = Zaman.GetPersianShortDate(DateTime.Today) + @" , " + Zaman.GetPersianDayOfWeek(DateTime.Today);
            lblGregorian.Text = DateTime.Today.ToLongDateString();
            lblQamari.Text = Zaman.GetQamariDay(DateTime.Today) + @" , " + Zaman.GetLongQamariDate(DateTime.Today);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void timer_Clock_Tick(object sender, EventArgs e)
        {
            // 24-hour format with seconds, e.g. 14:05:09.
            lblTime.Text = DateTime.Now.ToString(@"HH:mm:ss");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Also disposes timer_Clock, which was created inside this container.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex call at the end moves its control to index 0, so lblTime ends up in
        /// front.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            btnCancel = new Button();
            clock = new Clock();
            lblDayOfWeek = new Label();
            lblGregorian = new Label();
            lblQamari = new Label();
            lblTime = new Label();
            timer_Clock = new Timer(components);
            SuspendLayout();
            //
            // btnClose
            //
            btnClose.FlatAppearance.BorderColor = Color.White;
            //
            // lblFormName
            //
            lblFormName.BackColor = SystemColors.Control;
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(313, 235);
            btnCancel.Name = ResourceLookup.StringTable.GetString(-871756049 ^ -871722041);
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = ResourceLookup.StringTable.GetString(911659209 ^ 912131313);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnClose_Click;
            //
            // clock
            //
            clock.AccessibleDescription = "";
            clock.AccessibleName = "";
            clock.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            clock.BackColor = Color.White;
            clock.BigMarkers = new Marker[]
            {
                new Marker(ResourceLookup.StringTable.GetString(-1896090426 ^ -1896653050), 90f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-906430607 ^ -906994517), 60f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-787209940 ^ -786658600), 30f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-906430607 ^ -906994817), 0f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(~925915263 ^ -926479450), 330f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-2019789151 >> 3 ^ -251977066), 300f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-603585168 ^ -603018962), 270f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(79914947 ^ 80464825), 240f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(319909409 ^ 320455351), 210f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-189865601 ^ 1737161919 ^ -1825787534), 180f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(2084706296 << 5 ^ -2008394802), 150f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-932943933 ^ -932394199), 120f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null)
            };
            clock.BorderStyle = BorderStyles.Flat;
            clock.CenterPoint.Color = Color.White;
            clock.CenterPoint.PaintAttributes = new PaintAttributes(PaintObject.Solid, 1f);
            clock.CenterPoint.RelativeRadius = 0.03f;
            clock.CenterPoint.Tag = null;
            clock.HourHand.PaintAttributes = new PaintAttributes(PaintObject.Solid, 1f);
            clock.HourHand.RelativeRadius = 0.6f;
            clock.HourHand.Tag = null;
            clock.HourHand.Width = 4f;
            clock.Location = new Point(21, 72);
            clock.MinuteHand.PaintAttributes = new PaintAttributes(PaintObject.Solid, 1f);
            clock.MinuteHand.RelativeRadius = 0.8f;
            clock.MinuteHand.Tag = null;
            clock.MinuteHand.Width = 3f;
            clock.Name = ResourceLookup.StringTable.GetString(652076519 ^ 651512033);
            clock.SecondHand.Color = Color.Red;
            clock.SecondHand.PaintAttributes = new PaintAttributes(PaintObject.Solid, 1f);
            clock.SecondHand.RelativeRadius = 0.9f;
            clock.SecondHand.Tag = null;
            clock.SecondHand.Width = 2f;
            clock.Size = new Size(130, 130);
            clock.SmallMarkers = new Marker[]
            {
                new Marker(ResourceLookup.StringTable.GetString(1074139465 ^ 1074707551), 90f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(304497087 - 1237365637 ^ -932371698), 84f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(~-1853857403 ^ 1853305640), 78f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1324365007 ^ -1324915135), 72f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(~-524524245 ^ 525023066), 66f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(~-524524245 ^ 525023096), 60f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1856949693 ^ -1856397431), 54f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(~-449337611 ^ 448853218), 48f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1397323763 ^ -1396824565), 42f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-2019789151 >> 3 ^ -251977488), 36f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(988353523 ^ 987872689), 30f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(865055382 ^ 864492790), 24f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(unchecked(-1055994074 + -1636194831) ^ 1602280297), 18f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(unchecked(-1055994074 + -1636194831) ^ 1602280331), 12f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1395013960 ^ -1395562494), 6f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(911659209 ^ 912162335), 0f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(163021555 ^ -1019081884 ^ -889378971), 354f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-932943933 ^ -932394799), 348f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(911659209 ^ 912162811), 342f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-679720994 >> 2 ^ -170410331), 336f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(1260428564 ^ 1260925542), 330f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(1323637934 ^ 1324200764), 324f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1163165285 ^ -1163710935), 318f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1474740402 >> 3 ^ -183793605), 312f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1661520015 ^ -1660970877), 306f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-894367810 ^ -1596513674 ^ 1785632218), 300f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(unchecked(-1055994074 + -1636194831) ^ 1602274597), 294f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(387853889 ^ 387358227), 288f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(1260428564 ^ 1260924262), 282f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1240468141 ^ -1241037375), 276f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-992646351 ^ -992093309), 270f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-932943933 ^ -932391151), 264f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-76417459 << 1 ^ -152347544), 258f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(1472492735 ^ 1473037741), 252f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(1277154352 >> 4 ^ 80301169), 246f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1896090426 ^ -1896659564), 240f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1520838356 ^ -1521391522), 234f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(1568055537 ^ 1568543075), 228f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(1101397553 ^ 1853211714 ^ 802720705), 222f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1808135220 << 5 ^ -2025207726), 216f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(538344395 + 1059820068 ^ 1598733341), 210f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-332745017 ^ -333314859), 204f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(~2106604724 ^ -2107149959), 198f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(640669229 ^ 640115839), 192f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-992646351 ^ -992093885), 186f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1212474803 ^ -1212962593), 180f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1163165285 ^ -1163709655), 174f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(1879816073 ^ 1879246171), 168f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(392755313 ^ -2033701042 ^ -1851234867), 162f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(~2106604724 ^ -2107150247), 156f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(950811927 ^ 950308389), 150f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-183595973 ^ -184139927), 144f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(654574378 ^ 655143000), 138f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-2019789151 >> 3 ^ -251970234), 132f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(1747518817 ^ 1747039955), 126f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-105196201 ^ -105748859), 120f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(44862522 << 1 ^ 89238406), 114f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-1934633570 >> 3 ^ -241348959), 108f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-332745017 ^ -333315339), 102f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null),
                new Marker(ResourceLookup.StringTable.GetString(-614694873 ^ 1491431739 ^ -2085534386), 96f, Color.Black, MarkerStyle.Rectangle, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Solid, 1f), SmoothMode.AntiAlias, null)
            };
            clock.Symbols = new Symbol[]
            {
                new Symbol(ResourceLookup.StringTable.GetString(797305894 ^ 797792342), 90f, ResourceLookup.StringTable.GetString(797305894 ^ 797278308), new Font(ResourceLookup.StringTable.GetString(-540949621 ^ -1472692610 ^ 2012285297), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 0, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(-189865601 ^ 1737161919 ^ -1825789600), 60f, ResourceLookup.StringTable.GetString(-1856949693 ^ -1856948057), new Font(ResourceLookup.StringTable.GetString(79914947 ^ 80466759), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 1, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(-899298436 ^ -898793528), 30f, ResourceLookup.StringTable.GetString(unchecked(-1055994074 + -1636194831) ^ 1602781099), new Font(ResourceLookup.StringTable.GetString(-634081957 + -665340583 ^ -1299917264), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 2, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(-132871635 + -304813761 ^ -438188124), 0f, ResourceLookup.StringTable.GetString(950811927 ^ 950810403), new Font(ResourceLookup.StringTable.GetString(-1766757053 ^ -1766204985), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 3, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(-737743945 ^ -737255571), 330f, ResourceLookup.StringTable.GetString(773432701 ^ 773435369), new Font(ResourceLookup.StringTable.GetString(770240429 >> 1 ^ 385663826), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 4, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(-787209940 ^ -786655780), 300f, ResourceLookup.StringTable.GetString(~925915263 ^ -925914262), new Font(ResourceLookup.StringTable.GetString(-634081957 + -665340583 ^ -1299917264), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 5, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(387853889 ^ 387357511), 270f, ResourceLookup.StringTable.GetString(867970829 >> 3 ^ 108497209), new Font(ResourceLookup.StringTable.GetString(-1661520015 ^ -1660976139), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 6, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(-1324365007 ^ -1324909011), 240f, ResourceLookup.StringTable.GetString(-1856949693 ^ -1856946555), new Font(ResourceLookup.StringTable.GetString(-1163165285 ^ -1163709153), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 7, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(781496976 + -2110204653 ^ -1329253743), 210f, ResourceLookup.StringTable.GetString(79914947 ^ 79915873), new Font(ResourceLookup.StringTable.GetString(1739911321 ^ 1740391453), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 8, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(2046476365 ^ 2045932805), 180f, ResourceLookup.StringTable.GetString(1323637934 ^ 1323634714), new Font(ResourceLookup.StringTable.GetString(-787209940 ^ -786655832), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 9, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(unchecked(1176701773 - -1108060307) ^ -2010773826), 150f, ResourceLookup.StringTable.GetString(950811927 ^ 950817145), new Font(ResourceLookup.StringTable.GetString(387853889 ^ 387357381), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 10, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(ResourceLookup.StringTable.GetString(-906430607 ^ -907001339), 120f, ResourceLookup.StringTable.GetString(-932943933 ^ -932967525), new Font(ResourceLookup.StringTable.GetString(-105196201 ^ -105750061), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 11, true, true, SymbolStyle.Numeric, 65f, 0.82f, TextRenderingHint.SystemDefault, null)
            };
            clock.TabIndex = 16;
            clock.TabStop = false;
            clock.Tag = "";
            //
            // lblDayOfWeek
            //
            lblDayOfWeek.Location = new Point(168, 65);
            lblDayOfWeek.Name = ResourceLookup.StringTable.GetString(1773622565 >> 2 ^ 442836209);
            lblDayOfWeek.Size = new Size(220, 30);
            lblDayOfWeek.TabIndex = 17;
            lblDayOfWeek.Text = ResourceLookup.StringTable.GetString(unchecked(-1759657560 - 1670750291) ^ 864080109);
            lblDayOfWeek.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblGregorian
            //
            lblGregorian.Font = new Font(ResourceLookup.StringTable.GetString(~-524524245 ^ 524523154), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblGregorian.Location = new Point(168, 106);
            lblGregorian.Name = ResourceLookup.StringTable.GetString(-183595973 ^ -184123923);
            lblGregorian.Size = new Size(220, 30);
            lblGregorian.TabIndex = 17;
            lblGregorian.Text = ResourceLookup.StringTable.GetString(-351239091 ^ -350718565);
            lblGregorian.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblQamari
            //
            lblQamari.Location = new Point(168, 147);
            lblQamari.Name = ResourceLookup.StringTable.GetString(-1138866300 ^ -1139362192);
            lblQamari.Size = new Size(220, 30);
            lblQamari.TabIndex = 17;
            lblQamari.Text = ResourceLookup.StringTable.GetString(-1240468141 ^ -1241054041);
            lblQamari.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblTime
            //
            lblTime.Location = new Point(168, 188);
            lblTime.Name = ResourceLookup.StringTable.GetString(~-1853857403 ^ 1853320296);
            lblTime.Size = new Size(220, 30);
            lblTime.TabIndex = 17;
            lblTime.Text = ResourceLookup.StringTable.GetString(1260428564 ^ 1260941062);
            lblTime.TextAlign = ContentAlignment.MiddleCenter;
            //
            // timer_Clock
            //
            timer_Clock.Tick += timer_Clock_Tick;
            //
            // ZamanForm
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(400, 270);
            Controls.Add(lblTime);
            Controls.Add(lblQamari);
            Controls.Add(lblGregorian);
            Controls.Add(lblDayOfWeek);
            Controls.Add(clock);
            Controls.Add(btnCancel);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceLookup.StringTable.GetString(319909409 ^ 320035269);
            Text = ResourceLookup.StringTable.GetString(-932943933 ^ -932407833);
            Load += ZamanForm_Load;
            Controls.SetChildIndex(btnCancel, 0);
            Controls.SetChildIndex(lblFormName, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(lblSep, 0);
            Controls.SetChildIndex(clock, 0);
            Controls.SetChildIndex(lblDayOfWeek, 0);
            Controls.SetChildIndex(lblGregorian, 0);
            Controls.SetChildIndex(lblQamari, 0);
            Controls.SetChildIndex(lblTime, 0);
            ResumeLayout(false);
        }
    }
}
