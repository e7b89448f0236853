// Stands in for FarsiLibrary.Win.Controls.FADatePickerStrip of the third-party Persian date
// library FarsiLibrary (no registry serves it): the date picker on a tool strip.
using System.Windows.Forms;

namespace FarsiLibrary.Win.Controls
{
    public class FADatePickerStrip : ToolStripControlHost
    {
        public FADatePickerStrip() : base(new FADatePicker())
        {
        }

        public FADatePicker FADatePicker => (FADatePicker)Control;
    }
}
