/*
 * Draws a clock face entirely in OnPaint, which a one-second timer triggers by invalidating the
 * control. Every size scales with the radius of the largest circle that fits the client area. The
 * ring, markers and symbol texts are drawn first, then the three hands at angles taken from UTC
 * plus UtcOffset, and last the centre dot over them. PaintBar draws markers and hands alike as
 * rectangles rotated about the centre.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValdaLor.AnalogClock
{
    /// <summary>
    /// An analog clock showing the time at UtcOffset from UTC (the local offset unless set),
    /// redrawn every second: a ring (BorderStyle), SmallMarkers and BigMarkers, Symbols, and the
    /// hour, minute and second hands over a centre dot.
    /// </summary>
    public class Clock : Control
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so Invalidate can be called directly.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 1000 };

        public Clock()
        {
            // Double buffering keeps the redraw each second from flickering. ResizeRedraw repaints
            // the whole face on resize, since every size follows the radius.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Taken once, when the control is built; setting UtcOffset shows another zone.
            UtcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            timer.Tick += (s, e) => Invalidate();
            timer.Start();
        }

        public TimeSpan UtcOffset { get; set; }

        /// <summary>
        /// Empty arrays by default let the paint loops run with nothing to draw.
        /// </summary>
        public Marker[] BigMarkers { get; set; } = new Marker[0];

        public Marker[] SmallMarkers { get; set; } = new Marker[0];

        public Symbol[] Symbols { get; set; } = new Symbol[0];

        public BorderStyles BorderStyle { get; set; }

        public Hand HourHand { get; } = new Hand(Color.Black, 0.6f, 4f);

        public Hand MinuteHand { get; } = new Hand(Color.Black, 0.8f, 3f);

        public Hand SecondHand { get; } = new Hand(Color.Red, 0.9f, 1f);

        /// <summary>
        /// For the dot, RelativeRadius is the dot's radius and Width is not read.
        /// </summary>
        public Hand CenterPoint { get; } = new Hand(Color.Black, 0.03f, 0f);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// A bar at the angle (degrees clockwise from twelve), from outer towards the centre:
        /// filled, or outlined as its PaintAttributes say.
        /// </summary>
        private static void PaintBar(Graphics g, PointF center, float angle, float outer, float length, float width, Color color, PaintAttributes paint)
        {
            // Saving and restoring keeps the translation and rotation from reaching the next
            // drawing.
            GraphicsState state = g.Save();
            g.TranslateTransform(center.X, center.Y);
            g.RotateTransform(angle);
            // After rotating, negative y points at the angle. Example: outer 100 and length 10
            // give a bar from 100 to 90 pixels from the centre.
            var bar = new RectangleF(-width / 2, -outer, width, length);
            if (paint.PaintObject == PaintObject.Solid)
                using (var brush = new SolidBrush(color))
                    g.FillRectangle(brush, bar);
            else
                using (var pen = new Pen(color, paint.PenWidth))
                    g.DrawRectangle(pen, bar.X, bar.Y, bar.Width, bar.Height);
            g.Restore(state);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // A 2-pixel margin keeps the ring inside the control: a 200×150 client area gives a
            // radius of 73.
            float radius = Math.Min(ClientSize.Width, ClientSize.Height) / 2f - 2;
            var center = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (var pen = new Pen(ForeColor))
            {
                g.DrawEllipse(pen, center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
                if (BorderStyle == BorderStyles.Double)
                    g.DrawEllipse(pen, center.X - radius + 3, center.Y - radius + 3, 2 * radius - 6, 2 * radius - 6);
            }

            // Small markers are drawn first, so big ones lie over them.
            foreach (Marker[] markers in new[] { SmallMarkers, BigMarkers })
                foreach (Marker m in markers)
                {
                    if (!m.Visible)
                        continue;
                    // Each marker sets its own smoothing, which is reset to AntiAlias before the
                    // hands.
                    g.SmoothingMode = m.SmoothMode == SmoothMode.AntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.HighQuality;
                    PaintBar(g, center, m.Angle, radius * m.RelativePosition, radius * m.RelativeLength, m.Width, m.Color, m.PaintAttributes);
                }

            foreach (Symbol s in Symbols)
            {
                if (!s.Visible)
                    continue;
                g.TextRenderingHint = s.TextRenderingHint;
                string text = s.DisplayText;
                SizeF size = g.MeasureString(text, s.Font);
                double angle = s.Angle * Math.PI / 180;
                // Sine for x and minus cosine for y put 0° at the top and 90° at the right. Half
                // the text size is subtracted so the text is centred on that point.
                float x = center.X + (float)Math.Sin(angle) * radius * s.RelativeRadius - size.Width / 2;
                float y = center.Y - (float)Math.Cos(angle) * radius * s.RelativeRadius - size.Height / 2;
                if (s.Shadow)
                    using (var shadow = new SolidBrush(Color.FromArgb(60, s.Color)))
                        g.DrawString(text, s.Font, shadow, x + s.ShadowOffset.X, y + s.ShadowOffset.Y);
                using (var brush = new SolidBrush(s.Color))
                    g.DrawString(text, s.Font, brush, x, y);
            }

            g.SmoothingMode = SmoothingMode.AntiAlias;
            DateTime now = DateTime.UtcNow + UtcOffset;
            // 30° per hour plus the minutes' share: 3:30 gives (3+0.5)*30 = 105°.
            PaintHand(g, center, radius, HourHand, (now.Hour % 12 + now.Minute / 60f) * 30);
            PaintHand(g, center, radius, MinuteHand, (now.Minute + now.Second / 60f) * 6);
            // Whole seconds only, so the second hand jumps 6° per tick.
            PaintHand(g, center, radius, SecondHand, now.Second * 6);

            float dot = radius * CenterPoint.RelativeRadius;
            var round = new RectangleF(center.X - dot, center.Y - dot, 2 * dot, 2 * dot);
            if (CenterPoint.PaintAttributes.PaintObject == PaintObject.Solid)
                using (var brush = new SolidBrush(CenterPoint.Color))
                    g.FillEllipse(brush, round);
            else
                using (var pen = new Pen(CenterPoint.Color, CenterPoint.PaintAttributes.PenWidth))
                    g.DrawEllipse(pen, round);
        }

        private static void PaintHand(Graphics g, PointF center, float radius, Hand hand, float angle)
        {
            // Both the outer end and the length are RelativeRadius of the radius, so each hand
            // runs from its tip exactly to the centre.
            PaintBar(g, center, angle, radius * hand.RelativeRadius, radius * hand.RelativeRadius, hand.Width, hand.Color, hand.PaintAttributes);
        }
    }
}
