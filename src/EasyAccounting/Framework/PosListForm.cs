/*
 * Keeps a ListView and a set of edit boxes in step with the Pos records. LoadList rebuilds every
 * row from Pos.GetList and keeps each Pos in its row's Tag, and a selection copies that Pos into
 * the boxes. Each button reads the boxes through ReadFields, writes through Pos's static methods
 * and reloads the list. The boxes are not cleared after a write, so their values carry over to the
 * next add or edit. The device, connection and method combos each map between index and stored
 * value in their own way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Framework
{
    /// <summary>
    /// The card terminals of table [Pos]: lists them and adds, edits and deletes them through Pos's
    /// own methods. The selected row's settings stand in the boxes below the list.
    /// </summary>
    public class PosListForm : LocalForm
    {
        /// <summary>Pos.ConType is the position here plus one: 1 LAN, 2 USB/COM, 3 wireless, 4 Bluetooth.</summary>
        private static readonly string[] ConTypeList = { "شبکه", "USB / COM", "بی سیم", "بلوتوث" };

        /// <summary>
        /// With MultiSelect off, SelectedItems[0] is the one row that edit and delete act on.
        /// HideSelection false keeps that row highlighted while the user types in the boxes.
        /// </summary>
        private readonly ListView posList = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Dock = DockStyle.Fill };
        private readonly TextBox nameBox = new TextBox();
        private readonly ComboBox deviceBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox conTypeBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox methodBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox ipBox = new TextBox();
        private readonly TextBox comBox = new TextBox();
        private readonly TextBox terminalBox = new TextBox();
        private readonly CheckBox defaultBox = new CheckBox { Text = "پیش فرض" };
        /// <summary>
        /// Starts checked, so a new terminal is active unless the user clears the box.
        /// </summary>
        private readonly CheckBox statusBox = new CheckBox { Text = "فعال", Checked = true };
        private readonly Button addButton = new Button { Text = "افزودن" };
        private readonly Button editButton = new Button { Text = "ویرایش" };
        private readonly Button deleteButton = new Button { Text = "حذف" };

        public PosListForm()
        {
            Text = "دستگاه های کارتخوان";
            ClientSize = new Size(700, 420);

            // These eight captions follow the order of the values built in LoadList, so a new
            // column needs a matching value there.
            foreach (string column in new[] { "نام", "مرکز پرداخت", "روش اتصال", "آدرس IP", "درگاه COM", "شماره پایانه", "پیش فرض", "فعال" })
            {
                posList.Columns.Add(column, 85);
            }
            posList.SelectedIndexChanged += PosList_SelectedIndexChanged;

            // The device combo holds PosDevice objects. Rows and ReadFields map them by ID, not by
            // position.
            deviceBox.Items.AddRange(Pos.PosDeviceList);
            // Each of the three lists must be non-empty, since setting SelectedIndex to 0 on an
            // empty combo throws ArgumentOutOfRangeException.
            deviceBox.SelectedIndex = 0;
            conTypeBox.Items.AddRange(ConTypeList);
            conTypeBox.SelectedIndex = 0;
            methodBox.Items.AddRange(Pos.MethodList);
            methodBox.SelectedIndex = 0;

            // AddField puts a label and then its box into consecutive cells, so four columns hold
            // two pairs per row. Seven pairs plus the two checkboxes fill sixteen cells, which
            // makes four rows.
            TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 150, ColumnCount = 4 };
            AddField(fields, "نام", nameBox);
            AddField(fields, "مرکز پرداخت", deviceBox);
            AddField(fields, "روش اتصال", conTypeBox);
            AddField(fields, "روش", methodBox);
            AddField(fields, "آدرس IP", ipBox);
            AddField(fields, "درگاه COM", comBox);
            AddField(fields, "شماره پایانه", terminalBox);
            fields.Controls.Add(defaultBox);
            fields.Controls.Add(statusBox);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { addButton, editButton, deleteButton });
            addButton.Click += AddButton_Click;
            editButton.Click += EditButton_Click;
            deleteButton.Click += DeleteButton_Click;

            // Docking is laid out from the back of the z-order. buttons, added last, takes the
            // very bottom, fields sits above it, and posList, added first, fills what is left.
            Controls.Add(posList);
            Controls.Add(fields);
            Controls.Add(buttons);

            LoadList();
        }

        private static void AddField(TableLayoutPanel panel, string caption, Control box)
        {
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Top | AnchorStyles.Right, Margin = new Padding(3, 6, 3, 0) });
            box.Width = 150;
            panel.Controls.Add(box);
        }

        private void LoadList()
        {
            posList.Items.Clear();
            foreach (Pos pos in Pos.GetList(null, false))
            {
                // An unknown DeviceID makes Array.Find return null, so the device cell gets null
                // text. A ConType outside 1 to 4 shows an empty cell, and for example ConType 2
                // shows "USB / COM".
                ListViewItem item = new ListViewItem(new[]
                {
                    pos.Name,
                    Array.Find(Pos.PosDeviceList, d => d.ID == pos.DeviceID)?.Name,
                    pos.ConType >= 1 && pos.ConType <= ConTypeList.Length ? ConTypeList[pos.ConType - 1] : "",
                    pos.IP,
                    pos.Com,
                    pos.Terminal,
                    pos.Default == 1 ? "بله" : "خیر",
                    pos.Status ? "بله" : "خیر"
                });
                // The whole Pos is kept on the row, so selection, edit and delete read it back
                // without another query.
                item.Tag = pos;
                posList.Items.Add(item);
            }
        }

        private void PosList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when a selection is dropped, for example when LoadList clears
            // the items. In that case nothing is selected, and the boxes keep their values.
            if (posList.SelectedItems.Count == 0)
                return;
            Pos pos = (Pos)posList.SelectedItems[0].Tag;
            nameBox.Text = pos.Name;
            // FindIndex gives -1 when no device has this ID, and index -1 leaves the combo with no
            // selection.
            deviceBox.SelectedIndex = Array.FindIndex(Pos.PosDeviceList, d => d.ID == pos.DeviceID);
            // Reverses the +1 applied in ReadFields: ConType 3 selects index 2, wireless.
            conTypeBox.SelectedIndex = pos.ConType - 1;
            // MethodID is stored as the combo index itself, with no offset.
            methodBox.SelectedIndex = pos.MethodID;
            ipBox.Text = pos.IP;
            comBox.Text = pos.Com;
            terminalBox.Text = pos.Terminal;
            defaultBox.Checked = pos.Default == 1;
            statusBox.Checked = pos.Status;
        }

        /// <summary>The boxes' settings as a terminal with the given ID, or null after telling why not.</summary>
        private Pos ReadFields(int id)
        {
            // A name made only of spaces counts as empty, but the text is stored as typed, not
            // trimmed.
            if (nameBox.Text.Trim() == "")
            {
                MessageBoxFa.Show("نام دستگاه را وارد کنید", Text);
                return null;
            }
            // CheckDuplicate gets the record's own ID along with the name, and that ID is -1 for a
            // terminal not yet stored.
            if (Pos.CheckDuplicate(id, nameBox.Text))
            {
                MessageBoxFa.Show("دستگاهی با این نام ثبت شده است", Text);
                return null;
            }
            return new Pos(id, nameBox.Text)
            {
                DeviceID = ((PosDevice)deviceBox.SelectedItem).ID,
                ConType = conTypeBox.SelectedIndex + 1,
                MethodID = methodBox.SelectedIndex,
                IP = ipBox.Text,
                Com = comBox.Text,
                Terminal = terminalBox.Text,
                Default = defaultBox.Checked ? 1 : 0,
                Status = statusBox.Checked
            };
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // -1 marks a terminal not yet stored. The ID returned by Insert replaces it before
            // SetDefault uses it.
            Pos pos = ReadFields(-1);
            if (pos == null)
                return;
            pos.ID = Pos.Insert(pos);
            if (pos.Default == 1)
                Pos.SetDefault(pos.ID);
            LoadList();
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            if (posList.SelectedItems.Count == 0)
                return;
            Pos pos = ReadFields(((Pos)posList.SelectedItems[0].Tag).ID);
            if (pos == null)
                return;
            // Update leaves Default and Status as they are: they are set by their own methods.
            Pos.Update(pos);
            // SetStatus runs on every edit, so clearing the box makes the terminal inactive.
            // SetDefault is called only when the box is checked, and an unchecked box makes no
            // default call.
            Pos.SetStatus(pos.ID, pos.Status);
            if (pos.Default == 1)
                Pos.SetDefault(pos.ID);
            LoadList();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (posList.SelectedItems.Count == 0)
                return;
            // The ID comes from the Pos kept in the row's Tag, and the reload then drops the
            // deleted row from the list.
            Pos.Delete(((Pos)posList.SelectedItems[0].Tag).ID);
            LoadList();
        }
    }
}
