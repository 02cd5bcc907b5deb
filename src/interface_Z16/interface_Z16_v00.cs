using System;
using System.Drawing;
using System.Text;

namespace interface_Z16
{
    ///<summary>
    /// The panel memory image: the configuration as edited and as the panel has it, the status
    /// block, the event log and the panel clock. Fields are found through Device_Mapper keys.
    ///</summary>
    class interface_Z16_v00
    {
        public byte[] panel_image, reference_image, panel_validData, eventq_image, panel_state;
        public DateTime eventq_stamp;
        public UInt16 panel_Time, panel_Day;

        private Device_Mapper map = new Device_Mapper();

        private static string[] zoneText = { "Unknown", "Closed", "Open", "Bypassed", "Alarm" };
        private static Color[] zoneColour = { SystemColors.Control, Color.LimeGreen, Color.Yellow, Color.Orange, Color.Red };
        private static string[] outputText = { "Unknown", "Off", "On" };
        private static Color[] outputColour = { SystemColors.Control, Color.Silver, Color.LimeGreen };
        private static string[] faultText = { "Mains", "Battery", "Phone Line", "Aux Power" };

        public interface_Z16_v00()
        {
            clear();
        }

        /// <summary>
        /// Empties the images, the event log and the status, as before any download.
        /// </summary>
        public void clear()
        {
            panel_image = new byte[Device_Map.map_EndImage];
            reference_image = new byte[Device_Map.map_EndImage];
            panel_validData = new byte[Device_Map.map_EndImage];
            eventq_image = new byte[Device_Map.eventq_size];
            panel_state = new byte[0];
            eventq_stamp = DateTime.MinValue;
            panel_Time = 0;
            panel_Day = 0;
        }

        #region Download

        /// <summary>
        /// Takes length bytes of buf from offset as memory start.. into both images and marks them
        /// valid; bytes of the event log also go into eventq_image.
        /// </summary>
        public void config_downloaded_block(byte[] buf, int offset, int start, int length)
        {
            for (int i = 0; i < length; i++)
            {
                int a = start + i;
                panel_image[a] = reference_image[a] = buf[offset + i];
                panel_validData[a] = 1;
                if (a >= Device_Map.eventq_start && a < Device_Map.recall_start)
                    eventq_image[a - Device_Map.eventq_start] = buf[offset + i];
            }
        }

        /// <summary>
        /// Keeps the header and the 32-byte status block of an 's' reply: panel_state[4+k] = block[k].
        /// </summary>
        public void panel_state_downloaded(byte[] buf)
        {
            panel_state = new byte[4 + Device_Map.status_size];
            Array.Copy(buf, panel_state, panel_state.Length);
        }

        public bool isPanelDownloaded()
        {
            return validCount(Device_Map.config_start, Device_Map.config_size) == Device_Map.config_size;
        }

        public UInt16 percentDownloaded()
        {
            return (UInt16)(validCount(Device_Map.config_start, Device_Map.config_size) * 100 / Device_Map.config_size);
        }

        public UInt16 percentEventQDownloaded()
        {
            return (UInt16)(validCount(Device_Map.eventq_start, Device_Map.eventq_size) * 100 / Device_Map.eventq_size);
        }

        private int validCount(int start, int size)
        {
            int n = 0;
            for (int i = start; i < start + size; i++)
                n += panel_validData[i];
            return n;
        }

        #endregion

        #region Status

        /// <summary>
        /// Bit n-1 (n counted from 1) of the status bytes from block byte k on.
        /// </summary>
        private bool stateBit(int k, int n)
        {
            return (panel_state[4 + k + (n - 1) / 8] & (1 << ((n - 1) % 8))) != 0;
        }

        public string PartitionState(int n)
        {
            if (panel_state.Length == 0) return "Unknown";
            byte b = panel_state[4 + n - 1];
            if ((b & 0x01) != 0) return "Alarm";
            return (b & 0x10) != 0 ? "Armed" : "Disarmed";
        }

        /// <summary>
        /// 0 unknown, 1 closed, 2 open, 3 bypassed, 4 alarm.
        /// </summary>
        private int zoneCode(int n)
        {
            if (panel_state.Length == 0) return 0;
            if (stateBit(9, n)) return 4;
            if (stateBit(11, n)) return 3;
            return stateBit(7, n) ? 2 : 1;
        }

