/*
 * Sets one price on many Products rows at once. Loading fills the group list from PriceGroups, and
 * each group choice refills the subgroup list from ProductSubGroup. OK validates the price, builds
 * the target column name from the two fixed combos, and runs an UPDATE over all products, over one
 * subgroup, or over every subgroup of the chosen group. Every handler shares Program.connection,
 * opening it and closing it again around its own queries, so the connection must be closed
 * whenever a handler starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Framework
{
    public class ProductPriceForm : LocalForm
    {
        private IContainer components;
        private GroupBox groupBox1;
        private ValidatorExtender validatorExtender1;
        private Button btnOK;
        private Button btnCancel;
        private Label label7;
        private Label label1;
        private Label label2;
        private OpenFileDialog openFileDialog1;
        private ComboBox cmbType;
        private CurrencyLabel currencyLabel1;
        private NumericTextBox txtPrice;
        private ComboBox cmbSubList;
        private ComboBox cmbGroupList;
        private ComboBox cmbPrice;
        private Label label4;
        private Label label3;

        public ProductPriceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pairs a display text with a database id; Value 0 marks the leading prompt or "all" entry
        /// rather than a real row.
        /// </summary>
        class ComboBoxItem
        {
            public int Value;
            public string Text;
            public override string ToString()
            {
                return Text;
            }
        }

        private void ItemAddForm_Load(object sender, EventArgs e)
        {
            cmbPrice.SelectedIndex = 0;
            cmbType.SelectedIndex = 0;

            ComboBoxItem cbitem = new ComboBoxItem();
            cbitem.Text = "انتخاب گروه فروش";
            cbitem.Value = 0;

            // The placeholder goes in first so that index 0 always means "no group", which
            // btnOK_Click reads as "all products".
            cmbGroupList.Items.Add(cbitem);

            Program.connection.Open();
            string sql = "SELECT * FROM [PriceGroups] ORDER BY id ASC";
            OleDbCommand cmd = new OleDbCommand(sql, Program.connection);
            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                cbitem = new ComboBoxItem();
                cbitem.Text = reader["title"].ToString();
                // The direct cast needs id to come back as a 32-bit integer; any other type throws
                // InvalidCastException.
                cbitem.Value = (int)reader["id"];
                cmbGroupList.Items.Add(cbitem);
            }
            reader.Close();
            // The close must come before the selection below, because changing the selected index
            // runs cmbGroupList_SelectedIndexChanged, which opens the same connection again.
            Program.connection.Close();
            cmbGroupList.SelectedIndex = 0;
            cmbGroupList_SelectedIndexChanged(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (validatorExtender1.Validate())
            {
                // HasDecimal is false on txtPrice, so the value is expected to be whole before the
                // cast to int.
                int Price = (int)txtPrice.GetValue();
                string col_Price = "PriceCash";
                // The column name joins both choices, so cmbPrice index 1 with cmbType index 1
                // writes Selected2=1 and Selected2PriceCredit.
                if (cmbType.SelectedIndex == 1) col_Price = "PriceCredit";

                string col_Selected = "Selected1";
                if (cmbPrice.SelectedIndex == 1) col_Selected = "Selected2";

                ComboBoxItem cbGroup = (ComboBoxItem)cmbGroupList.SelectedItem;
                ComboBoxItem cbSub = (ComboBoxItem)cmbSubList.SelectedItem;

                string sql = "";
                bool AlsoSubs = false;

                // A real group with the "all" subgroup updates each of its subgroups in turn, a
                // real subgroup updates only that subgroup, and the group placeholder updates
                // every product.
                if (cbGroup.Value != 0)
                {
                    if (cbSub.Value == 0)
                    {
                        AlsoSubs = true;
                    }
                    else
                    {
                        sql = "UPDATE Products SET " + col_Selected + "=1, " + col_Selected + "" + col_Price + "=? WHERE SubGroupId=" + cbSub.Value;
                    }
                }
                else
                {
                    sql = "UPDATE Products SET " + col_Selected + "=1, " + col_Selected + "" + col_Price + "=?";
                }
                Program.connection.Open();
                if (AlsoSubs == true)
                {
                    // Subgroup ids are collected first and the reader is closed before any UPDATE
                    // runs on the same connection.
                    List<int> subs = new List<int>();
                    string conQuery = "SELECT * FROM [ProductSubGroup] WHERE parent_id=" + cbGroup.Value;

                    OleDbCommand tmmCmd = new OleDbCommand(conQuery, Program.connection);
                    OleDbDataReader tmmReader = tmmCmd.ExecuteReader();

                    while (tmmReader.Read())
                    {
                        subs.Add(int.Parse(tmmReader["id"].ToString()));
                    }
                    tmmReader.Close();

                    foreach (var item in subs)
                    {
                        sql = "UPDATE Products SET " + col_Selected + "=1, " + col_Selected + "" + col_Price + "=? WHERE SubGroupId=" + item;
                        OleDbCommand channgePriceCommand = new OleDbCommand(sql, Program.connection);
                        // OleDb binds parameters by position to the single ?, so the name given
                        // here has no effect.
                        channgePriceCommand.Parameters.AddWithValue("PriceCash", Price);
                        channgePriceCommand.ExecuteNonQuery();
                    }
                }
                else
                {
                    OleDbCommand channgePriceCommand = new OleDbCommand(sql, Program.connection);
                    channgePriceCommand.Parameters.AddWithValue("PriceCash", Price);
                    channgePriceCommand.ExecuteNonQuery();
                }

                Program.connection.Close();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Replaces the default check for txtPrice only. Empty text and text that double.TryParse
        /// rejects both fail with the same message, which stops btnOK_Click before any update.
        /// </summary>
        private void validatorExtender1_ValidatePro(object sender, ValidateProEventArgs e)
        {
            if (e.Control.Name == "txtPrice")
            {
                e.PerformDefault = false;
                if (txtPrice.Text == "")
                {
                    e.ErrorString ="وارد کردن مقدار ( قیمت ) اجباری است و نمی تواند خالی باشد";
                    e.ValidateOK = false;
                    return;
                }
                double Price;
                if (!double.TryParse(txtPrice.Text, out Price))
                {
                    e.ErrorString = "وارد کردن مقدار ( قیمت ) اجباری است و نمی تواند خالی باشد";
                    e.ValidateOK = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the subgroup list with an "all" entry of Value 0, followed by the rows whose
        /// parent_id equals the selected group's id. For the group placeholder (Value 0) the query
        /// looks for parent_id=0.
        /// </summary>
        private void cmbGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem cbGroupOption = (ComboBoxItem)cmbGroupList.SelectedItem;
            cmbSubList.Items.Clear();
            ComboBoxItem cbitem = new ComboBoxItem();

            cbitem.Text = "همه";
            cbitem.Value = 0;

            cmbSubList.Items.Add(cbitem);
            Program.connection.Open();
            string sql = "SELECT * FROM [ProductSubGroup] WHERE parent_id=" + cbGroupOption.Value;
            OleDbCommand cmd = new OleDbCommand(sql, Program.connection);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                cbitem = new ComboBoxItem();
                cbitem.Text = reader["title"].ToString();
                cbitem.Value = (int)reader["id"];
                cmbSubList.Items.Add(cbitem);
            }
            Program.connection.Close();
            cmbSubList.SelectedIndex = 0;
        }

        /// <summary>
        /// Disposing components also releases validatorExtender1, which was created inside that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires the Load, OK, Cancel, group-change and ValidatePro
        /// handlers, and marks txtPrice as required for the validator.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProductPriceForm));
            openFileDialog1 = new OpenFileDialog();
            btnOK = new Button();
            btnCancel = new Button();
            groupBox1 = new GroupBox();
            txtPrice = new NumericTextBox();
            currencyLabel1 = new CurrencyLabel();
            cmbSubList = new ComboBox();
            cmbGroupList = new ComboBox();
            cmbPrice = new ComboBox();
            label4 = new Label();
            cmbType = new ComboBox();
            label2 = new Label();
            label3 = new Label();
            label1 = new Label();
            label7 = new Label();
            validatorExtender1 = new ValidatorExtender(components);
            groupBox1.SuspendLayout();
            SuspendLayout();

            openFileDialog1.FileName = "";

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(181, 201);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 8;
            btnOK.Text = "";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(262, 201);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(txtPrice);
            groupBox1.Controls.Add(currencyLabel1);
            groupBox1.Controls.Add(cmbSubList);
            groupBox1.Controls.Add(cmbGroupList);
            groupBox1.Controls.Add(cmbPrice);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(cmbType);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(label7);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(325, 183);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "";

            txtPrice.AcceptNegative = false;
            txtPrice.Format = "";
            txtPrice.HasDecimal = false;
            txtPrice.Location = new Point(77, 142);
            txtPrice.Name = "txtPrice";
            validatorExtender1.SetRequired(txtPrice, true);
            txtPrice.RightToLeft = RightToLeft.No;
            txtPrice.Size = new Size(165, 21);
            txtPrice.TabIndex = 4;

            currencyLabel1.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            currencyLabel1.Location = new Point(16, 145);
            currencyLabel1.Name = "currencyLabel1";
            currencyLabel1.Size = new Size(55, 13);
            currencyLabel1.TabIndex = 61;
            currencyLabel1.Text = "";

            cmbSubList.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSubList.FormattingEnabled = true;
            cmbSubList.Location = new Point(77, 61);
            cmbSubList.Name = "cmbSubList";
            cmbSubList.Size = new Size(165, 21);
            cmbSubList.TabIndex = 1;

            cmbGroupList.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGroupList.FormattingEnabled = true;
            cmbGroupList.Location = new Point(77, 34);
            cmbGroupList.Name = "cmbGroupList";
            cmbGroupList.Size = new Size(165, 21);
            cmbGroupList.TabIndex = 0;
            cmbGroupList.SelectedIndexChanged += new EventHandler(cmbGroupList_SelectedIndexChanged);

            cmbPrice.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrice.FormattingEnabled = true;
            cmbPrice.Items.AddRange(new object[] { "", "" });
            cmbPrice.Location = new Point(77, 88);
            cmbPrice.Name = "cmbPrice";
            cmbPrice.Size = new Size(165, 21);
            cmbPrice.TabIndex = 2;

            label4.AutoSize = true;
            label4.Location = new Point(248, 91);
            label4.Name = "label4";
            label4.Size = new Size(55, 13);
            label4.TabIndex = 10;
            label4.Text = "";

            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.FormattingEnabled = true;
            cmbType.Items.AddRange(new object[] { "", "" });
            cmbType.Location = new Point(77, 115);
            cmbType.Name = "cmbType";
            cmbType.Size = new Size(165, 21);
            cmbType.TabIndex = 3;

            label2.AutoSize = true;
            label2.Location = new Point(248, 118);
            label2.Name = "label2";
            label2.Size = new Size(51, 13);
            label2.TabIndex = 10;
            label2.Text = "";

            label3.AutoSize = true;
            label3.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
            label3.Location = new Point(248, 64);
            label3.Name = "label3";
            label3.Size = new Size(46, 13);
            label3.TabIndex = 11;
            label3.Text = "";

            label1.AutoSize = true;
            label1.Location = new Point(248, 145);
            label1.Name = "label1";
            label1.Size = new Size(37, 13);
            label1.TabIndex = 10;
            label1.Text = "";

            label7.AutoSize = true;
            label7.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
            label7.Location = new Point(248, 37);
            label7.Name = "label7";
            label7.Size = new Size(49, 13);
            label7.TabIndex = 11;
            label7.Text = "";

            validatorExtender1.ValidatePro += new EventHandler<ValidateProEventArgs>(validatorExtender1_ValidatePro);

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(349, 236);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProductPriceForm";
            Text = "";
            Load += new EventHandler(ItemAddForm_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
