using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// Window calls made from other threads (the card terminal's result, the start-up splash):
    /// each runs on the thread that owns the window.
    /// </summary>
    public static class PosHelper
    {
        private static void OnOwnerThread(Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }

        public static void CloseForm(Form form)
        {
            OnOwnerThread(form, form.Close);
        }

        /// <summary>Shows the terminal's answer in a balloon over the control for five seconds.</summary>
        public static void PosResultReceived(Form form, ToolTip tip, string result, Control control)
        {
            OnOwnerThread(form, () => tip.Show(result, control, new Point(control.Width / 2, control.Height / 2), 5000));
        }

        public static void EnableControl(Control control, bool enabled)
        {
            OnOwnerThread(control, () => control.Enabled = enabled);
        }
    }
}
