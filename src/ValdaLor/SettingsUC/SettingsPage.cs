using System;
using System.Data.OleDb;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Code;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The plain shape of a settings page: its settings in captioned boxes, one under the other, and
    /// a save button under them that writes them where the program keeps them.
    /// </summary>
    public class SettingsPage : UserControl
    {
        protected readonly FlowLayoutPanel Panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        public readonly Button SaveButton = new Button { Text = "ذخیره", AutoSize = true };

        public SettingsPage()
        {
            Controls.Add(Panel);
        }

        protected T Add<T>(string caption, T control) where T : Control
        {
            Panel.Controls.Add(new Label { Text = caption, AutoSize = true });
            control.Width = 400;
            Panel.Controls.Add(control);
            return control;
        }

        protected TextBox AddBox(string caption, object value)
        {
            return Add(caption, new TextBox { Text = value.ToString() });
        }

        /// <summary>A whole number, in the range of the int that DisplayInfo.Read parses it into.</summary>
        protected NumericUpDown AddNumber(string caption, int value)
        {
            return Add(caption, new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue, Value = value });
        }

        protected CheckBox AddCheck(string caption, bool value)
        {
            CheckBox box = new CheckBox { Text = caption, Checked = value, AutoSize = true };
            Panel.Controls.Add(box);
            return box;
        }

        protected void AddSave(Action save)
        {
            SaveButton.Click += (s, e) => save();
            Panel.Controls.Add(SaveButton);
        }

        /// <summary>Writes one row of Settings, at the ID that DisplayInfo.Read takes it by.</summary>
        protected static void SaveRow(int id, string value)
        {
            Utils.OpenConnection();
            OleDbCommand command = new OleDbCommand("UPDATE Settings SET Val=? WHERE ID=?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@Val", value);
            command.Parameters.AddWithValue("@ID", id);
            command.ExecuteNonQuery();
            DataHelper.MainConnection.Close();
        }

        /// <summary>
        /// The settings as stored now, for a page that writes back its own part of a row that other
        /// pages write too (the show values, the company row).
        /// </summary>
        protected static DisplayInfo ReadStored()
        {
            DisplayInfo info = new DisplayInfo();
            info.Read();
            return info;
        }
    }
}
