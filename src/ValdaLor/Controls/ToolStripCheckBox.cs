/*
 * Hosts a CheckBox on a tool strip; Checked and CheckState read and write the hosted box directly.
 */
using System;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>A check box on a tool strip.</summary>
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public ToolStripCheckBox() : base(new CheckBox())
        {
            // Raises the box's event again with this item as sender, so handlers see the tool
            // strip item.
            CheckBox.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this, e);
        }

        public CheckBox CheckBox => (CheckBox)Control;

        public bool Checked
        {
            get { return CheckBox.Checked; }
            set { CheckBox.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return CheckBox.CheckState; }
            set { CheckBox.CheckState = value; }
        }

        public event EventHandler CheckedChanged;
    }
}
