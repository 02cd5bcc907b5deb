using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace Utilities.Modem
{
    /// <summary>
    /// A Hayes modem on a serial port. In command mode each result line is raised on the status
    /// or error event; after CONNECT the received bytes are raised as data, one char per byte.
    /// Mono raises no SerialPort.DataReceived, so a background thread of its own reads the port,
    /// and every event comes from that thread.
    /// </summary>
    public class ModemControl
    {
        public event ModemDataReceivedEventHandler OnModemReceivedHandler;
        public event ModemErrorMessageEventHandler OnModemErrorHandler;
        public event ModemStatusMessageEventHandler OnModemStatusHandler;

        public string PortName { get; set; }
        public string OkReplyString { get { return "OK"; } }

        private volatile SerialPort port;
        private Thread reader;
        private bool dataMode;
        private bool skipLf;
        private StringBuilder line = new StringBuilder();

        /// <summary>
        /// Opens PortName and starts the reader. Throws when the port can't be opened.
        /// </summary>
        public void Open()
        {
            SerialPort p = new SerialPort(PortName);
            p.ReadTimeout = 100;
            p.Open();
            port = p;
            reader = new Thread(Read);
            reader.IsBackground = true;
            reader.Start(p);
        }

        /// <summary>
        /// Back to command mode with the line and the port buffers cleared.
        /// </summary>
        public void Initialise()
        {
            dataMode = false;
            line.Length = 0;
            port.DiscardInBuffer();
            port.DiscardOutBuffer();
        }

        public void InitModem()
        {
            port.Write(MC16.Properties.Settings.Default.ModemInitString + "\r");
        }

        public void Dial(string number)
        {
            port.Write("ATDT" + number + "\r");
        }

        /// <summary>
        /// Escapes to command mode with a guard time either side of +++, hangs up, and closes
        /// the port.
        /// </summary>
        public void Hangup()
        {
            SerialPort p = port;
            if (p == null) return;
            Thread.Sleep(1100);
            p.Write("+++");
            Thread.Sleep(1100);
            p.Write("ATH0\r");
            DeInitialise();
        }

        /// <summary>
        /// Stops the reader and closes the port; does nothing when the port is not open.
        /// </summary>
        public void DeInitialise()
        {
            SerialPort p = port;
            port = null;
            if (p == null) return;
            p.Close();
            // The reader leaves within one read timeout, unless it waits on a handler that waits
            // for this thread (FormMain's Invoke), so the wait is bounded.
            if (reader != Thread.CurrentThread) reader.Join(300);
        }

        /// <summary>
        /// Writes a frame: packet[2] bytes, the length with the LRC; the buffer's tail is not sent.
        /// </summary>
        public void ModemSend(object sender, byte[] packet)
        {
            port.Write(packet, 0, Math.Min(packet[2], packet.Length));
        }

        private void Read(object o)
        {
            SerialPort p = (SerialPort)o;
            byte[] buf = new byte[512];
            while (port == p)
            {
                try
                {
                    Received(buf, p.Read(buf, 0, buf.Length));
                }
                catch (TimeoutException)
                {
                }
                catch (Exception)
                {
                    // The port was closed under the reader or the line went away.
                    Thread.Sleep(100);
                }
            }
        }

        private void Received(byte[] buf, int count)
        {
            StringBuilder data = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                char c = (char)buf[i];
                // The LF that ends the CONNECT line is not data.
                bool skip = skipLf && c == '\n';
                skipLf = false;
                if (skip) continue;
                if (dataMode) data.Append(c);
                if (c != '\r' && c != '\n')
                {
                    // In data mode only a short line can still be a result.
                    if (line.Length < 40) line.Append(c);
                    continue;
                }
                string text = line.ToString().Trim();
                line.Length = 0;
                if (text.Length == 0 || (dataMode && text != "NO CARRIER")) continue;
                dataMode = false;
                Data(data);
                Result(text);
                skipLf = dataMode && c == '\r';
            }
            Data(data);
        }

        private void Data(StringBuilder data)
        {
            if (data.Length > 0 && OnModemReceivedHandler != null) OnModemReceivedHandler(this, data.ToString());
            data.Length = 0;
        }

        private void Result(string text)
        {
            if (text == "ERROR" || text == "NO CARRIER" || text == "BUSY" || text == "NO DIALTONE" || text == "NO ANSWER")
            {
                if (OnModemErrorHandler != null) OnModemErrorHandler(this, text);
                return;
            }
            if (text.StartsWith("CONNECT")) dataMode = true;
            if (OnModemStatusHandler != null) OnModemStatusHandler(this, text);
        }
    }
}
