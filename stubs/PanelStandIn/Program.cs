// Stand-in for the Hayes modem and the 16-zone alarm panel behind it, devices these machines lack.
// Not a rebuild of either: it plays both on the far end of the pty line pair so that MC16's own
// ModemControl, PacketProcessor and interface_Z16_v00 run for real. Every answer is computed from
// its own state: a 2412-byte memory (status block 746..777, event log 778..2377) and a clock.
// Usage: mono PanelStandIn.exe [--line /tmp/mc16-line] [--phone 5551234] [--file client.mc16] [--pin 1234]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;

namespace PanelStandIn
{
    /// <summary>
    /// Plays the modem (AT command lines, then data mode) and the panel (frames) on one line.
    /// </summary>
    internal class Program
    {
        const int Status = 746, Log = 778, PinAt = 362;
        static byte[] mem = new byte[2412];
        static BlockingCollection<byte> input = new BlockingCollection<byte>();
        static FileStream output;
        static string phone = "5551234";
        static StringBuilder command = new StringBuilder();
        static List<byte> frame = new List<byte>();
        static bool online, signedOn, pollShown;
        static int wrongPins, plusCount, nextEvent;
        static double clockAt;              // panel clock: seconds since 1 Jan 2000 at clockRef
        static DateTime clockRef, delayedAt, escapeAt;
        static byte[] delayed;              // reply held back until delayedAt ('s' poll, 'i' after CONNECT)

