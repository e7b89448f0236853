/*
 * Runs card payments on a configured point-of-sale terminal and keeps terminal settings in an OLE
 * DB table named Pos. A caller subscribes to ResultReceived and calls PosSend, which checks the
 * connection settings and currency, converts the amount to rial, and then either runs an external
 * executable and waits for its output file or hands the payment to one of eight device routines
 * chosen by DeviceID. Every outcome goes through Publish, which stops a 60-second timer and raises
 * ResultReceived with one text. Replies come from SDK callbacks, file watchers or worker threads,
 * so the event can fire off the UI thread. Static methods read and write the table rows, and
 * CreateCopy builds instances from the default row cached in CurrentPos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.OleDb;
using System.Diagnostics;
using System.Threading;
using ValdaLor.Code;
using DataAccess;
using System.IO.Ports;
using Sadad.PcPos.Core;
using SSP1126.PcPos.BaseClasses;
using SSP1126.PcPos.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using PosInterface;
using Timer = System.Windows.Forms.Timer;

namespace ValdaLor.Classes
{
    /// <summary>
    /// Each instance holds one terminal's settings together with its own SDK clients, timer and
    /// watchers. Implementing ITransactionDoneHandler lets the instance be passed as the handler to
    /// ListenPos and DoASyncPayment.
    /// </summary>
    public class Pos : ITransactionDoneHandler
    {
        #region فیلد های کلاس

        /// <summary>
        /// ID is the row key that Get, SetStatus, SetDefault and Delete use, and the row that
        /// CheckDuplicate leaves out.
        /// </summary>
        public int ID;
        public string Name;
        public int PSPID;
        public int DeviceID;
        public int BankID;
        public string Terminal;
        public string Acceptor;
        /// <summary>
        /// IP holds either a bare host or "host:port". SplitAddress separates the two, and each
        /// routine uses its own default port when no port is given.
        /// </summary>
        public string IP;
        /// <summary>
        /// Com holds the serial port name. PayVpcPos parses it as an integer, so for that device it
        /// must be a bare number such as "3".
        /// </summary>
        public string Com;
        /// <summary>
        /// PosSend requires IP when ConType is 1 or 3 and Com when it is 2 or 4, and it rejects
        /// every other value.
        /// </summary>
        public int ConType;
        /// <summary>
        /// Only when MethodID is above 1 and DeviceID is 1 does PosSend take the
        /// external-executable path instead of an SDK.
        /// </summary>
        public int MethodID;
        /// <summary>
        /// Default is 1 on the default row and 0 on the others. SetDefault clears every row before
        /// it marks one.
        /// </summary>
        public int Default;
        public bool Status;
        /// <summary>
        /// OutputFile is the relative path the external executable writes its reply to. PosSend
        /// sets it before each external run, and OutputFile_Changed reads it back.
        /// </summary>
        public string OutputFile;
        /// <summary>
        /// CurrentPos is shared by all instances. CreateCopy fills it from GetDefault the first
        /// time it finds it null.
        /// </summary>
        public static Pos CurrentPos;
        public delegate void ResultReceivedHandler(String res);
        /// <summary>
        /// Subscribers receive every outcome through Publish: a success text, an error text, or an
        /// empty string.
        /// </summary>
        public event ResultReceivedHandler ResultReceived;
        /// <summary>
        /// OutCounter is static and cycles from 0 to 9, so consecutive external runs across all
        /// instances write to different output files.
        /// </summary>
        private static int OutCounter;
        private PcPosFactory pcPosFactory;
        private PCPos pacPOS;
        private TerminalSdk.TerminalClient _pec;
        /// <summary>
        /// The timer is a 60-second guard. RunExternalProcess, PayFileExchange and PayTerminal
        /// start it, and Publish stops it, so a tick happens only when no result arrives in time.
        /// </summary>
        private Timer timer;
        FileSystemWatcher watcher;
        FileSystemWatcher ecrWatcher;
        /// <summary>
        /// Request files for PayFileExchange are written under the folder named by the temp
        /// environment variable.
        /// </summary>
        private string tmpPath = Environment.GetEnvironmentVariable("temp");
        /// <summary>
        /// PayFileExchange watches this folder under APPDATA for the reply file.
        /// </summary>
        private string ecrPath = Environment.GetEnvironmentVariable("APPDATA") + @"\Sep\Ecr\";
        #endregion

        #region متدهای سازنده

        //بدون پارامتر
        public Pos() : this(0, "")
        {
        }


        //دارای پارامتر ورودی
        public Pos(int id, string name)
        {
            // Every instance runs this constructor, including those built by CreateItem and
            // CreateCopy, so each row read from the table gets its own timer, factory and clients.
            ID = id;
            Name = name;
            //-----------------------------------INIT PCPOS BY THIS DLL----------------------------------------------

            timer = new Timer { Interval = 60000 };
            // Timer_Tick publishes a fixed text when the guard runs out.
            timer.Tick += Timer_Tick;

            pcPosFactory = new PcPosFactory();
            // PaySsp has no subscription of its own. Its result reaches Publish only through this
            // handler, which is attached once here.
            pcPosFactory.PosResultReceived += Factory_PosResultReceived;
            // A client on port 17000 is made up front. PayPishgaman replaces it with one built
            // from the configured address before each payment.
            pacPOS = new PCPos(17000);
            pacPOS.ListenPos(this);
            //--------------------------------- INIT PEC BY THIS DLL ---------------------------------------------
            _pec = new TerminalSdk.TerminalClient();
            // Replies to PayTerminal's requests arrive through DataReceived, which is registered
            // here once per instance.
            _pec.IncomingData(DataReceived);
        }

        #endregion

        #region متدهای عمومی کلاس

        /// <summary>
        /// On first use the default row is loaded into CurrentPos. If no row is marked default, a
        /// blank Pos with ID 0 and an empty name is returned. The copy takes the stored settings
        /// but not Acceptor, OutputFile or any event subscribers, and it gets fresh clients from
        /// the constructor.
        /// </summary>
        public static Pos CreateCopy()
        {
            if (CurrentPos == null) CurrentPos = Pos.GetDefault();
            // GetDefault returns null when no row has Default=1. CurrentPos then stays null, so
            // the next call queries the table again.
            if (CurrentPos == null) return new Pos();
            return new Pos
            {
                ID = CurrentPos.ID,
                Name = CurrentPos.Name,
                MethodID = CurrentPos.MethodID,
                PSPID = CurrentPos.PSPID,
                DeviceID = CurrentPos.DeviceID,
                ConType = CurrentPos.ConType,
                IP = CurrentPos.IP,
                Com = CurrentPos.Com,
                Terminal = CurrentPos.Terminal,
                BankID = CurrentPos.BankID,
                Default = CurrentPos.Default,
                Status = CurrentPos.Status
            };
        }
        /// <summary>
        /// Copies the same settings as the parameterless overload from the given instance. A null
        /// pos throws NullReferenceException.
        /// </summary>
        public static Pos CreateCopy(Pos pos)
        {
            return new Pos
            {
                ID = pos.ID,
                Name = pos.Name,
                MethodID = pos.MethodID,
                PSPID = pos.PSPID,
                DeviceID = pos.DeviceID,
                ConType = pos.ConType,
                IP = pos.IP,
                Com = pos.Com,
                Terminal = pos.Terminal,
                BankID = pos.BankID,
                Default = pos.Default,
                Status = pos.Status
            };
        }

        #endregion

        #region متدهای خصوصی کلاس

        /// <summary>
        /// Stops the guard timer first, so a late tick cannot overwrite a real result. With no
        /// subscriber the text is dropped. Null or empty text is raised as "", and any other text
        /// passes through GetMessage.
        /// </summary>
        private void Publish(string text)
        {
            timer.Stop();
            if (ResultReceived != null)
            {
                if (String.IsNullOrEmpty(text))
                {
                    ResultReceived("");
                    return;
                }
                ResultReceived(GetMessage(text));
            }
        }

        private string GetMessage(string text)
        {
            // The whole text is lowercased before it is published, so "Approved" becomes
            // "approved". Persian text has no case and is unchanged.
            text = text.ToLower();
            int i = text.IndexOf("<message>");
            if (i >= 0)
            {
                // The cut starts after the nine characters of "<message>". Text after the closing
                // tag is dropped only when "</message>" is found.
                text = text.Substring(i + 9);
                // For example, "<Message>OK</Message>\r" becomes "ok</message>\r" after the cut,
                // then "ok" here. Text without "<message>" is only lowercased and trimmed.
                int k = text.IndexOf("</message>");
                if (k >= 0)
                {
                    text = text.Substring(0, k);
                }
            }
            return text.Trim();
        }

        /// <summary>
        /// Because Publish stops the timer, the tick fires at most once per Start.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            Publish("đóßò ÇÛÑÇäÏÇÒí");
        }
        #region تابع اصلی

        /// <summary>
        /// A negative amount is a request to test the connection. Device 1 keeps it negative so
        /// that PaySsp can see it, while other devices have amounts of -1 or below replaced below.
        /// </summary>
        public void PosSend(double price)
        {
            // The checks run in order: link settings, serial port presence, then currency. The
            // first failure publishes its text and stops.
            if (ConType == 1 || ConType == 3)    // LAN , Wireless
            {
                if (String.IsNullOrEmpty(IP))
                {
                    Publish("صحـت آدرس آی پی پرینتر مشخص نیست");
                    return;
                }
            }
            else if (ConType == 2 || ConType == 4)  // USB , BT
            {
                if (String.IsNullOrEmpty(Com))
                {
                    Publish("پورت دستگاه مشخص نیست");
                    return;
                }
                // For serial links, at least one port must exist on the machine. Whether Com
                // itself is among the ports is not checked.
                if (SerialPort.GetPortNames().Length == 0)
                {
                    Publish("هیچ درگاه اتصالی موجود نمی باشد");
                    return;
                }
            }
            else
            {
                Publish("روش اتصال به دستگاه پوز مشخص نشده است");
                return;
            }
            // The currency must be exactly one of these two strings. Any other value stops the
            // payment before a device is contacted.
            if (Utils.DisplayData.Currency != "تومان" && Utils.DisplayData.Currency != "ريال")
            {
                Publish("واحد پول باید تومان یا ریال باشد");
                return;
            }
            if (Utils.DisplayData.Currency == "تومان")
            {
                // Amounts are sent in rial. For example, 2500 toman becomes 25000.
                price *= 10;
            }
            // For example, -1 toman becomes -10 here and then 10000 for devices 2 to 8, while
            // device 1 keeps -10. An amount between -1 and 0 passes unchanged for every device.
            if (price <= (-1) && DeviceID != 1)
            {
                price = 10000;
            }
            // Since DeviceID must also be 1, the conditional always yields MethodID. The external
            // path is therefore taken for DeviceID 1 with MethodID 2 or more.
            if ((DeviceID == 3 || DeviceID == 4 ? 1 : MethodID) > 1 && DeviceID == 1)
            {
                // For example, with OutCounter at 9 the file is Output9.txt and the counter wraps
                // to 0, so the eleventh run reuses Output0.txt.
                OutputFile = String.Format(@".\Output\Output{0}.txt", OutCounter);
                OutCounter = (OutCounter + 1) % 10;
                RunExternalProcess(price, @".\VPCPOSCom.exe");
                return;
            }
            SendToDevice(price);
        }
        /// <summary>
        /// The case numbers match the ids in PosDeviceList. Devices 3 and 4 choose again by
        /// ConType. The routines start worker threads and return at once, and results arrive later
        /// through Publish.
        /// </summary>
        private void SendToDevice(double amount)
        {
            switch (DeviceID)
            {
                case 1: PaySsp(amount); break; // Sepehr
                case 2: PayPishgaman(amount); break; // Pishgaman
                case 3:
                    if (ConType == 1 || ConType == 2) // LAN , COM
                    {
                        PayPcPosV3(amount);
                    }
                    else if (ConType == 3) // BT
                    {
                        PayTcp(amount);
                    }
                    break; // MakMahon
                case 4:
                    if (ConType == 1 || ConType == 2) // LAN , COM
                    {
                        PayTerminal(amount);
                    }
                    else if (ConType == 3 || ConType == 4) // Wireless , BT
                    {
                        PayFileExchange(amount);
                    }
                    break; // Parsian
                case 5: PaySadad(amount); break; // Sadad
                case 6: PayPcPosLibrary(amount); break; // Pasargad
                case 7: PayFqft(amount); break; // Saman
                case 8: PayVpcPos(amount); break; // Asan
            }
        }
        #endregion

        #region متدهای با فایل خروجی

        /// <summary>
        /// Builds one command line from the stored settings and starts the executable without a
        /// window. The reply is the file named by OutputFile, which OutputFile_Changed reads when
        /// it changes.
        /// </summary>
        private void RunExternalProcess(double amount, string fileName)
        {
            // Empty values become a literal pair of quotes so that each of the eight arguments
            // keeps its position. The fields themselves are changed, but a second run does not add
            // more quotes because they are no longer empty.
            Terminal += String.IsNullOrEmpty(Terminal) ? "\"\"" : "";
            IP += String.IsNullOrEmpty(IP) ? "\"\"" : "";
            Com += String.IsNullOrEmpty(Com) ? "\"\"" : "";

            // The watcher is armed before the process starts so that a fast write of the output
            // file is not missed. It watches the executable's folder and its subfolders, so that it
            // sees the file in .\Output when the working directory is that folder.
            watcher = new FileSystemWatcher();
            // The watcher is armed before the process starts, so a fast write of the output file
            // is not missed.
            watcher.Path = Path.GetDirectoryName(Application.ExecutablePath);
            watcher.IncludeSubdirectories = true;
            watcher.Filter = Path.GetFileName(OutputFile);
            watcher.EnableRaisingEvents = true;
            watcher.Changed += OutputFile_Changed;
            Process process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = fileName,
                    Arguments = String.Format("{0} {1} {2} {3} {4} {5} {6} \"{7}\"", PSPID, DeviceID, Terminal, ConType, IP, Com, amount.ToString(), OutputFile),
                    UseShellExecute = false,
                    CreateNoWindow = true
                }
            };
            try
            {
                // If the executable cannot be started, its exception message is published and the
                // timer is never started.
                process.Start();
            }
            catch (Exception e)
            {
                Publish(e.Message);
                return;
            }
            // The guard starts only after a successful start. If no output appears within 60
            // seconds, Timer_Tick reports it.
            timer.Start();
        }
        /// <summary>
        /// The handler reads the path held in OutputFile, not args.FullPath, so it reads the file
        /// of the most recent run.
        /// </summary>
        private void OutputFile_Changed(object sender, FileSystemEventArgs args)
        {
            string result = "";
            try
            {
                StreamReader sr = new StreamReader(OutputFile);
                // Line feeds are removed so the reply reaches GetMessage as one line.
                result = sr.ReadToEnd().Replace("\n", "");
                sr.Close();
            }
            catch (Exception e)
            {
                // If the file cannot be read, for example while the writer still holds it, the
                // exception message is published in place of the reply.
                result = e.Message;
            }
            finally
            {
                // The watcher is disposed once it has handled its file, so that an earlier payment's
                // watcher raises no event when OutCounter wraps back to its name.
                ((FileSystemWatcher)sender).Dispose();
                timer.Stop();
                Publish(result);
                // The output file is deleted so that a later run reusing this name starts without
                // it. A failed delete is ignored.
                try { File.Delete(OutputFile); }
                catch { }
            }
        }

        private string[] SplitAddress(String address) // Split
        {
            return !IP.Contains(":") ? new string[] { address } : address.Split(':');
        }


        #endregion

        #region Methods

        /// <summary>
        /// The link is chosen on the factory, which is then initialised for Persian responses and
        /// asynchronous calls. A ConType other than 1 or 2 sets no link here.
        /// </summary>
        private void PaySsp(double amount)
        {
            if (ConType == 1) // LAN
            {
                pcPosFactory.SetLan(IP);
            }
            else if (ConType == 2) // COM
            {
                pcPosFactory.SetCom(Com);
            }
            pcPosFactory.Initialization(ResponseLanguage.Persian, 3, AsyncType.ASync);
            // The call runs on a worker thread. The result comes back through
            // Factory_PosResultReceived, not from this method.
            Thread thread = new Thread(() =>
            {
                if (amount < 0)
                {
                    // A negative amount runs only the connection test. Its outcome also comes back
                    // through Factory_PosResultReceived.
                    pcPosFactory.ConnectionTest();
                    return;
                }
                pcPosFactory.PcStarterPurchase(amount.ToString(), "", "", "", "", "", "", -1, null, -1);
            });
            thread.Start();
        }

        /// <summary>
        /// Publishes only the description text of the device's result.
        /// </summary>
        private void Factory_PosResultReceived(SSP1126.PcPos.Infrastructure.PosResult result)
        {
            Publish(result.ResponseDescription);
        }

        /// <summary>
        /// A new client is built on every payment. It uses the port given in IP, or 17000 when none
        /// is given, and is registered with this instance as its handler before the link is set and
        /// the asynchronous payment starts.
        /// </summary>
        private void PayPishgaman(double amount)
        {
            string[] strArray = SplitAddress(IP);
            if (strArray.Length > 1)
                pacPOS = new PCPos(int.Parse(strArray[1]));
            else pacPOS = new PCPos(17000);
            pacPOS.ListenPos(this);

            if (this.ConType == 1) // LAN
            {
                pacPOS.InitLAN(strArray[0]);
            }
            else if (this.ConType == 2) // COM
            {
                // The serial link is opened at 115200 baud.
                pacPOS.InitSerial(this.Com, 115200);
            }
            pacPOS.DoASyncPayment(amount.ToString(), "", "", DateTime.Now, this);
        }

        /// <summary>
        /// Prefixes the device's final message with a fixed label before it is published.
        /// </summary>
        public void OnFinish(string message)
        {
            Publish("نتیجه تراکنش : " + message);
        }

        /// <summary>
        /// Points the client at the address that sent the inquiry and starts a payment with the
        /// received data as the amount. It then publishes the sender's address and the data.
        /// </summary>
        public void OnPosInquiryRequest(string data, string ip)
        {
            pacPOS.InitLAN(ip);
            pacPOS.DoASyncPayment(data, "", "", DateTime.Now, this);
            Publish("From = " + ip + ", Data = " + data);
        }

        /// <summary>
        /// Answers the title request with a fixed label and length bounds of 3 to 6 characters.
        /// </summary>
        public PosInquiryTitleResponseModel OnTitleRequest()
        {
            return new PosInquiryTitleResponseModel { Title = "عنوان سفارش", MinimumCharacter = 3, MaximumCharacter = 6 };
        }

        /// <summary>
        /// Publishes the result's ToString text after a fixed label.
        /// </summary>
        public void OnTransactionDone(TransactionResult result)
        {
            Publish("داده دریافتی از پوز = " + result);
        }
        /// <summary>
        /// Sends one JSON purchase request over a raw TCP connection on a worker thread and
        /// publishes the text mapped from the reply's responseCode.
        /// </summary>
        private void PayTcp(double amount)
        {
            Thread thread = new Thread(() =>
            {
                System.Net.Sockets.TcpClient client = null;
                try
                {
                    ServicePointManager.Expect100Continue = false;
                    // A reply longer than 10025 bytes does not fit the buffer.
                    byte[] data = new byte[10025];
                    string[] IP1 = SplitAddress(IP);
                    // The port comes from IP, or 1024 when none is given. The TcpClient
                    // constructor connects immediately, so an unreachable host throws into the
                    // outer catch.
                    if (IP1.Length > 1)
                        client = new System.Net.Sockets.TcpClient(IP1[0], int.Parse(IP1[1]));
                    else
                        client = new System.Net.Sockets.TcpClient(IP1[0], 1024);

                    if (!client.Connected)
                    {
                        // This message box is shown from the worker thread, and nothing is
                        // published in this case.
                        MessageBox.Show("Connection failed");
                        return;
                    }

                    NetworkStream stream = client.GetStream();

                    // For example, an amount of 25000 gives
                    // {"amount":"25000","transactionType":"1"}, which is sent as ASCII.
                    string sRequest = "{";
                    sRequest += "\"amount\":\"";
                    sRequest += amount.ToString();
                    sRequest += "\",\"transactionType\":\"1\"}";

                    byte[] IsSend = Encoding.ASCII.GetBytes(sRequest);

                    stream.Write(IsSend, 0, IsSend.Length);
                    // Each read waits at most 180000 ms, or three minutes. A timeout throws into
                    // the outer catch.
                    stream.ReadTimeout = 180000;
                    // The reply is read until it parses, since it may arrive split across packets.
                    Dictionary<string, string> dict = null;
                    // Each read appends at offset count, and a parse of the whole prefix is tried
                    // after every read. For example, `{"responseCode":"1` fails to parse, and a
                    // following `00"}` completes it as "100".
                    int count = 0, read;
                    while (dict == null && (read = stream.Read(data, count, data.Length - count)) > 0)
                    {
                        count += read;
                        try { dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(data, 0, count)); }
                        catch (JsonException) { }
                    }
                    string res = "";
                    // If the peer closes before a full object arrives, dict is still null here.
                    // The resulting exception goes to the outer catch, which publishes the
                    // connection error.
                    foreach (var r in dict)
                    {
                        // A missing responseCode leaves res empty, which GetResponseMessage
                        // reports as an unreadable code.
                        if (r.Key == "responseCode")
                        {
                            res = r.Value;
                        }
                    }
                    Publish(GetResponseMessage(res));

                    client.Close();
                }
                catch
                {
                    // Every failure, whether connecting, writing, reading or parsing, publishes
                    // the same fixed text and closes the client when one was made.
                    try
                    {
                        Publish("خطا در برقراری ارتباط با پوز پارسیان");
                        try
                        {
                            client?.Close();
                        }
                        catch
                        { }
                    }
                    catch
                    { }
                }
            });
            thread.Start();
        }

        /// <summary>
        /// Runs one synchronous debit on a worker thread through a connection with a 60-second
        /// receive timeout, then maps ReturnCode through GetResponseMessage.
        /// </summary>
        private void PayPcPosV3(double amount)
        {
            Thread thread = new Thread(() =>
            {
                POS_PC_v3.Transaction.Connection connection = new POS_PC_v3.Transaction.Connection();
                connection.POSPC_TCPCOMMU_SocketRecTimeout = 60000;
                if (this.ConType == 1)  // LAN
                {
                    connection.CommunicationType = "_TCP";
                    string[] ips = SplitAddress(this.IP);
                    connection.POS_IP = ips[0];
                    // The port comes from IP, or 1024 when none is given.
                    connection.POS_PORTtcp = (ips.Length > 1) ? int.Parse(ips[1]) : 1024;
                }
                else   // COM
                {
                    connection.CommunicationType = "_COM";
                    connection.PC_PORT_Name = this.Com;
                    // Any ConType other than 1 uses the serial settings at 9600 baud.
                    connection.PC_PORT_BaudRate = 9600;
                }
                try
                {
                    POS_PC_v3.Result result = new POS_PC_v3.Transaction(connection).Debits_Goods_And_Service("", "", "", amount.ToString(), "", "", "");
                    Publish(GetResponseMessage(result.ReturnCode.ToString()));
                }
                catch (Exception e)
                {
                    Publish(e.Message);
                }
            });
            thread.Start();
        }

        /// <summary>
        /// Maps a numeric reply code to a text. RC and RM are parallel arrays of 51 entries each,
        /// so a code at RC[i] yields RM[i].
        /// </summary>
        private string GetResponseMessage(string code)
        {
            // A code that is not an integer, including an empty string, gets a fixed message.
            if (!Int32.TryParse(code, out int res))
            {
                return "کـد بـرگشتـی از پـوز نـامفهوم است";
            }
            // Code 100 is the only success code.
            if (res == 100)
            {
                return "نتیجه تراکنش خرید موفق است";
            }
            int[] RC = { 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, 121, 122, 123, 124, 125, 126, 127, 128, 129, 130, 131, 132, 133, 134, 161, 162, 163, 164, 165, 166, 167, 168, 169, 170, 171, 172, 173, 174, 175, 176, 200 };
            string[] RM = { "کارت نا معتبر", "تراکنش نا موفق", "موجودی کافي نيست", "رمز نادرست است", "مبلغ بیش از حد مجاز", "تعداد دفعات وارد کردن رمز بیش از حد مجاز",
                "", "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "", "",
                "خطا در مشخصات پذیرنده", "خطا در مشخصات پایانه", "خطا در مشخصات خرید", "خطای سوییچ", "ابطال تراکنش مقدور نمی باشد", "مبلغ تراکنش اصلی با مبلغ درخواستی برای ابطال مغایرت دارد", "تاریخ تراکنش اصلی با تاریخ درخواستی برای ابطال مغایرت دارد", "تراکنش اصلی با شماره پیگیری ارائه شده در سیستم موجود نمی باشد", "تراکنش اصلی قبلاً ابطال شده است", "", "پذیرنده كارت فعال نيست", "تراکنش قبلاً برگشت خورده است" };
            // The search is linear. For example, 102 gives RM[1], 161 gives RM[34], and 200 gives
            // RM[50]. Codes 107 to 134 and 170 map to empty strings, which Publish raises as "".
            for (int i = 0; i < RC.Length; i++)
            {
                if (RC[i] == res)
                {
                    return RM[i];
                }
            }
            // Any integer not listed, such as 0 or 135, gets this fixed fallback text.
            return "سامانه مچپرداز بانک ملت در دسترس نمی باشد";
        }

        /// <summary>
        /// Exchanges files with a separate program: the request is written to the temp folder, and
        /// the reply is awaited in ecrPath under the same name.
        /// </summary>
        private void PayFileExchange(double amount)
        {
            // The guard starts on the calling thread before the worker runs, so a failure to write
            // the request is still followed by a result or a timeout.
            timer.Start();
            Thread thread = new Thread(() =>
            {
                try
                {
                    // The name is "SQ" followed by the eight digits of the current date, so every
                    // payment on the same day uses the same file name.
                    string name = "SQ" + DateTime.Now.ToString("yyyyMMdd");
                    ecrWatcher = new FileSystemWatcher();
                    ecrWatcher.Path = ecrPath;
                    // Each exchange's watcher is disposed once it has handled its reply, so that an
                    // earlier one raises no event for a later reply.
                    ecrWatcher.Filter = Path.GetFileName(name);
                    // The watcher is armed before the request is written, so an early reply is not
                    // missed.
                    ecrWatcher.EnableRaisingEvents = true;
                    ecrWatcher.Changed += watcher_Changed;

                    string def = "SADAD" + amount.ToString();
                    // ConType 4 falls into the COM branch below.
                    if (ConType == 1 || ConType == 3)  // LAN , Wireless
                    {
                        def += "IP";
                        string[] ips = SplitAddress(IP);
                        if (ips.Length > 1)
                        {
                            def += ips[0];
                            def += ips[1];
                        }
                        else
                        {
                            def += IP;
                            def += "1362";
                        }
                    }
                    else
                    {
                        def += "COM";
                        def += Com;
                    }

                    // The request is written to tmpPath, not to the watched ecrPath.
                    StreamWriter wr = new StreamWriter(this.tmpPath + @"\" + name);
                    wr.Write(def);
                    wr.Close();
                }
                catch (Exception e)
                {
                    // Any failure here is published, for example the exception thrown when ecrPath
                    // does not exist and the watcher's Path is set.
                    Publish(e.Message);
                }

            });
            thread.Start();

        }

        private void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // The guard is stopped as soon as any reply file changes.
            timer.Stop();
            try
            {
                string result;
                try
                {
                    StreamReader fn = new StreamReader(e.FullPath);
                    result = fn.ReadToEnd();
                    fn.Close();
                    // The "not found" match ignores case and can appear anywhere in the reply.
                    if (result.ToLower().Contains("not found"))
                    {
                        Publish("سامانه پرداخت سداد فعال نمی باشد");
                    }
                    else
                    {
                        // Everything before "<response>" is published, or the whole reply when it
                        // is absent. For example, "Approved<Response>00" is published and then
                        // lowercased by GetMessage to "approved".
                        int end = result.ToLower().IndexOf("<response>");
                        if (end < 0) end = result.Length;
                        Publish(result.Substring(0, end));
                    }
                    return;
                }
                catch (Exception er)
                {
                    result = er.Message;
                    Publish(result);
                    return;
                }
            }
            finally
            {
                ((FileSystemWatcher)sender).Dispose();
                // This cleanup runs after either return: the reply file is deleted, and a failed
                // delete is ignored.
                try
                {
                    File.Delete(e.FullPath);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// The terminal client is configured on the calling thread and then used on a worker
        /// thread. The purchase result arrives through DataReceived, which the constructor
        /// registered.
        /// </summary>
        private void PayTerminal(double amount)
        {
            timer.Start();
            if (ConType == 1) // LAN
            {
                _pec.SetConnectionType(TerminalSdk.TerminalClient.TerminalConnectionType.Lan);
                string[] ips = SplitAddress(IP);
                // The port comes from IP, or 1362 when none is given.
                if (ips.Length > 1)
                {
                    _pec.SetIpAddress(ips[0]);
                    _pec.SetPort(Int32.Parse(ips[1]));
                }
                else
                {
                    _pec.SetIpAddress(ips[0]);
                    _pec.SetPort(1362);
                }
            }
            else if (ConType == 2) // COM
            {
                _pec.SetConnectionType(TerminalSdk.TerminalClient.TerminalConnectionType.Serial);
                _pec.SetComPort(Com);
            }
            _pec.Amount = amount.ToString();

            Thread thread = new Thread(() =>
            {
                // A negative amount runs only the connection test. For this device, PosSend lets a
                // negative amount through only when it lies between -1 and 0.
                if (amount < 0)
                {
                    if (_pec.TestConnection())
                    {
                        Publish("صحت سنجی دستگاه موفق می باشد");
                    }
                    else
                    {
                        Publish("خطا در برقراری ارتباط با دستگاه پرداخت");
                    }
                    return;
                }
                _pec.Purchase();
            });
            thread.Start();
        }

        /// <summary>
        /// The msg argument is not used. The code is read from the client's last response, and text
        /// that does not parse leaves res at 0 before it is passed to ResponseText.
        /// </summary>
        private void DataReceived(String msg)
        {
            int.TryParse(_pec.GetResponse().GetTrxnResp(), out Int32 res);
            Publish(_pec.GetResponse().ResponseText(res));
        }

        /// <summary>
        /// Runs one synchronous sale on a worker thread. LAN uses the port from IP or 8888, and any
        /// other ConType uses the serial port in Com. The status text of the result is published.
        /// </summary>
        private void PaySadad(double amount)
        {
            Thread thread = new Thread(() =>
            {
                Sadad.PcPos.Core.PcPosBusiness pc;
                if (this.ConType == 1) // LAN
                {
                    string[] ips = SplitAddress(this.IP);
                    pc = new Sadad.PcPos.Core.PcPosBusiness
                    {
                        Amount = amount.ToString(),
                        ConnectionType = Sadad.PcPos.Core.PcPosConnectionType.Tcp,
                        Ip = ips[0],
                        Port = (ips.Length > 1) ? int.Parse(ips[1]) : 8888
                    };
                }
                else   // COM
                {
                    pc = new Sadad.PcPos.Core.PcPosBusiness
                    {
                        Amount = amount.ToString(),
                        ConnectionType = Sadad.PcPos.Core.PcPosConnectionType.ComPort,
                        ComPortName = this.Com
                    };
                }

                try
                {
                    Sadad.PcPos.Core.PosResult result = pc.SyncSaleTransaction();
                    Publish(result.PcPosStatus);
                }
                catch (Exception e)
                {
                    Publish(e.Message);
                }
            });
            thread.Start();
        }

        /// <summary>
        /// Runs one synchronous sale on a worker thread, on LAN at the port from IP or 7000,
        /// otherwise on the serial port in Com.
        /// </summary>
        private void PayPcPosLibrary(double amount)
        {
            Thread thread = new Thread(() =>
            {
                PcPosClassLibrary.PCPOS ss;
                if (this.ConType == 1) // LAN
                {
                    string[] ips = SplitAddress(this.IP);
                    int port = (ips.Length > 1) ? int.Parse(ips[1]) : 7000;
                    ss = new PcPosClassLibrary.PCPOS(port, ips[0]);
                }
                else   // COM
                {
                    ss = new PcPosClassLibrary.PCPOS(this.Com);
                }

                try
                {
                    // The cast drops any fraction, so 25000.7 is sent as 25000.
                    PcPosClassLibrary.RecievedData result = ss.SyncSale((long)amount);
                    // A null result means no connection was made. An error publishes the device's
                    // message, and any other result publishes a fixed success text.
                    if (result == null)
                    {
                        Publish("عدم برقراری ارتباط با پوز پاسارگاد");
                    }
                    else if (result.HasError)
                    {
                        Publish(result.ErrorMessage);
                    }
                    else
                    {
                        Publish("خرید موفق");
                    }
                    // The connection is closed only after a sale call that did not throw.
                    ss.Close();
                }
                catch (Exception e)
                {
                    Publish(e.Message);
                }
            });
            thread.Start();
        }

        /// <summary>
        /// The client is configured on the calling thread, with the port from IP or 1362. Its
        /// response handler is attached before Purchase, so every reply goes straight to Publish.
        /// </summary>
        private void PayFqft(double amount)
        {
            PosTerminal.PosClient ss = new PosTerminal.PosClient();
            if (this.ConType == 1) // LAN
            {
                ss.SetConnectionType(PosTerminal.PosClient.ConnectionType.Lan);
                string[] ips = SplitAddress(this.IP);
                if (ips.Length > 1)
                {
                    ss.SetIpAddress(ips[0]);
                    ss.SetPort(int.Parse(ips[1]));
                }
                else
                {
                    ss.SetIpAddress(ips[0]);
                    ss.SetPort(1362);
                }
            }
            else if (this.ConType == 2)   // COM
            {
                ss.SetConnectionType(PosTerminal.PosClient.ConnectionType.Serial);
                ss.SetComPort(Com);
            }
            ss.Amount = amount.ToString();
            ss.SetResponseHandler(result =>
            {
                Publish(result);
            });
            Thread thread = new Thread(() =>
            {
                // A negative amount, which PosSend lets through only between -1 and 0 for this
                // device, is replaced by a purchase of 10000.
                if (amount < 0)
                {
                    ss.Amount = "10000";
                    ss.Purchase();
                    return;
                }
                ss.Purchase();
            });
            thread.Start();
        }

        /// <summary>
        /// Sends one payment message on a worker thread, with 60-second timeouts. LAN uses the port
        /// from IP or 8020, and serial uses 115200 baud on the port number parsed from Com.
        /// </summary>
        private void PayVpcPos(double amount)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    VPCPOS.clsCommunication comm;
                    if (this.ConType == 1)  //LAN
                    {
                        string[] ips = SplitAddress(this.IP);
                        comm = new VPCPOS.clsCommunication();
                        comm.ConnType = 1;
                        comm.TimeOut = 60;
                        comm.IPAddress = ips[0];
                        comm.IPPort = (ips.Length > 1) ? int.Parse(ips[1]) : 8020;
                    }
                    else  // COM
                    {
                        comm = new VPCPOS.clsCommunication();
                        comm.ConnType = 0;
                        comm.TimeOut = 60;
                        comm.BaundRate = 115200;
                        // A Com value that is not a bare integer throws here, and the catch
                        // publishes the exception message.
                        comm.PortNumber = Int32.Parse(this.Com);
                    }
                    // The request carries bank id 1 and the stored Terminal as terminalID.
                    VPCPOS.clsMessage ss = new VPCPOS.clsMessage();
                    ss.CancelTimeout = 60;
                    ss.crequest = new VPCPOS.clsrequests()
                    {
                        msgTyp = VPCPOS.clsMessage.MsgType.DataTypeBehtaratinPayment,
                        bankId = 1,
                        POSSerialEnable = false,
                        POSSerialData = "",
                        terminalID = this.Terminal,
                        amount = amount.ToString(),
                        printStr = ""
                    };
                    // SendMessage blocks until the device answers or times out.
                    int result = ss.SendMessage(1);
                    // A return of 0 is the approved payment; any other is an error.
                    if (result == 0)
                    {
                        Publish("خرید موفق");
                        return;
                    }
                    string sMessage = "";
                    // Known codes map to fixed texts. Any other code shows its number, for example
                    // 42 gives "Communication Error => 42".
                    switch (result)
                    {
                        case 1:
                            sMessage = "Unknown message type."; break;
                        case 2:
                            sMessage = "Error code 2"; break;
                        case 3:
                            sMessage = "Error code 3"; break;
                        case 4:
                            sMessage = "Unauthenticated the POS user"; break;
                        case 5:
                            sMessage = "Error code 5"; break;
                        case 6:
                            sMessage = "Error code 6"; break;
                        case 7:
                            sMessage = "Error code 7"; break;
                        case 50:
                            sMessage = "ارسال فایل جدید مخرب"; break;
                        case 51:
                            sMessage = "اصلاح رمز POS"; break;
                        case 55:
                            sMessage = "تعداد دفعات وارد کردن رمز بیش از حد مجاز می باشد"; break;
                        case 57:
                            sMessage = "تراکنش جاری خاتمه یافت die POS is currently about to overflow. The instruction does not execute"; break;
                        case 98:
                            sMessage = "خطا در ارسال file جدید مخرب"; break;
                        case 99:
                            sMessage = "خطا در ارسال فایل اصلاح رمز POS"; break;
                        case 8:
                            sMessage = "Exception error occur"; break;
                        case 9:
                            sMessage = "Wrong code request"; break;
                        case 10:
                            sMessage = "Not enough bytes for CRC"; break;
                        case 11:
                            sMessage = "Bad answer!"; break;
                        case 12:
                            sMessage = "No Answer!"; break;
                        case 13:
                            sMessage = "تا چند دقیقه دیگر امکان پذیر می باشد"; break;
                        default:
                            sMessage = "Communication Error => " + result.ToString(); break;
                    }
                    // On the error path, IsRecievingData is set to 1 before the text is published.
                    if (ss.IsRecievingData != 1)
                    {
                        ss.IsRecievingData = 1;
                    }
                    Publish(sMessage);
                }
                catch (Exception e)
                {
                    Publish(e.Message);
                }
            });
            thread.Start();
        }
        #endregion
        #endregion

        #region متدهای مرتبط با ثبت - حذف و به روز کردن انواع پوز ها

        /// <summary>
        /// Opens the connection through Utils, reads every matching row, and closes
        /// DataHelper.MainConnection again. Each row becomes a full instance through CreateItem.
        /// </summary>
        public static List<Pos> GetList(bool? status, bool useDefaultOrder)
        {
            List<Pos> res = new List<Pos>();
            // The status filter is formatted into the SQL text from the bool value.
            Utils.OpenConnection();

            // When status is null, no filter is applied. The default order, Default descending,
            // puts the default terminal first; otherwise the rows come by ID.
            OleDbDataReader reader = new OleDbCommand("SELECT * FROM [Pos] " + (!status.HasValue ? "" : String.Format(@"WHERE [Status]={0}", status)) + (useDefaultOrder ? @" ORDER BY [Default] DESC" : @" ORDER BY [ID] ASC"), DataHelper.MainConnection).ExecuteReader();

            // Every row runs the full constructor, so each listed item builds its own SDK clients.
            while (reader.Read())
            {
                Pos item = CreateItem(reader);
                res.Add(item);
            }
            reader.Close();
            DataHelper.MainConnection.Close();
            return (res);
        }
        /// <summary>
        /// Returns null when no row has this ID.
        /// </summary>
        public static Pos Get(int id)
        {
            Pos res = null;
            Utils.OpenConnection();
            OleDbDataReader reader = new OleDbCommand(String.Format(@"SELECT * FROM [Pos] WHERE [ID]={0}", id), DataHelper.MainConnection).ExecuteReader();

            if (reader.Read())
            {
                res = CreateItem(reader);
            }
            reader.Close();
            DataHelper.MainConnection.Close();
            return (res);
        }
        /// <summary>
        /// Returns the first row with Default=1, or null when no row is marked.
        /// </summary>
        public static Pos GetDefault()
        {
            Pos res = null;
            Utils.OpenConnection();

            OleDbDataReader reader = new OleDbCommand(@"SELECT * FROM [Pos] WHERE [Default]=1", DataHelper.MainConnection).ExecuteReader();

            if (reader.Read())
            {
                res = CreateItem(reader);
            }
            reader.Close();
            DataHelper.MainConnection.Close();
            return (res);
        }
        /// <summary>
        /// The two updates run in this order so that at most one row stays marked. An ID that
        /// matches no row leaves none marked, and GetDefault then returns null. CurrentPos is not
        /// refreshed here.
        /// </summary>
        public static void SetDefault(int id)
        {
            Utils.OpenConnection();
            DataHelper.ExecuteCommand(@"UPDATE [Pos] SET [Default]=0");
            DataHelper.ExecuteCommand(String.Format(@"UPDATE [Pos] SET [Default]=1 WHERE [ID]={0}", id));
            DataHelper.MainConnection.Close();
        }
        /// <summary>
        /// Status is formatted into the SQL text from the bool value, as in GetList.
        /// </summary>
        public static void SetStatus(int id, bool status)
        {
            Utils.OpenConnection();
            DataHelper.ExecuteCommand(String.Format("UPDATE [Pos] SET [Status]={0} WHERE [ID]={1}", status, id));
            DataHelper.MainConnection.Close();
        }
        /// <summary>
        /// Insert sends the full field set, Default and Status included, and returns whatever
        /// InsertWithNewId returns.
        /// </summary>
        public static int Insert(Pos item)
        {
            // DataHelper puts the table name in brackets itself.
            int res = DataHelper.InsertWithNewId(CreateQueryFields(item, false), "Pos");
            return (res);
        }
        /// <summary>
        /// Update leaves out Default and Status, so those two change only through SetDefault and
        /// SetStatus.
        /// </summary>
        public static int Update(Pos item)
        {
            int res = DataHelper.UpdateRecordWithConnection(CreateQueryFields(item, true), "Pos");
            return (res);
        }
        public static void Delete(int id)
        {
            Utils.OpenConnection();
            DataHelper.ExecuteCommand(String.Format("DELETE FROM [Pos] WHERE [ID]={0}", id));
            DataHelper.MainConnection.Close();
        }
        /// <summary>
        /// The ID is passed so that the row being edited is not counted as its own duplicate.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            // Compares the trimmed name. name must not be null. DataHelper brackets the names itself.
            return DataHelper.HasRecord("Pos", "Name", name.Trim(), "ID", id);
        }
        #endregion

        #region اعلان و مقداردهی لیست های مورد نظر

        public static bool HasInitPos = false;
        public static string[] MethodList = { "سـيـســتـمـى", "اینـترنتـى" };
        /// <summary>
        /// The ids 1 to 8 in PosDeviceList are the DeviceID values SendToDevice dispatches on.
        /// </summary>
        public static PosDevice[] PosDeviceList = new PosDevice[]
        {
            new PosDevice(1, "مرکزپرداخت سپهر"),
            new PosDevice(2, "مرکزپرداخت پیشگامان"),
            new PosDevice(3, "مرکزپرداخت ماکمهون"),
            new PosDevice(4, "مرکزپرداخت پارسیان"),
            new PosDevice(5, "مرکزپرداخت سداد"),
            new PosDevice(6, "مرکزپرداخت پاسارگاد"),
            new PosDevice(7, "مرکزپرداخت سامان"),
            new PosDevice(8, "مرکزپرداخت آسان پرداخت")
        };
        #endregion

        #region متدهای کمکی کلاس

        /// <summary>
        /// The integer and bool columns are cast directly, so a null value in any of them throws
        /// InvalidCastException. Text columns go through ToString, which turns a null value into
        /// "".
        /// </summary>
        private static Pos CreateItem(OleDbDataReader reader)
        {
            Pos res = new Pos
            {
                ID = ((int)reader["ID"]),
                Name = reader["Name"].ToString(),
                MethodID = ((int)reader["MethodID"]),
                Terminal = reader["Terminal"].ToString(),
                Com = reader["Com"].ToString(),
                IP = reader["IP"].ToString(),
                ConType = ((int)reader["ConType"]),
                DeviceID = ((int)reader["DeviceID"]),
                PSPID = ((int)reader["PSPID"]),
                BankID = ((int)reader["BankID"]),
                Default = ((int)reader["Default"]),
                Status = ((bool)reader["Status"])
            };
            return (res);
        }

        /// <summary>
        /// Name, Com, IP and Terminal are trimmed before storing, so none of them may be null. When
        /// limited is true, Default and Status are left out, which keeps Update from changing them.
        /// </summary>
        private static List<DBQueryField> CreateQueryFields(Pos item, bool limited)
        {
            List<DBQueryField> res = new List<DBQueryField>
            {
                new DBQueryField("ID", item.ID, DBDataType.Integer),
                new DBQueryField("Name", item.Name.Trim(), DBDataType.String),
                new DBQueryField("MethodID", item.MethodID, DBDataType.Integer),
                new DBQueryField("PSPID", item.PSPID, DBDataType.Integer),
                new DBQueryField("DeviceID", item.DeviceID, DBDataType.Integer),
                new DBQueryField("ConType", item.ConType, DBDataType.Integer),
                new DBQueryField("Com", item.Com.Trim(), DBDataType.String),
                new DBQueryField("IP", item.IP.Trim(), DBDataType.String),
                new DBQueryField("BankID", item.BankID, DBDataType.Integer),
                new DBQueryField("Terminal", item.Terminal.Trim(), DBDataType.String)
            };
            if (!limited)
            {
                res.Add(new DBQueryField("Default", item.Default, DBDataType.Integer));
                res.Add(new DBQueryField("Status", item.Status, DBDataType.Boolean));
            }
            return (res);
        }
        #endregion
    }
}
