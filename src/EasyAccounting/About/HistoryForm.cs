using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace EasyAccounting.About
{
    /// <summary>
    /// The version history: the main window shows it when this start has raised the database to
    /// the program's version.
    /// </summary>
    public class HistoryForm : LocalForm
    {
        public HistoryForm()
        {
            Text = "تاریخچه نسخه ها";
            ClientSize = new Size(420, 260);
            Controls.Add(new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Dock = DockStyle.Fill,
                Text = "نسخه " + Assembly.GetExecutingAssembly().GetName().Version
            });
        }
    }
}
