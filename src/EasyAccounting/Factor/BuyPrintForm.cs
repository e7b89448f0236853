using System;
using System.Data.OleDb;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace EasyAccounting.Factor
{
    /// <summary>
    /// Shows one Buys row, with its party, as an HTML page in a browser control, to print from
    /// its print dialog.
    /// </summary>
    public class BuyPrintForm : LocalForm
    {
        private int id;
        private WebBrowser browser;
        private ToolStrip toolStrip1;

        public BuyPrintForm(int id)
        {
            this.id = id;
            browser = new WebBrowser { Dock = DockStyle.Fill };
            toolStrip1 = new ToolStrip();
            toolStrip1.Items.Add("چاپ", null, (s, e) => browser.ShowPrintDialog());
            Controls.Add(browser);
            Controls.Add(toolStrip1);
            ClientSize = new System.Drawing.Size(700, 500);
            Text = "چاپ خرید و فروش";
            Load += new EventHandler(BuyPrintForm_Load);
        }

        private void BuyPrintForm_Load(object sender, EventArgs e)
        {
            Program.connection.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT Buys.shomare, Polls.name, Buys.sanadDate, Buys.costSum, Buys.discountSum, Buys.finalCost FROM Buys INNER JOIN Polls ON Buys.idPollSeller = Polls.id WHERE Buys.id=?", Program.connection);
            cmd.Parameters.AddWithValue("@id", id);
            OleDbDataReader reader = cmd.ExecuteReader();
            string rows = "";
            if (reader.Read())
            {
                string[] captions = { "شماره", "خریدار/فروشنده", "تاریخ", "جمع کل", "تخفیف", "مبلغ نهایی" };
                string[] values = { reader[0].ToString(), reader[1].ToString(), ValdaLor.Code.Utils.GetShamsiDate2((DateTime)reader[2]), ((double)reader[3]).ToString("n0"), ((double)reader[4]).ToString("n0"), ((double)reader[5]).ToString("n0") };
                for (int i = 0; i < captions.Length; i++)
                    rows += "<tr><th>" + captions[i] + "</th><td>" + System.Net.WebUtility.HtmlEncode(values[i]) + "</td></tr>";
            }
            reader.Close();
            Program.connection.Close();
            browser.DocumentText = "<html dir=\"rtl\"><body><table border=\"1\" cellspacing=\"0\">" + rows + "</table></body></html>";
        }
    }
}