        public string ZoneState(int n)
        {
            return zoneText[zoneCode(n)];
        }

        public Color ZoneStateColour(int n)
        {
            return zoneColour[zoneCode(n)];
        }

        private int outputCode(int n)
        {
            if (panel_state.Length == 0) return 0;
            return stateBit(13, n) ? 2 : 1;
        }

        public string OutputState(int n)
        {
            return outputText[outputCode(n)];
        }

        public Color OutputStateColour(int n)
        {
            return outputColour[outputCode(n)];
        }

        /// <summary>
        /// "Normal", or the faults present, e.g. "Mains, Battery".
        /// </summary>
        public string SystemState()
        {
            if (panel_state.Length == 0) return "Unknown";
            string s = string.Empty;
            for (int i = 0; i < faultText.Length; i++)
                if ((panel_state[4 + 4] & (1 << i)) != 0)
                    s += (s.Length > 0 ? ", " : "") + faultText[i];
            return s.Length > 0 ? s : "Normal";
        }

        public bool isZoneBypassed(int zone)
        {
            return panel_state.Length > 0 && stateBit(11, zone);
        }

        /// <summary>
        /// When event item happened: its ticks [4..5] and day [6..7] against the panel clock read
        /// when the log was stamped.
        /// </summary>
        public DateTime getEventDateTime(int item)
        {
            int ticks = eventq_image[16 * item + 4] * 256 + eventq_image[16 * item + 5];
            int day = eventq_image[16 * item + 6] * 256 + eventq_image[16 * item + 7];
            return eventq_stamp.AddDays(day - panel_Day).AddSeconds(2.0 * (ticks - panel_Time));
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Bit scheme: key value v names byte v/10 (+ index), bit v%10.
        /// </summary>
        public bool getBool(string key)
        {
            return getBool(key, 0);
        }

        public bool getBool(string key, int index)
        {
            int v = map.Locate(key);
            return getBit(v / 10 + index, v % 10);
        }

        public void setBool(string key, bool value)
        {
            setBool(key, 0, value);
        }

        public void setBool(string key, int index, bool value)
        {
            int v = map.Locate(key);
            setBit(v / 10 + index, v % 10, value);
        }

        /// <summary>
        /// Byte v, bit given by the caller.
        /// </summary>
        public bool getBoolBitIx(string key, int bit)
        {
            return getBit(map.Locate(key), bit);
        }

        public void setBoolBitIx(string key, int bit, bool value)
        {
            setBit(map.Locate(key), bit, value);
        }

        private bool getBit(int a, int bit)
        {
            return (panel_image[a] & (1 << bit)) != 0;
        }

        private void setBit(int a, int bit, bool value)
        {
            if (value)
                panel_image[a] |= (byte)(1 << bit);
            else
                panel_image[a] &= (byte)~(1 << bit);
        }

        public int getNibble(string key)
        {
            return getNibble(key, 0);
        }

        public int getNibble(string key, int index)
        {
            return panel_image[map.Locate(key) + index] & 0x0F;
        }

        public void setNibble(string key, byte value)
        {
            setNibble(key, 0, value);
        }

        /// <summary>
        /// Sets the low 4 bits and keeps the high 4.
        /// </summary>
        public void setNibble(string key, int index, byte value)
        {
            int a = map.Locate(key) + index;
            panel_image[a] = (byte)((panel_image[a] & 0xF0) | (value & 0x0F));
        }

        public void packNibble(string key, string text)
        {
            int v = hexTail(text, 1);
            if (v >= 0) setNibble(key, (byte)v);
        }

        public string getHexByte(string key)
        {
            return panel_image[map.Locate(key)].ToString("X2");
        }

        public string getHexNibble(string key)
        {
            return (panel_image[map.Locate(key)] & 0x0F).ToString("X");
        }

        /// <summary>
        /// The byte from the last two hex digits of the text, so a leading mask literal is skipped.
        /// </summary>
        public void packCidByte(string key, string text)
        {
            int v = hexTail(text, 2);
            if (v >= 0) panel_image[map.Locate(key)] = (byte)v;
        }

        /// <summary>
        /// Two BCD bytes, hours then minutes, shown "hh:mm".
        /// </summary>
        public string getBCDTime(string key)
        {
            int a = map.Locate(key);
            return panel_image[a].ToString("X2") + ":" + panel_image[a + 1].ToString("X2");
        }

        public void setBCDTime(string key, string text)
        {
            packWord(map.Locate(key), text.Replace(":", ""));
        }

        /// <summary>
        /// Two bytes as four digits, high byte first.
        /// </summary>
        public string getBCDWord(string key)
        {
            int a = map.Locate(key);
            return panel_image[a].ToString("X2") + panel_image[a + 1].ToString("X2");
        }

        public void packHexWord(string key, string text)
        {
            packWord(map.Locate(key), text);
        }

        public string UnpackAccount(string key)
        {
            return getBCDWord(key);
        }

        public void PackAccount(string key, string text)
        {
            packHexWord(key, text);
        }

        private void packWord(int a, string text)
        {
            int v = hexTail(text, 4);
            if (v < 0) return;
            panel_image[a] = (byte)(v >> 8);
            panel_image[a + 1] = (byte)(v & 0xFF);
        }

        /// <summary>
        /// Value of the last n characters of text as hex digits, or -1 if they are not n hex digits.
        /// </summary>
        private static int hexTail(string text, int n)
        {
            if (text.Length < n) return -1;
            int v = 0;
            for (int i = text.Length - n; i < text.Length; i++)
            {
                if (!Uri.IsHexDigit(text[i])) return -1;
                v = v * 16 + Uri.FromHex(text[i]);
            }
            return v;
        }

        public string getPhoneNumber(string key)
        {
            return getDigits(map.Locate(key), Device_Map.Digits_Phone / 2);
        }

        public void setPhoneNumber(string key, string text)
        {
            setDigits(map.Locate(key), Device_Map.Digits_Phone / 2, text);
        }

        public string getPinCode(string key)
        {
            return getPinCode(key, 0);
        }

        public string getPinCode(string key, int offset)
        {
            return getDigits(map.Locate(key) + offset, Device_Map.Digits_User / 2);
        }

        public void setPinCode(string key, int offset, string text)
        {
            setDigits(map.Locate(key) + offset, Device_Map.Digits_User / 2, text);
        }

        /// <summary>
        /// Two digits a byte, high nibble first, digit 0 stored as 0xA; a 0 nibble ends the number.
        /// </summary>
        private string getDigits(int a, int bytes)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < 2 * bytes; i++)
            {
                int d = (i % 2 == 0) ? panel_image[a + i / 2] >> 4 : panel_image[a + i / 2] & 0x0F;
                if (d == 0) break;
                s.Append(d == 0xA ? "0" : d.ToString("X"));
            }
            return s.ToString();
        }

