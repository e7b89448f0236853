using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// Base of the program's windows: a Persian form, laid out right to left. A form's own
    /// designer code runs after this constructor and may change either setting.
    /// </summary>
    public class LocalForm : Form
    {
        public LocalForm()
        {
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
        }
    }
}
