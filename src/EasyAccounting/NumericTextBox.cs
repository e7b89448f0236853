using System;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;

namespace EasyAccounting
{
    /// <summary>
    /// A text box for amounts. Typing takes only digits, a leading minus sign when AcceptNegative
    /// is set and one decimal point when HasDecimal is set. On leaving, a non-empty Format (a
    /// .NET number format such as "N0") rewrites the text, e.g. 1250000 as "1,250,000".
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public bool AcceptNegative { get; set; }

        public bool HasDecimal { get; set; }

        public string Format { get; set; } = "";

        /// <summary>
        /// The number in the box: group separators are dropped and Persian or Arabic digits read
        /// as Latin ones, so "۱,۲۵۰" gives 1250. Empty or unreadable text gives 0.
        /// </summary>
        public double GetValue()
        {
            string text = DateFormat.PersianDateHelper.ToEnglishDigits(Text).Replace('٫', '.');
            text = new string(text.Where(c => c != ',' && c != '٬' && !char.IsWhiteSpace(c)).ToArray());
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            bool ok = char.IsControl(c) || char.IsDigit(c)
                || (c == '-' && AcceptNegative && SelectionStart == 0 && !Text.Contains("-"))
                || (c == '.' && HasDecimal && !Text.Contains("."));
            e.Handled = !ok;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Format != "" && Text != "")
                Text = GetValue().ToString(Format, CultureInfo.InvariantCulture);
            base.OnLeave(e);
        }
    }
}
