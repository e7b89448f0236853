/*
 * Converts a typed value between two units of one kind and shows the result as the inputs change,
 * above a clock and calendar panel docked at the bottom. The kind list is filled from
 * UnitConverter.Units. Choosing a kind refills both unit lists, and any change to a unit or to the
 * value recomputes the result through ShowResult.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;

namespace ValdaLor.Forms
{
    /// <summary>
    /// The tools window: the unit converter of ValdaLor.Classes.UnitConverter (a kind of unit, each
    /// list of UnitConverter.Units named by its base unit, two units and a value give the value in
    /// the second unit), and below it the clock and calendar tool of ValdaLor.ToolsUC.
    /// </summary>
    public class MainToolsForm : LocalForm
    {
        private ComboBox groupBox;
        private ComboBox fromBox;
        private ComboBox toBox;
        private TextBox valueBox;
        private Label resultLabel;

        public MainToolsForm()
        {
            Text = "ابزارها - تبدیل واحد";
            ClientSize = new Size(447, 380);

            groupBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Size = new Size(396, 24) };
            fromBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 48), Size = new Size(194, 24) };
            toBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(214, 48), Size = new Size(194, 24) };
            valueBox = new TextBox { Text = "1", Location = new Point(12, 84), Size = new Size(194, 24) };
            resultLabel = new Label { Location = new Point(214, 87), Size = new Size(194, 40) };
            Controls.AddRange(new Control[] { groupBox, fromBox, toBox, valueBox, resultLabel, new ValdaLor.ToolsUC.ZamanTools { Dock = DockStyle.Bottom } });

            // Each kind's caption is the Persian name of its list's first unit, so an index here
            // is also an index into UnitConverter.Units.
            groupBox.Items.AddRange(UnitConverter.Units.Select(units => (object)units[0].UnitPersianName).ToArray());
            groupBox.SelectedIndexChanged += GroupBox_SelectedIndexChanged;
            fromBox.SelectedIndexChanged += (s, e) => ShowResult();
            toBox.SelectedIndexChanged += (s, e) => ShowResult();
            valueBox.TextChanged += (s, e) => ShowResult();
            // Set after the handlers are attached, so the first kind's units and its result appear
            // at once.
            groupBox.SelectedIndex = 0;
        }

        private void GroupBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            object[] units = UnitConverter.Units[groupBox.SelectedIndex].ToArray();
            fromBox.Items.Clear();
            toBox.Items.Clear();
            fromBox.Items.AddRange(units);
            toBox.Items.AddRange(units);
            // Chained assignment sets toBox first; the ShowResult call that this triggers finds
            // fromBox empty and clears the label, and setting fromBox then computes the result.
            fromBox.SelectedIndex = toBox.SelectedIndex = 0;
        }

        private void ShowResult()
        {
            double value;
            // A missing unit or an unparsable value, empty text included, blanks the result
            // instead of converting.
            if (fromBox.SelectedItem == null || toBox.SelectedItem == null || !double.TryParse(valueBox.Text, out value))
            {
                resultLabel.Text = "";
                return;
            }
            resultLabel.Text = UnitConverter.ConvertString(value, (UnitConverter)fromBox.SelectedItem, (UnitConverter)toBox.SelectedItem);
        }
    }
}
