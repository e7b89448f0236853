/*
 * Keeps no date of its own: Value is parsed from the text on every read and written back as
 * zero-padded year/month/day in the chosen calendar. The drop button builds a month grid with
 * ShowMonth and opens it under the box. Its day buttons set Value and close the drop-down, and its
 * arrow buttons rebuild the grid for the neighbouring month. UsePersianFormat switches the
 * calendar for parsing, writing and the grid at once.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EasyDateTime
{
    /// <summary>
    /// A date box: the date is typed as year/month/day or picked from a month that drops down
    /// under the box. UsePersianFormat reads and writes the date in the Persian calendar
    /// (1403/05/01), else in the Gregorian one (2024/07/22). Empty or unreadable text is no date.
    /// </summary>
    public class EasyDateTimePicker : UserControl
    {
        private static readonly Calendar persian = new PersianCalendar();
        private static readonly Calendar gregorian = new GregorianCalendar();

        private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.None };
        private readonly Button dropButton = new Button { Text = "▾", Dock = DockStyle.Right, Width = 18, FlatStyle = FlatStyle.Flat, TabStop = false };
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown();
        /// <summary>
        /// Seven columns of 26 pixels, plus a 24-pixel title row and six day rows of 22, which is
        /// 182 by 156. Six rows hold any month, even 31 days starting in the last column.
        /// </summary>
        private readonly Panel monthPanel = new Panel { Size = new Size(7 * 26, 24 + 6 * 22) };
        private bool usePersianFormat = true;
        /// <summary>
        /// Always the first day of the displayed month; the arrow buttons step from it.
        /// </summary>
        private DateTime shownMonth;

        public EasyDateTimePicker()
        {
            box.Dock = DockStyle.Fill;
            dropButton.FlatAppearance.BorderSize = 0;
            // Opens at the typed date, or at today when the text is no date.
            dropButton.Click += (s, e) => ShowMonth(Value ?? DateTime.Today);
            Controls.Add(box);
            Controls.Add(dropButton);
            Height = box.PreferredHeight;
            // The panel is hosted with no margin or padding, so the drop-down is exactly the
            // grid's size.
            dropDown.Items.Add(new ToolStripControlHost(monthPanel) { Margin = Padding.Empty, Padding = Padding.Empty });
        }

        protected override void Dispose(bool disposing)
        {
            // The drop-down is no child of the box, so it goes with it here.
            if (disposing)
                dropDown.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every read, write and grid layout goes through this, so switching the format switches
        /// them all.
        /// </summary>
        private Calendar Calendar => usePersianFormat ? persian : gregorian;

        public DateTime? Value
        {
            get { return Parse(box.Text); }
            // The time part is dropped. In Persian mode 22 July 2024 is written as 1403/05/01, and
            // null clears the box.
            set { box.Text = value == null ? "" : string.Format("{0:0000}/{1:00}/{2:00}", Calendar.GetYear(value.Value), Calendar.GetMonth(value.Value), Calendar.GetDayOfMonth(value.Value)); }
        }

        public bool UsePersianFormat
        {
            get { return usePersianFormat; }
            set
            {
                // The date is read in the old calendar before switching and written back in the
                // new one, so the same day shows in the other calendar. Text that is no date ends
                // up cleared.
                DateTime? date = Value;
                usePersianFormat = value;
                Value = date;
            }
        }

        /// <summary>
        /// Only ShowMonth reads this and the next property, so a change shows the next time the
        /// month is built.
        /// </summary>
        public RightToLeft CalendarRightToLeft { get; set; } = RightToLeft.No;

        public Color CalendarTitleBackColor { get; set; } = SystemColors.ActiveCaption;

        private DateTime? Parse(string text)
        {
            // Any of the three separators may be used, so 1403-5-1 reads like 1403/05/01. Empty
            // text gives one part and so no date.
            string[] parts = text.Split('/', '-', '.');
            int year, month, day;
            if (parts.Length != 3 || !int.TryParse(parts[0], out year) || !int.TryParse(parts[1], out month) || !int.TryParse(parts[2], out day))
                return null;
            try
            {
                // A month or day out of range for the calendar, such as month 13, throws and is
                // caught below.
                return Calendar.ToDateTime(year, month, day, 0, 0, 0, 0);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>Fills the drop-down with the month of the date and opens it under the box.</summary>
        private void ShowMonth(DateTime date)
        {
            // Steps back to day one: from day 17 this adds -16 days.
            shownMonth = date.AddDays(1 - Calendar.GetDayOfMonth(date));
            int year = Calendar.GetYear(shownMonth), month = Calendar.GetMonth(shownMonth);
            bool rtl = CalendarRightToLeft == RightToLeft.Yes;
            int width = monthPanel.Width;
            // Mirrors a left edge when the month reads right to left.
            Func<int, int, int> x = (left, w) => rtl ? width - left - w : left;

            // Disposing a control removes it from the collection, so the old grid is emptied one
            // control at a time from index 0.
            while (monthPanel.Controls.Count > 0)
                monthPanel.Controls[0].Dispose();
            var title = new Label
            {
                Text = string.Format("{0:0000}/{1:00}", year, month),
                BackColor = CalendarTitleBackColor,
                TextAlign = ContentAlignment.MiddleCenter,
                Bounds = new Rectangle(0, 0, width, 22)
            };
            // In right-to-left mode the previous button sits on the right, so its arrow points
            // outward.
            var previous = new Button { Text = rtl ? ">" : "<", Bounds = new Rectangle(x(0, 24), 0, 24, 22) };
            var next = new Button { Text = rtl ? "<" : ">", Bounds = new Rectangle(x(width - 24, 24), 0, 24, 22) };
            // Calendar.AddMonths steps by months of the chosen calendar, and starting from day one
            // it never meets a short month's clamping.
            previous.Click += (s, e) => ShowMonth(Calendar.AddMonths(shownMonth, -1));
            next.Click += (s, e) => ShowMonth(Calendar.AddMonths(shownMonth, 1));
            monthPanel.Controls.Add(previous);
            monthPanel.Controls.Add(next);
            monthPanel.Controls.Add(title);

            // A Persian week starts on Saturday, a Gregorian one on Sunday.
            int column = ((int)shownMonth.DayOfWeek + (usePersianFormat ? 1 : 0)) % 7;
            // Worked example: a month starting on a Saturday (DayOfWeek 6) gets (6+1)%7=0, the
            // first column, in Persian mode, and column 6 in Gregorian mode.
            int row = 0;
            for (int day = 1; day <= Calendar.GetDaysInMonth(year, month); day++)
            {
                // Declared inside the loop, so each button's handler keeps its own day.
                DateTime picked = shownMonth.AddDays(day - 1);
                var button = new Button { Text = day.ToString(), FlatStyle = FlatStyle.Flat, Bounds = new Rectangle(x(column * 26, 26), 24 + row * 22, 26, 22) };
                button.Click += (s, e) =>
                {
                    Value = picked;
                    dropDown.Close();
                };
                monthPanel.Controls.Add(button);
                // After the seventh column the next day wraps to the first column of a new row.
                if (++column == 7)
                {
                    column = 0;
                    row++;
                }
            }
            // When an arrow rebuilds the grid, the open drop-down stays where it is; otherwise it
            // opens at the box's bottom-left corner.
            if (!dropDown.Visible)
                dropDown.Show(this, new Point(0, Height));
        }
    }
}