        /// <summary>
        /// Packs the hex digits of text (other characters are skipped), the rest filled with 0.
        /// </summary>
        private void setDigits(int a, int bytes, string text)
        {
            Array.Clear(panel_image, a, bytes);
            int i = 0;
            foreach (char c in text)
            {
                if (!Uri.IsHexDigit(c) || i == 2 * bytes) continue;
                int d = (c == '0') ? 0xA : Uri.FromHex(c);
                panel_image[a + i / 2] |= (byte)((i % 2 == 0) ? d << 4 : d);
                i++;
            }
        }

        #endregion

        #region Client file

        /// <summary>
        /// Writes the whole image as one element: two upper-case hex digits a byte.
        /// </summary>
        public void SavePanelData(System.Xml.XmlTextWriter w)
        {
            w.WriteElementString("Panel_Image", BitConverter.ToString(panel_image).Replace("-", ""));
        }

        /// <summary>
        /// Reads the Panel_Image element that follows into both images.
        /// </summary>
        public void LoadPanelData(System.Xml.XmlReader r)
        {
            if (!r.ReadToFollowing("Panel_Image")) return;
            string hex = r.ReadElementContentAsString();
            for (int i = 0; i < panel_image.Length; i++)
                panel_image[i] = reference_image[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
        }

        #endregion
    }
}
