/*
 * Checks the packet layer and the panel model without a line. PacketProcessor's send event is
 * captured into sent, and the test answers each frame with a reply built from mem, a seeded random
 * array the size of the device map with a fixed status block. Each reply is fed back through
 * OnDataReceived. Frame builds panel frames using the processor's own calcCrc, and Reply picks the
 * answer from the request's type byte. Describe and Reads turn requests into short strings so
 * whole download sequences can be compared. The other facts call interface_Z16_v00 directly: field
 * encodings, XML save and load, and event times.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using interface_Z16;
using Utilities.Packet;
using Xunit;

namespace MC16.Tests
{
    /// <summary>
    /// PacketProcessor and interface_Z16_v00 as the program joins them: the test plays the panel,
    /// answering each frame the processor sends from a memory array of its own.
    /// </summary>
    public class PanelImageTests
    {
        /// <summary>
        /// The clock the test panel reports: Time in 2-second ticks of the day, Day as a day count.
        /// </summary>
        private const int Time = 30000, Day = 700;
        private readonly PacketProcessor proc = new PacketProcessor();
        private readonly List<byte[]> sent = new List<byte[]>();
        private readonly byte[] mem = new byte[Device_Map.map_EndImage];

        public PanelImageTests()
        {
            // A fixed seed gives the same memory on every run, so failures repeat.
            new Random(16).NextBytes(mem);
            // status block 746..777: areas, faults, version, zones open/alarm/bypassed, outputs
            new byte[] { 0x10, 0x11, 0x00, 0x10, 0x05, 1, 2, 0x03, 0x02, 0x02, 0x00, 0x01, 0x80, 0x10 }.CopyTo(mem, 746);
            proc.OnPacketSendHandler += (s, f) => sent.Add(f);
        }

        /// <summary>
        /// A frame from the panel: 1B 45 L type payload CRC, CRC over bytes 0..L-1 from 0.
        /// </summary>
        private string Frame(char type, byte[] payload, bool badCrc = false)
        {
            byte[] f = new byte[5 + payload.Length];
            f[0] = 0x1B;
            f[1] = 0x45;
            // The length byte counts every byte except the CRC: a 4-byte payload gives a 9-byte
            // frame with f[2] = 8.
            f[2] = (byte)(4 + payload.Length);
            f[3] = (byte)type;
            payload.CopyTo(f, 4);
            byte crc = 0;
            for (int i = 0; i < f.Length - 1; i++)
                crc = proc.calcCrc(crc, f[i]);
            // A bad CRC flips only the lowest bit, so the frame is otherwise valid.
            f[f.Length - 1] = (byte)(badCrc ? crc ^ 0x01 : crc);
            return new string(f.Select(b => (char)b).ToArray());
        }

        private byte[] Status()
        {
            return mem.Skip(Device_Map.status_start).Take(Device_Map.status_size).ToArray();
        }

        /// <summary>
        /// The test panel's answer to a frame the processor sent.
        /// </summary>
        private string Reply(byte[] f)
        {
            switch ((char)f[3])
            {
                case 'c':
                    // The start and length of a 'c' request are big-endian, so 746 arrives as 0x02
                    // 0xEA. The reply echoes those four bytes, then the memory range.
                    int start = f[4] * 256 + f[5], length = f[6] * 256 + f[7];
                    return Frame('c', f.Skip(4).Take(4).Concat(mem.Skip(start).Take(length)).ToArray());
                case 't':
                    // Both values are sent high byte first.
                    return Frame('t', new byte[] { Time >> 8, Time & 0xFF, Day >> 8, Day & 0xFF });
                default:    // 'l' sign-on accepted, 's' poll
                    return Frame('s', Status());
            }
        }

        private static string Describe(byte[] f)
        {
            return f[3] == 'c' ? string.Format("c{0},{1}", f[4] * 256 + f[5], f[6] * 256 + f[7]) : ((char)f[3]).ToString();
        }

        /// <summary>
        /// Splits a range into 64-byte reads with a shorter last one: Reads(0, 731) gives c0,64
        /// through c640,64 and then c704,27.
        /// </summary>
        private static List<string> Reads(int from, int to)
        {
            List<string> r = new List<string>();
            for (int i = from; i < to; i += 64)
                r.Add(string.Format("c{0},{1}", i, Math.Min(64, to - i)));
            return r;
        }

        [Fact]
        public void WholeDownloadFillsImageStatusAndEventLog()
        {
            interface_Z16_v00 panel = proc.localPanel;
            // Before any data, the model reports Unknown states, the system control colour and no
            // bypass.
            Assert.Equal("Unknown", panel.ZoneState(1));
            Assert.Equal(SystemColors.Control, panel.ZoneStateColour(1));
            Assert.Equal("Unknown", panel.SystemState());
            Assert.False(panel.isZoneBypassed(1));
            List<PacketMessageArgs> msgs = new List<PacketMessageArgs>();
            proc.OnPanelMessage += (s, e) => msgs.Add(e);

            // An 'i' frame starts the sign-on. Each reply makes the processor send its next frame,
            // so the loop answers sent[n] until the frame it reaches is the 's' poll.
            proc.OnDataReceived(this, Frame('i', new byte[2]));
            for (int n = 0; sent[n][3] != 's'; n++)
                proc.OnDataReceived(this, Reply(sent[n]));

            // Expected order: sign-on, status, configuration in 64-byte reads up to 731, time,
            // status again, the block at 2378, the event queue from 778 in 64-byte reads, then the
            // poll.
            List<string> want = new List<string> { "l", "c746,32" };
            want.AddRange(Reads(0, 731));
            want.Add("t");
            want.Add("c746,32");
            want.Add("c2378,34");
            want.AddRange(Reads(778, 2378));
            want.Add("s");
            Assert.Equal(want, sent.Select(Describe).ToList());
            Assert.Equal(new byte[] { 0x55, 0x55 }, sent[0].Skip(4).Take(2).ToArray());
            foreach (byte[] f in sent)
            {
                // exactly [2] bytes on the line; LRC = 0xFF - sum taken while [2] held L-1
                Assert.Equal(f[2], f.Length);
                // Worked case: if the bytes before the LRC sum to 0x120, then 0xFF − 0x11F =
                // −0x20, which as a byte is 0xE0.
                Assert.Equal((byte)(0xFF - (f.Take(f.Length - 1).Sum(b => b) - 1)), f[f.Length - 1]);
            }

            // Only the two ranges read from the panel are compared with mem.
            Assert.Equal(mem.Take(731), panel.panel_image.Take(731));
            Assert.Equal(mem.Skip(778), panel.panel_image.Skip(778));
            Assert.Equal(panel.panel_image, panel.reference_image);
            // The event queue is the 1600 bytes from 778, which is 25 full reads.
            Assert.Equal(mem.Skip(778).Take(1600), panel.eventq_image);
            Assert.Equal(Time, panel.panel_Time);
            Assert.Equal(Day, panel.panel_Day);
            Assert.NotEqual(DateTime.MinValue, panel.eventq_stamp);

            // One progress message per full 64-byte read, using integer division: the first is
            // 6400 / 731 = 8 percent, eleven in all.
            Assert.Equal(Enumerable.Range(1, 11).Select(k => k * 64 * 100 / 731),
                msgs.Where(m => m.Message == PanelMessage.PanelConfigurationLoading).Select(m => m.PercentComplete));
            // Here the first is 6400 / 1600 = 4 percent, twenty-four in all.
            Assert.Equal(Enumerable.Range(1, 24).Select(k => k * 64 * 100 / 1600),
                msgs.Where(m => m.Message == PanelMessage.PanelEventsLoading).Select(m => m.PercentComplete));
            Assert.Single(msgs, m => m.Message == PanelMessage.PanelConfigurationLoaded);
            Assert.Single(msgs, m => m.Message == PanelMessage.PanelEventsLoaded);

            Assert.Equal(new[] { "Armed", "Alarm", "Disarmed", "Armed" }, Enumerable.Range(1, 4).Select(panel.PartitionState));
            // zone 1 open+bypassed, 2 open+alarm, 3 closed, 10 open, 16 bypassed
            Assert.Equal(new[] { "Bypassed", "Alarm", "Closed", "Open", "Bypassed" }, new[] { 1, 2, 3, 10, 16 }.Select(panel.ZoneState));
            Assert.Equal(new[] { Color.Orange, Color.Red, Color.LimeGreen, Color.Yellow }, new[] { 1, 2, 3, 10 }.Select(panel.ZoneStateColour));
            Assert.True(panel.isZoneBypassed(16));
            Assert.False(panel.isZoneBypassed(9));
            Assert.Equal(new[] { "Off", "On" }, new[] { 1, 5 }.Select(panel.OutputState));
            Assert.Equal(Color.LimeGreen, panel.OutputStateColour(5));
            Assert.Equal("Mains, Phone Line", panel.SystemState());
        }

        [Fact]
        public void BadCrcIsDroppedAndWrongReplyTypeResends()
        {
            // noise that reads as a header with a length past the 128-byte buffer ends all the same
            proc.OnDataReceived(this, "\u001BE\u00C8" + new string('\0', 250) + Frame('i', new byte[2]));
            Assert.Single(sent);
            // A frame with a bad CRC causes no send.
            proc.OnDataReceived(this, Frame('s', Status(), true));
            Assert.Single(sent);

            proc.OnDataReceived(this, Reply(sent[0]));
            Assert.Equal("c746,32", Describe(sent[1]));
            // A 't' frame arriving while a 'c' reply is awaited makes the processor send the same
            // request again.
            proc.OnDataReceived(this, Frame('t', new byte[4]));
            Assert.Equal(3, sent.Count);
            Assert.Equal(sent[1], sent[2]);
            proc.OnDataReceived(this, Reply(sent[2]));
            // The correct reply lets the processor go on to the first configuration read.
            Assert.Equal("c0,64", Describe(sent[3]));
        }

        [Fact]
        public void EncodingsReadAndWriteTheirOwnBytes()
        {
            interface_Z16_v00 p = new interface_Z16_v00();
            // m is the model's own array, so the setters' writes can be seen through it.
            byte[] m = p.panel_image;

            // bit scheme: v/10 (+ index) is the byte, v%10 the bit; other bits kept
            m[5] = 0x81;
            // Index 5 picks byte 5 and the 2 picks bit 2: 0x81 | 0x04 = 0x85. The next call clears
            // bit 0, giving 0x84.
            p.setBool("map_ZoneAreas2", 5, true);
            Assert.Equal(0x85, m[5]);
            Assert.True(p.getBool("map_ZoneAreas2", 5));
            p.setBool("map_ZoneAreas0", 5, false);
            Assert.Equal(0x84, m[5]);
            p.setBool("map_AutoDisarmPrealert", true);
            Assert.Equal(0x80, m[552]);
            m[84] = 0x08;
            Assert.True(p.getBool("map_Misc_Options3"));
            Assert.False(p.getBool("map_Misc_Options2"));
            // The bit-index form takes the bit from its argument, so 3 sets 0x08 in byte 62.
            p.setBoolBitIx("map_Output_Events_Duress", 3, true);
            Assert.Equal(0x08, m[62]);
            Assert.True(p.getBoolBitIx("map_Output_Events_Duress", 3));

            // phone and PIN: two digits a byte, 0 stored as 0xA, a 0 nibble ends, the rest cleared
            p.setPhoneNumber("map_Phone_Number2", "99999999999999999999");
            p.setPhoneNumber("map_Phone_Number2", "0415 902");
            // The space is skipped; each 0 becomes A, so 0,4,1,5,9,0,2 pack as A4 15 9A 2, and the
            // 0 nibble after the last digit ends the number.
            Assert.Equal(new byte[] { 0xA4, 0x15, 0x9A, 0x20, 0, 0, 0, 0, 0, 0 }, m.Skip(95).Take(10));
            Assert.Equal("0415902", p.getPhoneNumber("map_Phone_Number2"));
            m[96] = 0x30;
            // Writing 0x30 into the second byte puts a 0 nibble after the 3, so reading stops
            // there and gives "043".
            Assert.Equal("043", p.getPhoneNumber("map_Phone_Number2"));
            // The offset 4 × 3 = 12 moves the PIN to byte 168; "1050" packs as 1A 5A, and the rest
            // of its four bytes is cleared.
            p.setPinCode("map_User_Code", 4 * 3, "1050");
            Assert.Equal(new byte[] { 0x1A, 0x5A, 0, 0 }, m.Skip(156 + 12).Take(4));
            Assert.Equal("1050", p.getPinCode("map_User_Code", 12));
            p.setPinCode("map_User_Code", 0, "12345678");
            Assert.Equal("12345678", p.getPinCode("map_User_Code"));

            // BCD time hh:mm, BCD word high byte first; unfinished text changes nothing
            p.setBCDTime("map_TestTime", "23:45");
            Assert.Equal(new byte[] { 0x23, 0x45 }, m.Skip(382).Take(2));
            // "1 :30" is not a full time, so the 23:45 written before stays.
            p.setBCDTime("map_TestTime", "1 :30");
            Assert.Equal("23:45", p.getBCDTime("map_TestTime"));
            p.packHexWord("map_Microcom_Code", "1234");
            Assert.Equal(new byte[] { 0x12, 0x34 }, m.Skip(362).Take(2));
            Assert.Equal("1234", p.getBCDWord("map_Microcom_Code"));

            // nibble: low 4 bits, high 4 kept
            m[406] = 0xB0;
            p.setNibble("map_ExitDelayA", 7);
            Assert.Equal(0xB7, m[406]);
            // Only the low 4 bits of 0x1C are stored, at index 3 of the field: byte 428 becomes
            // 0x0C, which reads back as 12.
            p.setNibble("map_Debounce_Time", 3, 0x1C);
            Assert.Equal(0x0C, m[428]);
            Assert.Equal(12, p.getNibble("map_Debounce_Time", 3));
            p.packNibble("map_ExitDelayA", "e");
            Assert.Equal(0xBE, m[406]);

            // CID byte: the last two hex digits, after a mask literal
            p.packCidByte("map_CidZone3", "Z3A");
            Assert.Equal(0x3A, m[586]);
            // "Z3" has too few hex digits, so the byte keeps 0x3A.
            p.packCidByte("map_CidZone3", "Z3");
            Assert.Equal("3A", p.getHexByte("map_CidZone3"));
            Assert.Equal("A", p.getHexNibble("map_CidZone3"));

            // client file: one Panel_Image element of upper-case hex, read back into both images
            StringWriter sw = new StringWriter();
            // The wrapper mirrors a client file: an Output_Names element, then Device_Data holding
            // what SavePanelData writes.
            XmlTextWriter w = new XmlTextWriter(sw);
            w.WriteStartElement("Document");
            w.WriteElementString("Output_Names", "");
            w.WriteStartElement("Device_Data");
            p.SavePanelData(w);
            w.WriteEndElement();
            w.WriteEndElement();
            w.Close();
            Assert.Contains("<Panel_Image>" + BitConverter.ToString(m).Replace("-", "") + "</Panel_Image>", sw.ToString());
            interface_Z16_v00 q = new interface_Z16_v00();
            XmlReader r = XmlReader.Create(new StringReader(sw.ToString()));
            // The reader is placed on Output_Names before LoadPanelData, which then finds the
            // image further on.
            r.ReadToFollowing("Output_Names");
            q.LoadPanelData(r);
            Assert.Equal(m, q.panel_image);
            // Loading fills both images, so a freshly opened file has nothing marked as changed.
            Assert.Equal(m, q.reference_image);
        }

        [Fact]
        public void EventTimeCountsBackFromThePanelClock()
        {
            interface_Z16_v00 p = new interface_Z16_v00();
            p.eventq_stamp = new DateTime(2024, 5, 10, 1, 0, 0);
            p.panel_Time = 1800;    // 01:00 in 2-second ticks
            p.panel_Day = 500;
            // item 2: day 499 at 23:00; item 3: day 497 at 00:30:02
            new byte[] { 0, 4, 2, 1, 41400 >> 8, 41400 & 0xFF, 499 >> 8, 499 & 0xFF }.CopyTo(p.eventq_image, 32);
            new byte[] { 0, 4, 2, 1, 901 >> 8, 901 & 0xFF, 497 >> 8, 497 & 0xFF }.CopyTo(p.eventq_image, 48);
            // Day 499 is one day before the panel's day 500, so 23:00 falls on the day before the
            // stamp's date.
            Assert.Equal(new DateTime(2024, 5, 9, 23, 0, 0), p.getEventDateTime(2));
            // 901 ticks is 1802 s, which is 00:30:02; day 497 is three days back, on May 7.
            Assert.Equal(new DateTime(2024, 5, 7, 0, 30, 2), p.getEventDateTime(3));
        }
    }
}