        static void Main(string[] args)
        {
            string line = "/tmp/mc16-line", file = null, pin = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--line") line = args[i + 1];
                if (args[i] == "--phone") phone = args[i + 1];
                if (args[i] == "--file") file = args[i + 1];
                if (args[i] == "--pin") pin = args[i + 1];
            }
            if (file != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                string hex = doc.GetElementsByTagName("Panel_Image")[0].InnerText.Trim();
                for (int i = 0; i < mem.Length && 2 * i + 1 < hex.Length; i++)
                    mem[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            }
            pin = pin ?? (file == null ? "1234" : null);
            if (pin != null)
            {
                mem[PinAt] = Convert.ToByte(pin.Substring(0, 2), 16);      // BCD: "1234" is 0x12 0x34
                mem[PinAt + 1] = Convert.ToByte(pin.Substring(2, 2), 16);
            }
            mem[Status + 5] = 1;            // firmware version 1.00
            mem[Status + 6] = 0;
            // The next event goes into the first empty slot, else over the oldest one.
            for (int i = 1; i < 100; i++)
                if (Age(i) < Age(nextEvent)) nextEvent = i;
            clockRef = DateTime.Now;
            clockAt = (clockRef - new DateTime(2000, 1, 1)).TotalSeconds;

            FileStream inStream = new FileStream(line, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(line, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            Thread reader = new Thread(() =>
            {
                byte[] buf = new byte[256];
                while (true)
                {
                    int n = inStream.Read(buf, 0, buf.Length);
                    if (n <= 0) Thread.Sleep(50);
                    for (int i = 0; i < n; i++) input.Add(buf[i]);
                }
            });
            reader.IsBackground = true;
            reader.Start();
            Print(string.Format("stand-in on {0}, phone {1}, PIN {2:X2}{3:X2}, memory from {4}, clock {5} day {6}",
                line, phone, mem[PinAt], mem[PinAt + 1], file ?? "zeros", Time(), Day()));

            while (true)
            {
                DateTime due = delayed != null ? delayedAt : plusCount == 3 ? escapeAt : DateTime.MaxValue;
                int wait = due == DateTime.MaxValue ? -1 : Math.Max(0, (int)(due - DateTime.Now).TotalMilliseconds);
                byte b;
                if (wait != 0 && input.TryTake(out b, wait))
                {
                    if (online) Data(b);
                    else Command(b);
                }
                else if (delayed != null)
                {
                    Send(delayed);
                    delayed = null;
                }
                else if (plusCount == 3)
                {
                    plusCount = 0;
                    // After +++ the call is not kept for a later ATO here, since ATO only gets OK
                    // and data mode does not resume, while a Hayes modem stays on the call and
                    // goes back online on ATO.
                    online = false;
                    Print("+++ -> OK, command mode");
                    Reply("OK");
                }
            }
        }

        /// <summary>
        /// Command mode: collects a CR-terminated line and answers an AT command.
        /// </summary>
        static void Command(byte b)
        {
            if (b != '\r')
            {
                if (b != '\n') command.Append((char)b);
                return;
            }
            string c = command.ToString().ToUpperInvariant().Trim();
            command.Length = 0;
            if (!c.Contains("AT")) return;
            c = c.Substring(c.IndexOf("AT"));      // bytes left over from a call are dropped
            if (online) Print("AT line in data mode -> call dropped");
            // Any AT line ends the call here, not only ATH, whereas a Hayes modem in data mode
            // passes such text through as data until it has been escaped to command mode.
            online = false;
            // Every AT line other than a matching ATD gets OK here, whatever its command, while a
            // Hayes modem answers ERROR to a command it does not know.
            string result = "OK";
            if (c.StartsWith("ATD"))
            {
                // Dialling succeeds only when the dialled digits equal those of --phone and gives
                // NO ANSWER otherwise, unlike a real modem, which dials any number.
                result = "NO ANSWER";
                if (new string(c.Where(char.IsDigit).ToArray()) == new string(phone.Where(char.IsDigit).ToArray()))
                {
                    // The connect speed is fixed at 2400 here, while a Hayes modem reports the
                    // rate it negotiated with the far end.
                    result = "CONNECT 2400";
                    online = true;
                    signedOn = false;
                    wrongPins = 0;
                    frame.Clear();
                    Later(Frame('i', 0, 0), 500);      // the panel speaks first once the line is up
                }
            }
            Print(c + " -> " + result + (c.StartsWith("ATH") ? ", hung up" : ""));
            Reply(result);
        }

        /// <summary>
        /// Data mode: +++ (then a guard time before OK), or a frame 1B 'u' L type .. LRC.
        /// </summary>
        static void Data(byte b)
        {
            if (plusCount == 3) return;             // escape pending: no more frames are taken
            if (frame.Count == 0 && b == '+')
            {
                if (++plusCount == 3)
                {
                    // Only a 500 ms silence after the third plus is waited for here, and no
                    // silence before the first plus is checked, unlike a Hayes modem, which needs
                    // its guard time (register S12, one second by default) both before and after
                    // +++.
                    escapeAt = DateTime.Now.AddMilliseconds(500);
                    delayed = null;
                }
                return;
            }
            plusCount = 0;
            if (frame.Count == 0 && b != 0x1B)
            {
                // An AT line between frames means the program lost the call without hanging up (a
                // real modem sees DTR drop, a pty has none): the call ends and the line is a command.
                Command(b);
                return;
            }
            frame.Add(b);
            if (frame.Count == 2 && b != 'u')
            {
                frame.Clear();
                if (b == 0x1B) frame.Add(b);
            }
            if (frame.Count < 3 || frame.Count < frame[2]) return;
            byte[] p = frame.ToArray();
            frame.Clear();
            byte lrc = 0xFF;                        // 0xFF - sum of the bytes before it, [2] taken as L-1
            for (int i = 0; i < p.Length - 1; i++) lrc -= p[i];
            if (p.Length < 4 || (byte)(lrc + 1) != p[p.Length - 1])
                Print("frame with bad LRC dropped");
            else
                Take(p);
        }

        /// <summary>
        /// Answers one good frame from the panel's own state, and changes that state.
        /// </summary>
        static void Take(byte[] p)
        {
            char type = (char)p[3];
            int start = p.Length > 7 ? p[4] * 256 + p[5] : 0, length = p.Length > 7 ? p[6] * 256 + p[7] : 0;
            string done = "";
            if (type != 's') pollShown = false;
            if (delayed != null) Send(delayed);     // a held reply goes out before the next one
            delayed = null;
            if (!signedOn && type != 'l')
            {
                Print("'" + type + "' before sign-on -> 'i'");
                Send(Frame('i', 0, 0));
                return;
            }
            switch (type)
            {
                case 'l':
                    done = string.Format("sign-on PIN {0:X2}{1:X2} -> ", p[4], p[5]);
                    if (p[4] == mem[PinAt] && p[5] == mem[PinAt + 1])
                    {
                        signedOn = true;
                        Print(done + "accepted, status sent");
                        Send(Frame('s', Slice(Status, 32)));
                    }
                    else if (++wrongPins < 3)
                    {
                        Print(done + "wrong (" + wrongPins + " of 3), 'i' sent");
                        Send(Frame('i', 0, 0));
                    }
                    else
                    {
                        Print(done + "wrong (3 of 3), NO CARRIER");
                        online = false;
                        Reply("NO CARRIER");
                    }
                    break;
                case 's':
                    if (!pollShown) Print("status poll -> status block (repeated polls not shown)");
                    pollShown = true;
                    Later(Frame('s', Slice(Status, 32)), 300);
                    break;
                case 'c':
                    Print(string.Format("read {0}..{1} ({2} bytes)", start, start + length - 1, length));
                    Send(Frame('c', p.Skip(4).Take(4).Concat(Slice(start, length)).ToArray()));
                    break;
                case 'e':
                    int changed = 0;
                    for (int i = 0; i < length && start + i < mem.Length; i++)
                    {
                        if (mem[start + i] != p[8 + i]) changed++;
                        mem[start + i] = p[8 + i];
                    }
                    Print(string.Format("write {0}..{1} ({2} bytes) -> {3} bytes changed{4}",
                        start, start + length - 1, length, changed, Event(24, "Program Mode Entered", 0, 0)));
                    Send(Frame('e', p[4], p[5], p[6], p[7]));
                    break;
                case 'a':
                    for (int n = 1; n <= 4; n++)
                    {
                        int bit = 1 << (n - 1), a = Status + n - 1;
                        if ((p[4] & bit) != 0 && (mem[a] & 0x10) == 0)
                        {
                            mem[a] |= 0x10;
                            done += ", area " + n + " armed" + Event(43, "Closing", 0, n);
                        }
                        if ((p[5] & bit) != 0 && (mem[a] & 0x10) != 0)
                        {
                            mem[a] &= 0xEF;
                            done += ", area " + n + " disarmed" + Event(26, "Opening", 0, n);
                        }
                    }
                    Print(string.Format("arm areas 0x{0:X2} disarm areas 0x{1:X2} -> {2}", p[4], p[5],
                        done == "" ? "no change" : done.Substring(2)));
                    Send(Frame('a', Slice(Status, 4)));
                    break;
                case 'b':
                    int zone = p[4] + 1, z = Status + 11 + (zone - 1) / 8, zbit = 1 << ((zone - 1) % 8);
                    done = "no such zone";
                    if (zone <= 16)
                    {
                        mem[z] ^= (byte)zbit;
                        done = (mem[z] & zbit) != 0 ? "zone " + zone + " bypassed" + Event(4, "Zone Bypass", zone, 0)
                            : "zone " + zone + " bypass removed" + Event(34, "Restored Zone Bypass", zone, 0);
                    }
                    Print("bypass toggle zone " + zone + " -> " + done);
                    Send(Frame('b', Slice(Status + 11, 2)));
                    break;
                case 'o':
                    int was = mem[Status + 13];
                    mem[Status + 13] = (byte)((was | p[4]) & ~p[5]);
                    Print(string.Format("outputs on 0x{0:X2} off 0x{1:X2} -> outputs on 0x{2:X2}, were 0x{3:X2}",
                        p[4], p[5], mem[Status + 13], was));
                    Send(Frame('o', mem[Status + 13]));
                    break;
                case 't':
                    if (p.Length >= 7)
                    {
                        clockAt = (p.Length >= 9 ? p[6] * 256 + p[7] : Day()) * 86400.0 + (p[4] * 256 + p[5]) * 2;
                        clockRef = DateTime.Now;
                        Print("set time " + Time() + " -> clock set, day " + Day() + Event(25, "Clock adjusted", 0, 0));
                    }
                    else
                        Print("time request -> " + Time() + " day " + Day());
                    Send(Frame('t', (byte)(Ticks() >> 8), (byte)Ticks(), (byte)(Day() >> 8), (byte)Day()));
                    break;
                case 'R':
                    Print("restart -> 'i' sent (reset, no crash)");
                    Send(Frame('i', 0, 1));
                    break;
                default:
                    Print("unknown frame '" + type + "' ignored");
                    break;
            }
        }

        /// <summary>
        /// Records an event in the next slot of the ring of 100: [1] code, [2] zone or user, [3] area,
        /// [4..5] ticks, [6..7] day.
        /// </summary>
        static string Event(int code, string name, int zone, int area)
        {
            int a = Log + 16 * nextEvent, ticks = Ticks(), day = Day();
            Array.Clear(mem, a, 16);
            new byte[] { 0, (byte)code, (byte)zone, (byte)area, (byte)(ticks >> 8), (byte)ticks, (byte)(day >> 8), (byte)day }.CopyTo(mem, a);
            string s = string.Format(", event {0} {1} in slot {2}", code, name, nextEvent);
            nextEvent = (nextEvent + 1) % 100;
            return s;
        }

        static long Age(int slot)
        {
            int a = Log + 16 * slot;
            return mem[a + 1] == 0 ? -1 : ((long)(mem[a + 6] * 256 + mem[a + 7]) << 16) + mem[a + 4] * 256 + mem[a + 5];
        }

        /// <summary>
        /// 1B 45 L type payload.. CRC; L = bytes before the CRC; CRC as PacketProcessor.calcCrc.
        /// </summary>
        static byte[] Frame(char type, params byte[] payload)
        {
            byte[] f = new byte[] { 0x1B, 0x45, (byte)(4 + payload.Length), (byte)type }.Concat(payload).Concat(new byte[1]).ToArray();
            int crc = 0;
            for (int i = 0; i < f.Length - 1; i++)
                for (int bit = 0, data = f[i]; bit < 8; bit++, data >>= 1)
                    crc = ((crc ^ data) & 1) != 0 ? (crc >> 1) ^ 0x8C : crc >> 1;
            f[f.Length - 1] = (byte)crc;
            return f;
        }

        static byte[] Slice(int start, int length)
        {
            return Enumerable.Range(start, length).Select(i => i < mem.Length ? mem[i] : (byte)0).ToArray();
        }

        static double Clock()
        {
            return clockAt + (DateTime.Now - clockRef).TotalSeconds;
        }

        static int Ticks()
        {
            return (int)(Clock() % 86400) / 2;
        }

        static int Day()
        {
            return (int)(Clock() / 86400);
        }

        static string Time()
        {
            return TimeSpan.FromSeconds(Ticks() * 2).ToString();
        }

        static void Later(byte[] f, int ms)
        {
            delayed = f;
            delayedAt = DateTime.Now.AddMilliseconds(ms);
        }

        static void Reply(string text)
        {
            Send(Encoding.ASCII.GetBytes("\r\n" + text + "\r\n"));
        }

        static void Send(byte[] data)
        {
            output.Write(data, 0, data.Length);
            output.Flush();
        }

        static void Print(string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + text);
        }
    }
}
