/*
 * Hosts an EasyDateTimePicker on a tool strip and passes its nullable date and calendar look
 * straight through to it, so the tool strip item reads and writes exactly what the picker holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EasyDateTime;

namespace ValdaLor
{
    /// <summary>A date box (EasyDateTimePicker) on a tool strip; Value is null when no date is given.</summary>
    public class ToolStripEasyDateTime : ToolStripControlHost
    {
        public ToolStripEasyDateTime() : base(new EasyDateTimePicker())
        {
        }

        /// <summary>
        /// Control is the picker handed to the base constructor, so this cast holds for the life of
        /// the item.
        /// </summary>
        public EasyDateTimePicker Picker => (EasyDateTimePicker)Control;

        public DateTime? Value
        {
            get { return Picker.Value; }
            set { Picker.Value = value; }
        }

        public bool UsePersianFormat
        {
            get { return Picker.UsePersianFormat; }
            set { Picker.UsePersianFormat = value; }
        }

        public RightToLeft CalendarRightToLeft
        {
            get { return Picker.CalendarRightToLeft; }
            set { Picker.CalendarRightToLeft = value; }
        }

        public Color CalendarTitleBackColor
        {
            get { return Picker.CalendarTitleBackColor; }
            set { Picker.CalendarTitleBackColor = value; }
        }
    }
}
