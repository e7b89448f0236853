// Stands in for FarsiLibrary.Win.Controls.FADatePicker of the third-party Persian date library
// FarsiLibrary (no registry serves it): a box where a Persian date is typed as year/month/day.
using System;
using System.Windows.Forms;
using FarsiLibrary.Utils;

namespace FarsiLibrary.Win.Controls
{
    public class FADatePicker : TextBox
    {
        /// <summary>The date in the box; null when the box is empty or holds no Persian date.</summary>
        public DateTime? SelectedDateTime
        {
            get { return PersianDate.Parse(Text); }
            set { Text = value == null ? "" : PersianDate.ToText(value.Value); }
        }

        public bool IsNull => SelectedDateTime == null;
    }
}
