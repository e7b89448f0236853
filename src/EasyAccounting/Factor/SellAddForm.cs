/*
 * Saves stock-tracked items of a sell factor to the database and keeps the row-amount fields in
 * step as the user types. GuardarVarios and GuardarMM act only for the AccountingPlus and AS
 * software with DisplayData.AutoStore equal to 2. Each writes a header row and then one line for
 * each item whose product has StockKind above 0. GuardarVarios always creates a new header, while
 * GuardarMM reuses the header number it finds for FactorTag and creates one only when that lookup
 * yields 0. The TextChanged handlers derive row sum, VTax, charges and subtotal from one another,
 * and in the Taxpayer software a zero rate hands work on to the next handler in the chain. The
 * other handlers confirm closing, send an amount through a copy of the first Pos, and add entries
 * to the finance list.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using AppShell;
using DataAccess;
using ValdaLor.Classes;
using ValdaLor.Code;
using static ValdaLor.Code.Utils;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Constants = ValdaLor.Classes.Constants;

namespace EasyAccounting.Factor
{
    public partial class SellAddForm : LocalForm
    {
        /// <summary>
        /// Writes a fresh header plus item lines for the stock-tracked rows of VList. Every row's
        /// Tag must parse as an int and name a product in Products, or int.Parse or Products.Find
        /// will fail.
        /// </summary>
        private void GuardarVarios()
        {
            if (AppSetup.CurrentSoftware == Constants.Softwares.AccountingPlus || AppSetup.CurrentSoftware == Constants.Softwares.AS)
            {
                if (DisplayData.AutoStore == 2)
                {
                    // Stays true only if no row's product has StockKind above 0; it is then used
                    // to skip every database step.
                    bool allItemsNonFree = true;
                    string query;
                    int priceTag;
                    string currencyTag;
                    int newNumberTag;
                    string headerNumber;
                    int pnTag;

                    for (int i = 0; i < VList.Items.Count; i++)
                    {
                        ItemIdFilter filter = new ItemIdFilter();
                        filter.ItemId = int.Parse(VList.Items[i].Tag.ToString());

                        if (Products.Find(filter.Matches).StockKind > 0)
                        {
                            allItemsNonFree = false;
                            break;
                        }
                    }

                    // Returns before any command runs, so a list with no stock-tracked item leaves
                    // the database untouched.
                    if (allItemsNonFree)
                        return;

                    // The looked-up text gets FactorTag appended as plain digits and is run before
                    // the new header is inserted. The header written below therefore follows
                    // whatever this command did for the same FactorTag.
                    query = Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -339796571) + FactorTag.ToString();
                    DataHelper.ExecuteCommand(query);

                    query = Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240239875);
                    // The casts to int and string throw if the scalar query returns no row or a
                    // value of another type, since neither call is wrapped in try.
                    priceTag = (int)DataHelper.ExecuteScalarQuery(query);

                    query = Strings.StringLookup.Lookup(-464532813 << 5 ^ -1980309440);
                    currencyTag = (string)DataHelper.ExecuteScalarQuery(query);

                    query = Strings.StringLookup.Lookup(~-280075468 ^ 279026193);
                    // Defaults to 1. If the scalar call fails or its result is not an int, the
                    // catch keeps this value. Example: a scalar of 41 gives 42, and a failed
                    // lookup gives 1.
                    newNumberTag = 1;

                    try
                    {
                        newNumberTag = (int)DataHelper.ExecuteScalarQuery(query) + 1;
                    }
                    catch
                    {
                    }

                    // Builds the next header number from four looked-up arguments and the Exit
                    // pattern, before the insert that stores it.
                    headerNumber = DataHelper.GenerateNextDocumentNumber(
                        Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2040328910),
                        Strings.StringLookup.Lookup(-1527830779 ^ -1526783945),
                        Strings.StringLookup.Lookup(~-1751100720 ^ 1750051437),
                        Strings.StringLookup.Lookup(-1744126110 ^ -1743079372),
                        Constants.FactorPatterns.Exit);

                    query = Strings.StringLookup.Lookup(1230958206 << 1 ^ -1834099822);
                    // OLE DB binds parameters by position, not by name, so the AddWithValue calls
                    // below must stay in the order the looked-up command text expects.
                    OleDbCommand command = new OleDbCommand(query, DataHelper.MainConnection);
                    command.Parameters.AddWithValue(Strings.StringLookup.Lookup(~290223424 ^ -291274131), newNumberTag);
                    command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1107021927), headerNumber);
                    // Reads the customer at VCustomer.SelectedIndex, so a customer must be
                    // selected; an index of -1 fails here.
                    command.Parameters.AddWithValue(Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31849984), Customers[VCustomer.SelectedIndex].Tag);
                    command.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362385119), Customers[VCustomer.SelectedIndex].AccountTag);
                    command.Parameters.AddWithValue(Strings.StringLookup.Lookup(1629920559 ^ 1630967249), DateControl.Value);
                    command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -726774678), FactorTag);
                    command.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488610339), User.CurrentUser.ID);
                    command.ExecuteNonQuery();

                    // Insert items
                    query = Strings.StringLookup.Lookup(~-1751100720 ^ 1750049851);
                    // Line numbering continues from the scalar result, or from 0 if that lookup
                    // fails.
                    pnTag = 0;

                    try
                    {
                        pnTag = (int)DataHelper.ExecuteScalarQuery(query);
                    }
                    catch
                    {
                    }

                    for (int i = 0; i < VList.Items.Count; i++)
                    {
                        ItemSelectionFilter filter = new ItemSelectionFilter();
                        filter.ItemId = int.Parse(VList.Items[i].Tag.ToString());

                        // Only stock-tracked items (StockKind > 0, as in the check above) get a line.
                        if (Products.Find(filter.Matches).StockKind > 0)
                        {
                            pnTag++;
                            query = Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1572638867);
                            OleDbCommand itemCommand = new OleDbCommand(query, DataHelper.MainConnection);
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1487486241), pnTag);
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(654629713 >> 3 ^ 82875320), newNumberTag);
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1930339570 ^ -1930383144), VList.Items[i].Tag);
                            // SubItems[1], [3] and [8] are read by position in the VList row.
                            // Column 3 must parse as a double for the current culture, or
                            // double.Parse throws and the remaining lines are not written.
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(1663411617 ^ 1663442881), VList.Items[i].SubItems[1].Text);
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(1230958206 << 1 ^ -1833796972), double.Parse(VList.Items[i].SubItems[3].Text)); // Number
                            // Every line gets the same priceTag and currencyTag, both read once
                            // before the loop.
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(-995025195 >> 2 ^ -248542333), priceTag); // Price
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(1663411617 ^ 1663704641), currencyTag); // Currency
                            // The rate is column 8, as GuardarMM reads it.
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(322992122 << 5 ^ 1744918928), VList.Items[i].SubItems[8].Text); // CRate
                            itemCommand.ExecuteNonQuery();
                            // Pauses 10 ms after each insert, so n stock lines add about n × 10 ms
                            // to the save.
                            System.Threading.Thread.Sleep(10);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates or creates the header linked to FactorTag, then rewrites its item lines. Unlike
        /// GuardarVarios, it still touches the database when no item is stock-tracked.
        /// </summary>
        private void GuardarMM()
        {
            if (AppSetup.CurrentSoftware == Constants.Softwares.AccountingPlus || AppSetup.CurrentSoftware == Constants.Softwares.AS)
            {
                if (DisplayData.AutoStore == 2)
                {
                    bool allItemsNonFree = true;
                    int numberTag;
                    string query;
                    int priceTag;
                    string currencyTag;
                    int tot;

                    for (int i = 0; i < VList.Items.Count; i++)
                    {
                        ItemPresenceFilter filter = new ItemPresenceFilter();
                        filter.ItemId = int.Parse(VList.Items[i].Tag.ToString());

                        if (Products.Find(filter.Matches).StockKind > 0)
                        {
                            allItemsNonFree = false;
                            break;
                        }
                    }

                    // numberTag stays 0 when the lookup keyed on FactorTag fails or its result is
                    // not an int. That 0 later selects the insert branch.
                    numberTag = 0;
                    query = Strings.StringLookup.Lookup(-233643148 ^ -234714580) + FactorTag.ToString();

                    try
                    {
                        numberTag = (int)DataHelper.ExecuteScalarQuery(query);
                    }
                    catch
                    {
                    }

                    // Runs before the stock check for every call that gets this far, with
                    // numberTag appended. When the lookup failed, the appended text is "0".
                    DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1414007378) + numberTag.ToString());

                    // With no stock-tracked item, one more command keyed on numberTag runs and
                    // nothing is inserted.
                    if (allItemsNonFree)
                    {
                        DataHelper.ExecuteCommand(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -310854322) + numberTag.ToString());
                        return;
                    }

                    query = Strings.StringLookup.Lookup(1993872155 << 4 ^ 1838056646);
                    priceTag = (int)DataHelper.ExecuteScalarQuery(query);

                    query = Strings.StringLookup.Lookup(-712976130 ^ -712020258);
                    currencyTag = (string)DataHelper.ExecuteScalarQuery(query);

                    // 0 means no existing header was found, so a new one is created as in
                    // GuardarVarios. Otherwise the found header is updated in place.
                    if (numberTag == 0)
                    {
                        query = Strings.StringLookup.Lookup(~-1750034660 ^ 1751084601);
                        int newNumberTag = 1;

                        try
                        {
                            newNumberTag = (int)DataHelper.ExecuteScalarQuery(query) + 1;
                        }
                        catch
                        {
                        }

                        string headerNumber = DataHelper.GenerateNextDocumentNumber(
                            Strings.StringLookup.Lookup(689264228 ^ 688214394),
                            Strings.StringLookup.Lookup(-464532813 << 5 ^ -1981197998),
                            Strings.StringLookup.Lookup(-1594088424 ^ -1595137190),
                            Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1650960095),
                            Constants.FactorPatterns.Exit);

                        query = Strings.StringLookup.Lookup(756291079 >> 1 ^ 379194477);
                        OleDbCommand insertCommand = new OleDbCommand(query, DataHelper.MainConnection);
                        insertCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1609680295), newNumberTag);
                        insertCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -155949462), headerNumber);
                        insertCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507406130), Customers[VCustomer.SelectedIndex].Tag);
                        insertCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(435620426 ^ 435444614), Customers[VCustomer.SelectedIndex].AccountTag);
                        insertCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(1046447736 ^ 1045401222), DateControl.Value);
                        insertCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(~290223424 ^ -289674267), FactorTag);
                        insertCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1772053787 ^ -1771845415), User.CurrentUser.ID);
                        insertCommand.ExecuteNonQuery();
                        // From here on, numberTag holds the new header's number, so the lines
                        // below attach to it.
                        numberTag = newNumberTag;
                    }
                    else
                    {
                        // The update binds customer, account, date, PNum.Text and user ID, with
                        // numberTag last. With positional binding, numberTag must match the
                        // command's final placeholder.
                        query = Strings.StringLookup.Lookup(-187324359 << 1 ^ -373605848);
                        OleDbCommand updateCommand = new OleDbCommand(query, DataHelper.MainConnection);
                        updateCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(-298533081 ^ -298402507), Customers[VCustomer.SelectedIndex].Tag);
                        updateCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435625564), Customers[VCustomer.SelectedIndex].AccountTag);
                        updateCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(-1718308644 ^ -1719355358), DateControl.Value);
                        updateCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -223154787), PNum.Text);
                        updateCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(435620426 ^ 435443830), User.CurrentUser.ID);
                        updateCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1838233954), numberTag);
                        updateCommand.ExecuteNonQuery();
                    }

                    query = Strings.StringLookup.Lookup(-187324359 << 1 ^ -373597850);
                    tot = 0;

                    try
                    {
                        tot = (int)DataHelper.ExecuteScalarQuery(query);
                    }
                    catch
                    {
                    }

                    // Same per-item rules as GuardarVarios.
                    for (int i = 0; i < VList.Items.Count; i++)
                    {
                        ItemTagFilter filter = new ItemTagFilter();
                        filter.ItemId = int.Parse(VList.Items[i].Tag.ToString());

                        if (Products.Find(filter.Matches).StockKind > 0)
                        {
                            tot++;
                            query = Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -726260672);
                            OleDbCommand itemCommand = new OleDbCommand(query, DataHelper.MainConnection);
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 941306039), tot);
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(2128312169 ^ 2127265723), numberTag);
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(1079238550 ^ 1079129152), VList.Items[i].Tag);
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105748707), VList.Items[i].SubItems[1].Text);
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(395924449 ^ 395769225), double.Parse(VList.Items[i].SubItems[3].Text)); // Number
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(52198636 ^ 52408538), priceTag); // Price
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1867213534), currencyTag); // Currency
                            itemCommand.Parameters.AddWithValue(Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049622063), VList.Items[i].SubItems[8].Text); // CRate
                            itemCommand.ExecuteNonQuery();
                            System.Threading.Thread.Sleep(10);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation when FactorTag is still 0 and VList has rows. Answering No sets
        /// e.Cancel, so the form stays open.
        /// </summary>
        private void SellAddForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (FactorTag == 0 && VList.Items.Count > 0)
            {
                if (MessageBoxFa.Show(Strings.StringLookup.Lookup(2128312169 ^ 2127874465), Strings.StringLookup.Lookup(-1035863727 ^ -1035862107), MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) == MBFDialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Sets VRowSum to VQ × VFee when both parse. Example: 3 × 1500 gives 4500. The shared
        /// value variable only records whether each TryParse succeeded.
        /// </summary>
        private void CalcPrice_TextChanged(object sender, EventArgs e)
        {
            double value = 0;

            if (double.TryParse(VQ.Text, out value) && double.TryParse(VFee.Text, out value))
            {
                try
                {
                    VRowSum.Text = (double.Parse(VQ.Text) * double.Parse(VFee.Text)).ToString();
                }
                catch
                {
                }
            }

            // In the Taxpayer software only the row sum is updated; VTax and VCharges are left to
            // the rate handlers.
            if (AppSetup.CurrentSoftware == Constants.Softwares.Taxpayer)
                return;

            if (double.TryParse(VQ.Text, out value))
            {
                try
                {
                    // VTax becomes quantity × UnitDiscount of the product at VItems.SelectedIndex.
                    // Example: 3 × 200 gives 600. A bad index or text is swallowed by the catch
                    // and leaves VTax unchanged.
                    VTaxRate.Text = Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382524577);
                    VTax.Text = (double.Parse(VQ.Text) * Products[VItems.SelectedIndex].UnitDiscount).ToString();
                }
                catch
                {
                }
            }

            // Despite its name, taxRate holds VBias. Charges are (row sum − VTax) × VBias / 100.
            // Example: (4500 − 600) × 9 / 100 gives 351. VFee is not pre-checked, so a bad fee
            // falls into the catch.
            if (double.TryParse(VQ.Text, out value) && double.TryParse(VBias.Text, out value) && double.TryParse(VTax.Text, out value))
            {
                try
                {
                    double taxRate = double.Parse(VBias.Text);
                    double rowSumMinusTax = double.Parse(VQ.Text) * double.Parse(VFee.Text) - double.Parse(VTax.Text);
                    VCharges.Text = ((rowSumMinusTax * taxRate) / 100).ToString();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Recomputes the row total, then the discount and charges as a change of quantity does. A
        /// text that fails to parse leaves the last total shown.
        /// </summary>
        private void VFee_TextChanged(object sender, EventArgs e)
        {
            double value = 0;

            try
            {
                if (double.TryParse(VQ.Text, out value) && double.TryParse(VFee.Text, out value))
                {
                    VRowSum.Text = (double.Parse(VQ.Text) * double.Parse(VFee.Text)).ToString();
                }
            }
            catch
            {
            }
            // CalcPrice_TextChanged recomputes the same product and then derives VTax and
            // VCharges, so the row total is set twice for each change.
            CalcPrice_TextChanged(sender, e);
        }

        /// <summary>
        /// In the Taxpayer software VTax is row sum × VTaxRate / 100; example: 4500 × 10 / 100
        /// gives 450. A zero rate passes control to VTaxRate_TextChanged instead, leaving VTax as
        /// it was. Elsewhere the handler only recomputes the subtotal.
        /// </summary>
        private void BTax_TextChanged(object sender, EventArgs e)
        {
            if (AppSetup.CurrentSoftware == Constants.Softwares.Taxpayer)
            {
                if (VTaxRate.GetValue() == 0)
                {
                    VTaxRate_TextChanged(VTax, EventArgs.Empty);
                    return;
                }

                VTax.Text = (VRowSum.GetValue() * VTaxRate.GetValue() / 100).ToString();
            }
            else
            {
                double value = 0;

                if (double.TryParse(VRowSum.Text, out value) && double.TryParse(VTax.Text, out value) && double.TryParse(VCharges.Text, out value))
                {
                    try
                    {
                        // Subtotal is row sum − VTax + VCharges. Example: 4500 − 600 + 351 gives
                        // 4251. It is computed only when all three texts parse.
                        VRowSubSum.Text = (double.Parse(VRowSum.Text) - double.Parse(VTax.Text) + double.Parse(VCharges.Text)).ToString();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// In the Taxpayer software charges are (row sum − VTax) × VBias / 100, floored. Example:
        /// (4500 − 450) × 9 / 100 = 364.5 shows as 364. A zero VBias goes on to VBias_TextChanged,
        /// which only updates the subtotal.
        /// </summary>
        private void VTaxRate_TextChanged(object sender, EventArgs e)
        {
            if (AppSetup.CurrentSoftware == Constants.Softwares.Taxpayer)
            {
                if (VBias.GetValue() == 0)
                {
                    VBias_TextChanged(VTax, EventArgs.Empty);
                    return;
                }

                double charges = (VRowSum.GetValue() - VTax.GetValue()) * VBias.GetValue() / 100;
                // Math.Floor rounds toward negative infinity, so a negative result such as −3.5
                // becomes −4, not −3.
                VCharges.Text = Math.Floor(charges).ToString();
            }
            else
            {
                double value = 0;

                if (double.TryParse(VRowSum.Text, out value) && double.TryParse(VTax.Text, out value) && double.TryParse(VCharges.Text, out value))
                {
                    try
                    {
                        VRowSubSum.Text = (double.Parse(VRowSum.Text) - double.Parse(VTax.Text) + double.Parse(VCharges.Text)).ToString();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Last step of the Taxpayer chain (BTax, then VTaxRate, then VBias). It recomputes only
        /// the subtotal and leaves it unchanged if any of the three texts fails to parse.
        /// </summary>
        private void VBias_TextChanged(object sender, EventArgs e)
        {
            double value = 0;

            if (double.TryParse(VRowSum.Text, out value) && double.TryParse(VTax.Text, out value) && double.TryParse(VCharges.Text, out value))
            {
                try
                {
                    VRowSubSum.Text = (double.Parse(VRowSum.Text) - double.Parse(VTax.Text) + double.Parse(VCharges.Text)).ToString();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets VTax to VQ × VFee × VTaxRate / 100, with the rate capped at 100. Example: 3 × 1500
        /// at a rate of 150 is capped to 100 and gives 4500. A negative rate is not raised.
        /// </summary>
        private void VTaxRate_TextChanged_1(object sender, EventArgs e)
        {
            double value = 0;
            double totalQPrice = 0;

            try
            {
                value = double.Parse(VTaxRate.Text);

                if (value > 100)
                    value = 100;

                // If the rate parses but VQ or VFee does not, totalQPrice stays 0. An unparsable
                // rate leaves value at 0. Either way VTax is written as 0, not left unchanged.
                totalQPrice = double.Parse(VQ.Text) * double.Parse(VFee.Text);
            }
            catch
            {
            }

            VTax.Text = (totalQPrice * value / 100).ToString();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The balloon is placed at the centre of POSBox and shown for 5000 ms.
            Point loc = new Point(POSBox.Width / 2, POSBox.Height / 2);
            BalloonTip.Show(Strings.StringLookup.Lookup(-1685063782 ^ -1685653164), this.POSBox, loc, 5000);
            // POSBox stays disabled until Pos_ResultReceived re-enables it. Each click subscribes
            // the handler on its own copy of Poses[0], so Poses must hold at least one entry.
            POSBox.Enabled = false;
            Pos pos = Pos.CreateCopy(Poses[0]);
            pos.ResultReceived += new Pos.ResultReceivedHandler(Pos_ResultReceived);
            pos.PosSend(PosAmount.GetValue());
        }

        private void Pos_ResultReceived(string result)
        {
            // PosHelper handles the result text first, and only then is POSBox enabled again.
            PosHelper.PosResultReceived(this, BalloonTip, result, POSBox);
            PosHelper.EnableControl(POSBox, true);
        }

        private void autosizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ControlTools.ListAutoSizeColumns(VFinanceList);
        }

        /// <summary>
        /// Edit is enabled only while at least one finance row is selected.
        /// </summary>
        private void VFinanceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (VFinanceList.SelectedItems.Count > 0)
            {
                editToolStripMenuItem.Enabled = true;
            }
            else
            {
                editToolStripMenuItem.Enabled = false;
            }
        }

        private void bankingAddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the receive dialog for DocTypes.SellFactor. Only an OK result adds an entry.
            Financial.RAddForm frm = new Financial.RAddForm(DocTypes.SellFactor);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                Finance finance = frm.Receive;
                // Pre-increment gives each new entry the next counter value. Example:
                // FinancialCounter 4 becomes 5, and 5 is the tag.
                finance.FinanceTag = ++FinancialCounter;
                banking.Add(frm.Receive);
                RefreshFinanceList();

                // Columns are resized after each add unless DisplayData.AutoSizeList is 2.
                if (DisplayData.AutoSizeList != 2)
                    ControlTools.ListAutoSizeColumns(VFinanceList);
            }
        }
    }
}
