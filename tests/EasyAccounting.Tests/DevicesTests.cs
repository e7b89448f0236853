/*
 * Card terminal sales are tested end to end: DevicesTests stores a device row in a fresh database
 * and sends a sale through Pos to a TCP listener on a free loopback port that plays the terminal,
 * reading one request and writing the reply in timed parts. Pos hands back its result through the
 * ResultReceived event, which Sell waits for. Devices without a terminal behind them are checked
 * only for the error their worker threads report. DeviceScreensTests drives the device list and
 * the price screen through their own controls inside a ProgramSession and reads what they store
 * and show.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// Card terminals: a sale sent through Pos to the terminal that the device's row in [Pos] names,
    /// with a small TCP listener on 127.0.0.1 playing the Saman terminal.
    /// </summary>
    [Collection("Program state")]
    public class DevicesTests : IDisposable
    {
        private const string Rial = "ريال";
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly OleDbConnection savedConnection = DataHelper.MainConnection;
        private readonly DisplayInfo savedDisplay = Utils.DisplayData;

        public DevicesTests()
        {
            DataHelper.MainConnection = TestDatabase.Create(folder);
            // Every sale in these tests runs with the display currency set to Rial; the saved
            // DisplayData is put back in Dispose.
            Utils.DisplayData = new DisplayInfo { Currency = Rial };
        }

        public void Dispose()
        {
            DataHelper.MainConnection.Close();
            DataHelper.MainConnection = savedConnection;
            Utils.DisplayData = savedDisplay;
            Directory.Delete(folder, true);
        }

        /// <summary>A Saman reply: the header, then each field as a two-digit length and its value.</summary>
        private static string Reply(string code)
        {
            // Worked example: code "92" becomes "02" + "92", so Reply("92") ends with "01102920"
            // followed by the last two fields.
            return "000000a" + "0812345678" + "06000017" + "12123456789012" + "03001" + "011" + code.Length.ToString("00") + code + "04****" + "06101500";
        }

        /// <summary>
        /// Saves the device (7, Saman, by default) at the listener's address, sends the amount from a copy
        /// of its row as the sale form does, and gives back the request that the terminal read and the
        /// result that Pos reported. The terminal answers in the parts given, a moment apart.
        /// </summary>
        private static string[] SellOnTerminal(double amount, string reply, int device = 7, int conType = 1, params string[] more)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
            // the device row is saved.
            TcpListener terminal = new TcpListener(IPAddress.Loopback, 0);
            terminal.Start();
            string request = null;
            Task answering = Task.Run(() =>
            {
                using (TcpClient client = terminal.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    // The read fails after 5 seconds, so a sale that sends nothing cannot block
                    // the listener task forever.
                    stream.ReadTimeout = 5000;
                    byte[] buffer = new byte[1024];
                    // The request is whatever a single read returns, at most 1024 bytes.
                    request = Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
                    foreach (string part in new[] { reply }.Concat(more))
                    {
                        byte[] answer = Encoding.ASCII.GetBytes(part);
                        stream.Write(answer, 0, answer.Length);
                        // The pause makes each part arrive separately, which is how the
                        // split-reply tests are built.
                        Thread.Sleep(300);
                    }
                }
            });
            try
            {
                // The saved IP carries the listener's port after a colon; the returned ID is used
                // to read the row back.
                int id = Pos.Insert(new Pos(0, "Saman") { DeviceID = device, ConType = conType, IP = "127.0.0.1:" + ((IPEndPoint)terminal.LocalEndpoint).Port, Com = "", Terminal = "", Status = true });
                string result = Sell(Pos.CreateCopy(Pos.Get(id)), amount);
                // Waiting on the task makes sure the request has been captured and every part
                // written before it is returned.
                Assert.True(answering.Wait(5000));
                return new[] { request, result };
            }
            finally
            {
                // The listener is stopped even when a check fails.
                terminal.Stop();
            }
        }

        private static string Sell(Pos pos, double amount)
        {
            string result = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            // The handler is attached before PosSend, since the result may arrive on another
            // thread before PosSend returns.
            pos.ResultReceived += r => { result = r; done.Set(); };
            pos.PosSend(amount);
            // Up to 10 seconds for the result; a missing result fails the test with this message.
            Assert.True(done.Wait(10000), "no result from the terminal");
            return result;
        }

        [Theory]
        [InlineData(1500, "92", "0061" + "00" + "041500" + "00" + "00" + "0" + "00" + "00" + "00" + "00" + "01" + "1", "تراكنش با موفقيت انجام شد")]
        [InlineData(123456789012, "1", "0061" + "00" + "12123456789012" + "00" + "00" + "0" + "00" + "00" + "00" + "00" + "01" + "1", "تراكنش نا موفق است")]
        public void SaleOnSamanTerminal_SendsTheLengthPrefixedRequest_AndReportsTheAnswer(double amount, string code, string request, string result)
        {
            // In the expected requests the amount travels as a two-digit length and its digits:
            // 1500 as "041500", 123456789012 as "12123456789012".
            string[] sale = SellOnTerminal(amount, Reply(code));

            Assert.Equal(request, sale[0]);
            Assert.Equal(result, sale[1]);
        }

        [Fact]
        public void SaleOnSamanTerminal_ReadsAReplySplitAcrossPackets_AndReportsOneTooShortAsUnknown()
        {
            string reply = Reply("92");
            // The reply is cut after 20 characters and the rest sent 300 ms later; Pos must join
            // them into one success.
            Assert.Equal("تراكنش با موفقيت انجام شد", SellOnTerminal(1500, reply.Substring(0, 20), 7, 1, reply.Substring(20))[1]);
            // An 11-character reply, shorter than a full header, is reported as an unknown answer.
            Assert.Equal("پاسخ ناشناخته", SellOnTerminal(1500, "000000a0812")[1]);
        }

        [Fact]
        public void SaleOnBluetoothMakMahon_ReadsAReplySplitAcrossPackets()
        {
            // Device 3 over connection type 3 gets a JSON reply split between its key and its
            // value.
            Assert.Equal("نتیجه تراکنش خرید موفق است", SellOnTerminal(1500, "{\"responseCode\":", 3, 3, "\"100\"}")[1]);
        }

        [Fact]
        public void SaleOnWirelessParsian_AndOnAsanOverCom_ReportTheErrorsOfTheirWorkerThreads()
        {
            // No exchange folder (%APPDATA%\Sep\Ecr) is on this machine.
            Assert.Contains(@"\sep\ecr\", Sell(new Pos(0, "Parsian") { DeviceID = 4, ConType = 3, IP = "127.0.0.1", Com = "", Terminal = "" }, 1500));
            // Device 8 takes the port as a number.
            string refusal = SerialPort.GetPortNames().Length == 0 ? "هیچ درگاه اتصالی موجود نمی باشد" : Assert.Throws<FormatException>(() => int.Parse("COM3")).Message.ToLower();
            Assert.Equal(refusal, Sell(new Pos(0, "Asan") { DeviceID = 8, ConType = 2, IP = "", Com = "COM3", Terminal = "" }, 1500));
        }
    }

    /// <summary>The card terminal screens, opened as MainForm's handlers open them.</summary>
    [Collection("Program state")]
    public class DeviceScreensTests : ProgramSession
    {
        private static IEnumerable<Control> All(Control parent)
        {
            // Depth first, each control before its children, so the indexes used below follow the
            // form's control order.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void PosList_AddsADevice_AndDeletesIt()
        {
            Framework.PosListForm form = new Framework.PosListForm { MdiParent = Main };
            form.Show();
            TextBox[] boxes = All(form).OfType<TextBox>().ToArray();
            boxes[0].Text = "Saman";
            // Choice 6 is saved as device 7 (checked below), one above the index.
            All(form).OfType<ComboBox>().First().SelectedIndex = 6;
            boxes[1].Text = "127.0.0.1:1362";
            ListView list = All(form).OfType<ListView>().Single();
            Func<string, Button> button = text => All(form).OfType<Button>().Single(b => b.Text == text);

            button("افزودن").PerformClick();

            Pos saved = Pos.GetList(null, false).Single();
            Assert.Equal(new object[] { "Saman", 7, 1, "127.0.0.1:1362", true }, new object[] { saved.Name, saved.DeviceID, saved.ConType, saved.IP, saved.Status });
            // The list shows the provider's name for device 7, not the name typed in.
            Assert.Equal("مرکزپرداخت سامان", list.Items.Cast<ListViewItem>().Single().SubItems[1].Text);

            list.Items[0].Selected = true;
            button("حذف").PerformClick();

            Assert.Empty(Pos.GetList(null, false));
            Assert.Empty(list.Items);
            Assert.Empty(Messages);
        }

        [Fact]
        public void PosPrice_SendsTheAmountToTheChosenDevice_AndShowsItsAnswer()
        {
            // The default device comes first in the form's choice; device 6 stands in stubs/Pos with no terminal behind it.
            Pos.Insert(new Pos(0, "Saman") { DeviceID = 7, ConType = 1, IP = "127.0.0.1:1", Com = "", Terminal = "", Status = true });
            // Default = 1 puts the Pasargad device first in the form's choice, and its stub's sale
            // returns no data.
            Pos.Insert(new Pos(0, "Pasargad") { DeviceID = 6, ConType = 1, IP = "127.0.0.1", Com = "", Terminal = "", Default = 1, Status = true });
            string shown = null;
            WhenShown<Tools.PosPriceForm>(form =>
            {
                All(form).OfType<NumericTextBox>().Single().Text = "1500";
                All(form).OfType<Button>().Single().PerformClick();
                Label result = All(form).OfType<Label>().Last();
                // The answer is filled in asynchronously, so messages are pumped for up to 10
                // seconds until the label has text.
                for (DateTime end = DateTime.Now.AddSeconds(10); result.Text == "" && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();
                shown = result.Text;
                form.Close();
            });

            new Tools.PosPriceForm().ShowDialog();

            // The Pasargad stub's empty sale is shown as the no-connection message.
            Assert.Equal("عدم برقراری ارتباط با پوز پاسارگاد", shown);
        }
    }
}
