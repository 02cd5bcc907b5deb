/*
 * Tests ModemControl against a pseudo-terminal pair made by socat: the modem opens one link, and
 * the test reads and writes the other through farIn and farOut. The modem's status, error and
 * received events are queued into three BlockingCollections, so the test thread can wait up to
 * five seconds for each with Take. Far reads an exact byte count under the same limit. Each fact
 * opens and initialises the modem before any traffic, and Dispose shuts the modem, closes the far
 * streams, kills socat and removes its links.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Utilities.Modem;
using Xunit;

namespace MC16.Tests
{
    /// <summary>
    /// ModemControl on one end of a socat pty pair, the test playing the modem on the other end.
    /// Run with LD_PRELOAD=stubs/bin/modemlines.so (a pty has no modem lines).
    /// </summary>
    public class ModemControlTests : IDisposable
    {
        /// <summary>
        /// One prefix per test instance; socat adds "A" for the modem's end and "B" for the test's
        /// end.
        /// </summary>
        private readonly string link = "/tmp/mc16-test-" + Guid.NewGuid().ToString("N");
        private readonly Process socat;
        private readonly FileStream farIn, farOut;
        private readonly ModemControl modem = new ModemControl();
        private readonly BlockingCollection<string> status = new BlockingCollection<string>();
        private readonly BlockingCollection<string> error = new BlockingCollection<string>();
        private readonly BlockingCollection<string> data = new BlockingCollection<string>();

        public ModemControlTests()
        {
            // Raw mode with echo off, so bytes cross the pair unchanged and nothing sent comes
            // back.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + link + "A pty,raw,echo=0,link=" + link + "B") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            try
            {
                // Waits up to 100 × 50 ms = 5 s for both links to appear; if they never do,
                // opening B throws and the catch below runs.
                for (int i = 0; i < 100 && !(File.Exists(link + "A") && File.Exists(link + "B")); i++) Thread.Sleep(50);
                // Mono's ReadWrite FileStream on a tty writes its read buffer back out: one stream each way.
                farIn = new FileStream(link + "B", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                farOut = new FileStream(link + "B", FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            }
            catch
            {
                // If the constructor fails, there is no object for Dispose to run on, so socat is
                // killed here before the exception is rethrown.
                socat.Kill();
                throw;
            }
            modem.PortName = link + "A";
            modem.OnModemStatusHandler += (s, m) => status.Add(m);
            modem.OnModemErrorHandler += (s, m) => error.Add(m);
            // Each event argument becomes one queue entry; received data may arrive split across
            // several entries.
            modem.OnModemReceivedHandler += (s, m) => data.Add(m);
        }

        public void Dispose()
        {
            modem.DeInitialise();
            farIn.Dispose();
            farOut.Dispose();
            socat.Kill();
            socat.WaitForExit(5000);
            // socat killed leaves its links behind.
            File.Delete(link + "A");
            File.Delete(link + "B");
        }

        private static string Chars(byte[] b)
        {
            // Maps each byte to the char of the same value, so bytes 0x80 to 0xFF compare equal to
            // the "\x.." chars in the test strings.
            return new string(b.Select(x => (char)x).ToArray());
        }

        /// <summary>
        /// The far end reads n bytes.
        /// </summary>
        private string Far(int n)
        {
            // The read runs on a task so that a stalled line fails the Assert after 5 s instead of
            // hanging the test. The loop stops at n bytes or when Read returns 0.
            Task<string> t = Task.Run(() =>
            {
                byte[] b = new byte[n];
                int got = 0, r = 1;
                while (got < n && r > 0) got += r = farIn.Read(b, got, n - got);
                return Chars(b);
            });
            Assert.True(t.Wait(5000), "the far end got too little");
            return t.Result;
        }

        private void Reply(string s)
        {
            // Each char is cut to one byte; every reply string used here has only chars below
            // 0x100.
            farOut.Write(s.Select(c => (byte)c).ToArray(), 0, s.Length);
            farOut.Flush();
        }

        private static string Take(BlockingCollection<string> q)
        {
            string s;
            Assert.True(q.TryTake(out s, 5000), "no event");
            return s;
        }

        [Fact]
        public void ConnectAsFormMainThenFramesBothWaysUnchanged()
        {
            modem.Open();
            modem.Initialise();
            modem.InitModem();
            // The init string is read from the same saved setting the modem sends, followed by a
            // carriage return.
            string init = MC16.Properties.Settings.Default.ModemInitString + "\r";
            Assert.Equal(init, Far(init.Length));
            Reply("\r\nOK\r\n");
            Assert.Equal(modem.OkReplyString, Take(status));
            modem.Dial("5551234");
            // "ATDT5551234\r" is exactly 12 bytes, so the read ends right at the end of the
            // command.
            Assert.Equal("ATDT5551234\r", Far(12));
            Reply("\r\nCONNECT 9600\r\n");
            Assert.Equal("CONNECT 9600", Take(status));

            // A 7-byte frame in a 16-byte buffer, then the same frame already trimmed: only
            // packet[2] bytes go on the line.
            byte[] frame = new byte[16] { 0x1B, 0x75, 7, 0x80, 0x0A, 0x0D, 0xFF, 0xEE, 0xEE, 0xEE, 0xEE, 0xEE, 0xEE, 0xEE, 0xEE, 0xEE };
            // The 16-byte buffer has packet[2] = 7, so only 7 bytes go out, the same as the
            // already-trimmed copy sent next; 14 bytes in all.
            modem.ModemSend(null, frame);
            modem.ModemSend(null, frame.Take(7).ToArray());
            string sent = Chars(frame.Take(7).ToArray());
            Assert.Equal(sent + sent, Far(14));

            // The reply contains CR, LF, 0x00 and high bytes; once connected, these must reach the
            // data event unchanged and not be taken as result lines.
            string back = "\x1B\x45\x06\x73\x80\xFF\x0D\x0A\xC3\x00\x7F";
            Reply(back);
            string got = "";
            while (got.Length < back.Length) got += Take(data);
            Assert.Equal(back, got);

            modem.Hangup();
            // "+++ATH0\r" is 8 bytes: the escape to command mode, then the hang-up command.
            Assert.Equal("+++ATH0\r", Far(8));
        }

        [Fact]
        public void ErrorAndNoCarrierReachTheErrorEvent()
        {
            modem.Open();
            modem.Initialise();
            Reply("\r\nERROR\r\n");
            Assert.Equal("ERROR", Take(error));
            Reply("\r\nCONNECT\r\n");
            Assert.Equal("CONNECT", Take(status));
            Reply("\r\nNO CARRIER\r\n");
            Assert.Equal("NO CARRIER", Take(error));
            // Back in command mode: OK is a result again, not data.
            Reply("\r\nOK\r\n");
            // After NO CARRIER, OK is reported on the status event again instead of the data
            // event.
            Assert.Equal("OK", Take(status));
        }

        [Fact]
        public void OpenThrowsWhenThePortIsMissing()
        {
            modem.PortName = link + "-none";
            // ThrowsAny accepts IOException or any subclass of it.
            Assert.ThrowsAny<IOException>(() => modem.Open());
        }
    }
}
