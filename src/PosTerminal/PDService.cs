/*
 * Sends a payment request to a card terminal over either a TCP socket or a serial port, and
 * reports the outcome as text through ResponseEvent. MakeRequest turns the public properties into
 * a length-prefixed ASCII request, NewDeserialize parses the terminal's reply, and ResponseText on
 * the parsed result supplies the message handed to subscribers. The TCP path blocks the calling
 * thread until each reply arrives. The serial path returns at once and carries on in
 * SerialPort_DataReceived and, for a type-2 request, in Timer1_Tick; those two handlers share the
 * response field, which is cleared before each send and grows as reply chunks arrive. All request
 * properties should be set before SendRequest is called.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net;
using ValdaLor.Classes;

namespace PosTerminal
{
    partial class PosClient
    {
        /// <summary>
        /// Both connections are kept between calls: the serial port is created once and reopened on
        /// each send, while the socket is replaced on every TCP send.
        /// </summary>
        SerialPort serialPort = null;
        Socket socket = null;
        /// <summary>
        /// Reply text gathered so far; written by the TCP path, appended to by
        /// SerialPort_DataReceived, and read and cleared by Timer1_Tick.
        /// </summary>
        string response;

        public delegate void ResponseHandler(String response);

        /// <summary>
        /// Raised with display text, either a parsed reply's ResponseText or a fixed failure
        /// message.
        /// </summary>
        public event ResponseHandler ResponseEvent;

        /// <summary>
        /// Sent as-is in type-1 requests; it has no default, so it must be set before a type-1
        /// request is built, since MakeRequest reads its Length.
        /// </summary>
        public string Amount { get; set; }
        public string IpAddress { get; set; }
        public int TcpPort { get; set; }
        public int TransactionType { get; set; }
        public string Language { get; set; } = "";
        public int OtherAmount { get; set; } = 1;
        /// <summary>
        /// 1 sends a single request; 2 sends a type-2 request and, once its reply parses, a type-1
        /// request as follow-up, on either connection.
        /// </summary>
        public int RequestType { get; set; } = 1;
        public string SerialNumber { get; set; } = "";
        public string SerialPort { get; set; }
        public string TerminalId { get; set; } = "";
        public string MerchantId { get; set; } = "";
        public string PaymentId { get; set; } = "";
        public string BillId { get; set; } = "";
        public ConnectionType Connection { get; set; }

        public String Request { get; private set; }

        /// <summary>
        /// A Windows Forms timer, so Timer1_Tick runs on the UI thread once a second and only while
        /// a message loop is running.
        /// </summary>
        Timer timer = new Timer() { Interval = 1000 };

        public PosClient()
        {
            timer.Tick += Timer1_Tick;
        }

        /// <summary>
        /// Any Connection value other than TCP takes the serial path.
        /// </summary>
        public void SendRequest()
        {
            if (Connection == ConnectionType.TCP)
            {
                sendRequestOnSocket();
            }
            else
            {
                sendOnSerialPort();
            }
        }

        void sendOnSerialPort()
        {
            try
            {
                if (serialPort == null)
                {
                    // Opens at 115200 baud, 8 data bits, no parity and one stop bit, with RTS and
                    // DTR off; the DataReceived handler is attached only here, once.
                    serialPort = new SerialPort(SerialPort, 115200, Parity.None, 8, StopBits.One);
                    serialPort.DataReceived += SerialPort_DataReceived;
                    serialPort.RtsEnable = false;
                    serialPort.DtrEnable = false;
                    serialPort.ReadTimeout = 12000;
                }
                else
                {
                    try
                    {
                        // An existing port is closed first so the Open below does not fail on a
                        // port left open; errors from Close are ignored.
                        serialPort.Close();
                    }
                    catch { }
                }

                serialPort.Open();
                // Stale bytes from an earlier exchange are discarded and response cleared, so an
                // old reply cannot be parsed together with the new one.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                response = "";

                String request = MakeRequest(RequestType);

                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(request);
                serialPort.Write(buffer, 0, buffer.Length);
                // Only type 2 starts the timer; a type-1 exchange finishes entirely in
                // SerialPort_DataReceived.
                if (RequestType == 2)
                {
                    timer.Start();
                }
            }
            catch (Exception ex)
            {
                // A failure while opening, building or writing reports a fixed message through
                // OnResponse and closes the port.
                OnResponse("اطلاعات به دستگاه کارتخوان ارسال نشد");
                serialPort?.Close();
                return;
            }
        }

        /// <summary>
        /// Runs on a thread supplied by the serial port, not the UI thread, so ResponseEvent
        /// subscribers are called off the UI thread here. In a type-2 exchange the first reply is
        /// also raised here, and the port closed, before Timer1_Tick sends the follow-up.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The chunks are collected in response and parsed together. As in the timer tick, a
            // reply that does not parse yet is incomplete: the port stays open for the next chunk.
            string result = serialPort.ReadExisting();
            if (result != string.Empty)
            {
                response += result;
                NovinPosResponse deserialize = NewDeserialize(response);
                if (!deserialize.Valid)
                    return;
                OnResponse(deserialize.ResponseText);
            }
            // Reached after a reply parses or when a read returns nothing.
            serialPort.Close();
        }

        void sendRequestOnSocket()
        {
            try
            {
                // On the first call socket is still null; the exception that causes is swallowed
                // by the empty catch, as is any failure to disconnect.
                if (socket.Connected)
                { socket.Disconnect(true); socket.Close(); }
            }
            catch { }
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Parse(IpAddress), TcpPort);
            try
            {
                if (socket.Connected)
                {
                    socket.Disconnect(false);
                }
                // A connect failure reports a fixed message and ends the call before any request
                // is sent.
                socket.Connect(remoteEndPoint);
            }
            catch (Exception ex)
            {
                ResponseEvent("ارتباط با دستگاه کارتخوان برقرار نشد");
                return;
            }
            if (RequestType == 1)
            {
                // Type 1: one request, then one reply gathered over as many Receive calls as it
                // takes.
                socket.Blocking = true;
                socket.SendTimeout = 1000;
                socket.ReceiveTimeout = 20000;

                var request = MakeRequest(1);
                var buffer = System.Text.Encoding.ASCII.GetBytes(request);

                // Reply bytes accumulate here at offset k; once all 1024 bytes are used, Receive
                // is asked for zero bytes and returns 0, which ends the loop.
                byte[] bytIn = new byte[1024];
                try
                {
                    socket.Send(buffer);
                    // One Receive call returns only the bytes available at that moment, so the
                    // reply is read until it parses or the terminal closes the connection.
                    int k = 0, read;
                    NovinPosResponse deserialize;
                    do
                    {
                        read = socket.Receive(bytIn, k, bytIn.Length - k, SocketFlags.None);
                        k += read;

                        char[] chars = new char[k];

                        // The request goes out as ASCII but the reply is decoded as UTF-8,
                        // re-decoding all k bytes on each pass.
                        var d = System.Text.Encoding.UTF8.GetDecoder();
                        d.GetChars(bytIn, 0, k, chars, 0);

                        response = new string(chars);

                        deserialize = NewDeserialize(response);
                    } while (!deserialize.Valid && read > 0);
                    // If the terminal closes the connection before the reply parses, deserialize
                    // is an invalid result with ResponseCode 0, so subscribers get the
                    // default-branch text of ResponseText.
                    OnResponse(deserialize.ResponseText);
                }

                catch (SocketException ex)
                {
                    // Socket errors, including the 20-second receive timeout, go to a message box
                    // rather than to ResponseEvent.
                    MessageBox.Show(ex.Message);
                    socket.Close();
                    return;
                }
            }
            else if (RequestType == 2)
            {
                // Type 2: the type-2 request, then a type-1 follow-up on the same connection; each
                // reply is taken from a single Receive call.
                socket.Blocking = true;
                socket.SendTimeout = 5000;
                socket.ReceiveTimeout = 20000;

                var request = MakeRequest(2);
                var buffer = System.Text.Encoding.ASCII.GetBytes(request);

                // A send or receive that fails or times out ends the exchange as in type 1.
                try
                {
                    socket.Send(buffer);

                    // Built now but sent only after the first reply checks out.
                    request = MakeRequest(1);
                    buffer = System.Text.Encoding.ASCII.GetBytes(request);

                    byte[] bytIn = new byte[1024];
                    int k = socket.Receive(bytIn);

                    char[] chars = new char[k];

                    var d = System.Text.Encoding.UTF8.GetDecoder();
                    d.GetChars(bytIn, 0, k, chars, 0);

                    string response1 = new string(chars);
                    NovinPosResponse data = NewDeserialize(response1);
                    // An unparsable first reply or ResponseCode 99 shows the raw reply text in a
                    // message box and ends the exchange without the follow-up.
                    if (!data.Valid || data.ResponseCode == 99)
                    {
                        MessageBox.Show(response1);
                        if (socket.Connected)
                        {
                            socket.Disconnect(false);
                            socket.Close();
                        }
                        return;
                    }

                    // The same 1024-byte buffer and decoder are reused for the follow-up reply.
                    socket.Send(buffer);
                    k = socket.Receive(bytIn);

                    // The second reply gets an array of its own length.
                    chars = new char[k];
                    d.GetChars(bytIn, 0, k, chars, 0);

                    response = new string(chars);
                    data = NewDeserialize(response);
                    // The follow-up's result is raised even when it does not parse, in which case
                    // ResponseText gives the default text.
                    OnResponse(data.ResponseText);
                }
                catch (SocketException ex)
                {
                    MessageBox.Show(ex.Message);
                    socket.Close();
                    return;
                }
            }

            // Common teardown for both request types; any other RequestType value only connects
            // and disconnects.
            if (socket.Connected)
            {
                socket.Disconnect(false);
                socket.Close();
            }
        }

        /// <summary>
        /// Builds the ASCII request for the given type from the current property values. Type 2
        /// carries only the terminal id: TerminalId "1234" with OtherAmount 1 gives "007041234021"
        /// over TCP and "007041234011" over serial.
        /// </summary>
        string MakeRequest(int requestType)
        {
            if (requestType == 2)
            {
                if (Connection == ConnectionType.TCP)
                {
                    return "007" + TerminalId.Length.ToString("00") + TerminalId + "02" + OtherAmount.ToString();
                }
                return "007" + TerminalId.Length.ToString("00") + TerminalId + "01" + OtherAmount.ToString();
            }
            else
            {
                // Each variable field is sent as a two-digit length followed by the value, so
                // every value must be at most 99 characters. A field not set is sent empty ("00").
                // The leading type digit is the requestType argument, so the follow-up of a type-2
                // exchange goes as type 1.
                return "006"
                + requestType.ToString("0")
                + MerchantId.Length.ToString("00")
                + MerchantId
                + Amount.Length.ToString("00")
                + Amount
                + SerialNumber.Length.ToString("00")
                + SerialNumber
                + PaymentId.Length.ToString("00")
                + PaymentId
                + "0"
                + TransactionType.ToString("00")
                + BillId.Length.ToString("00")
                + BillId
                + Language.Length.ToString("00")
                + Language
                + TerminalId.Length.ToString("00")
                + TerminalId
                + "01"
                + OtherAmount.ToString("0");
            }
        }

        /// <summary>
        /// Parses the header "000000a" followed by eight fields, each a two-digit length and that
        /// many characters, in the order TerminalId, Stan, Rnn, BatchNumber, ResponseType,
        /// ResponseCode, Pan, Time. A reply too short for the next field, a non-numeric length or
        /// number, or a null argument throws inside the try and yields Valid false, which is how
        /// callers detect an incomplete reply. Characters after Time are ignored.
        /// </summary>
        NovinPosResponse NewDeserialize(String responseMessage)
        {
            NovinPosResponse responseData = new NovinPosResponse();
            int len;
            int position = 0;
            try
            {
                if (responseMessage.Substring(0, 7) != "000000a")
                {
                    responseData.Valid = false;
                    return responseData;
                }
                position += 7;

                // Example: after the header, "041234" gives TerminalId "1234" and moves position
                // from 7 to 13.
                len = ushort.Parse(responseMessage.Substring(position, 2));
                position += 2;
                responseData.TerminalId = responseMessage.Substring(position, len);
                position += len;

                len = ushort.Parse(responseMessage.Substring(position, 2));
                position += 2;
                responseData.Stan = responseMessage.Substring(position, len);
                position += len;
                len = ushort.Parse(responseMessage.Substring(position, 2));
                position += 2;
                responseData.Rnn = responseMessage.Substring(position, len);
                position += len;
                len = ushort.Parse(responseMessage.Substring(position, 2));
                position += 2;
                responseData.BatchNumber = responseMessage.Substring(position, len);
                position += len;
                len = ushort.Parse(responseMessage.Substring(position, 2));
                position += 2;
                // An empty field ("00") leaves ResponseType, and likewise ResponseCode, at 0.
                if (len > 0)
                    responseData.ResponseType = int.Parse(responseMessage.Substring(position, len));
                position += len;
                len = ushort.Parse(responseMessage.Substring(position, 2));
                position += 2;
                if (len > 0)
                    responseData.ResponseCode = int.Parse(responseMessage.Substring(position, len));
                position += len;
                len = ushort.Parse(responseMessage.Substring(position, 2));
                position += 2;
                responseData.Pan = responseMessage.Substring(position, len);
                position += len;
                len = ushort.Parse(responseMessage.Substring(position, 2));
                position += 2;
                responseData.Time = responseMessage.Substring(position, len);
                position += len;
                responseData.Valid = true;
            }
            catch
            {
                responseData.Valid = false;
            }
            return responseData;
        }

        void OnResponse(string text)
        {
            // With no subscribers the text is dropped.
            if (ResponseEvent == null)
                return;
            ResponseEvent(text);
        }

        /// <summary>
        /// Polls once a second during a type-2 serial exchange; while the first reply has not
        /// parsed, it returns and leaves the timer running.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            NovinPosResponse requestReply = NewDeserialize(response);
            if (!requestReply.Valid)
                return;
            timer.Stop();
            // Clearing response lets the follow-up reply accumulate from empty in
            // SerialPort_DataReceived.
            response = "";
            // ResponseCode 99 ends the exchange with no follow-up.
            if (requestReply.ResponseCode == 99)
            {
                timer.Stop();
                return;
            }
            // The follow-up is the type-1 request, written on the port that SerialPort_DataReceived
            // closed after the first reply, so it is opened again.
            String request = MakeRequest(1);
            Byte[] buffer = System.Text.Encoding.ASCII.GetBytes(request);
            serialPort.Open();
            serialPort.Write(buffer, 0, buffer.Length);
        }
    }
}

namespace ValdaLor.Classes
{
    /// <summary>
    /// Result of NewDeserialize; as a struct, its default has Valid false, ResponseCode 0 and null
    /// strings.
    /// </summary>
    public struct NovinPosResponse
    {
        public bool Valid;
        public string TerminalId;
        public string Rnn;
        public string Stan;
        public string BatchNumber;
        public string Pan;
        public int ResponseType;
        public int ResponseCode;
        public string Time;
        public string ResponseText
        {
            get
            {
                // Only codes 92, 1 and 99 have their own messages; every other value, including
                // the 0 of an unparsed reply, falls to the default text.
                switch (ResponseCode)
                {
                    case 92:
                        return "تراكنش با موفقيت انجام شد";
                    case 1:
                        return "تراكنش نا موفق است";
                    case 99:
                        return "عدم دسترسی به پاسخ تراکنش";
                    default:
                        return "پاسخ ناشناخته";
                }
            }
        }
    }
}
