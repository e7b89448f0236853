using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;

namespace ValdaLor.Classes
{
    /// <summary>
    /// The display settings put on a window's controls: the software font, the small toolbar
    /// images, list columns as wide as their texts.
    /// </summary>
    public static class ControlTools
    {
        /// <summary>
        /// The form and the controls that keep the form's font take the software font.
        /// </summary>
        public static void SetFormFont(Form form)
        {
            form.Font = Utils.DisplayData.SoftwareFont;
        }

        /// <summary>
        /// The small image setting: 16-pixel images beside the text, as on the main toolbar.
        /// </summary>
        public static void SetToolStripImage(ToolStrip toolStrip)
        {
            toolStrip.ImageScalingSize = new Size(16, 16);
            foreach (ToolStripItem item in toolStrip.Items)
            {
                item.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }

        /// <summary>
        /// Each column takes the width of its widest text, its header's or a row's.
        /// </summary>
        public static void ListAutoSizeColumns(ListView list)
        {
            foreach (ColumnHeader column in list.Columns)
            {
                column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                int width = column.Width;
                column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                if (width > column.Width)
                    column.Width = width;
            }
        }

        /// <summary>
        /// The software font one size smaller, for secondary labels.
        /// </summary>
        public static Font GetSoftwareFontSmall()
        {
            Font font = Utils.DisplayData.SoftwareFont;
            return new Font(font.FontFamily, font.Size - 1, font.Style);
        }
    }
}
