#pragma warning disable 1587
/// <summary>
/// 
/// Class implements the Z-16 communications protocol. Provides methods for the
/// various commands supported by the Z-16 including: read and write configuration,
/// signon, arm system, and time set.
/// Class implements an output queue. Commands are placed in the queue. Queued commands
/// are sent upon reciept of a response to the previous command.
/// 
/// </summary>
#pragma warning restore 1587

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Diagnostics;
using interface_Z16;


namespace Utilities.Packet
{
    /// <summary>
    /// Keeps one command in flight. Each reply with a good checksum releases the next queued
    /// packet, and a wrong reply type resends the current one.
    /// </summary>
    internal class PacketProcessor
    {

        /// <summary>
        /// Receive buffer layout: [0]=0x1B, [1]=0x45, [2]=length that covers the checksum byte,
        /// [3]=reply type, [4..]=payload. Bytes past 128 are dropped but still counted toward the
        /// frame.
        /// </summary>
        private byte[] ReceiveBuffer = new byte[128];
        private int ReceiveLength;
        private byte CrcReceive;

        private string fPasswordString = "5555";
        private bool SignedIn = false;
        /// <summary>
        /// Used only as the fallback PIN when Password cannot be turned into digits. Each 'i' reply
        /// during signon changes it.
        /// </summary>
        private UInt16 InitialState = 0;

        private System.Collections.Generic.Queue<SendablePacket> SendQueue;
        /// <summary>
        /// Null until the first packet is dequeued, so ExpectedReply is read through it only after
        /// a send has happened.
        /// </summary>
        private SendablePacket currentPacket;    // packet currently sent and awaiting a reply

        /// <summary>
        /// the actual protocol packets are sent up the processor hierarchy
        /// the following events raised from within the PacketProcessor
        /// allow the UI the access to the packets
        /// </summary>
        public event PanelMessageHandler OnPanelMessage;
        public event OnPanelStateReceivedHandlerDelegate OnPanelStateReceivedHandler;
        public event OnPacketSendEventHandler OnPacketSendHandler;

        /// <summary>
        /// A generic local panel that represents the current panel image
        /// </summary>
        public interface_Z16.interface_Z16_v00 localPanel = new interface_Z16.interface_Z16_v00();

        public PacketProcessor()
        {
            SendQueue = new Queue<SendablePacket>();
            // Runs before any handler can be attached, so the reset message raised here is never
            // seen from the constructor.
            ClearState();
        }

        /// <summary>
        /// Does not clear currentPacket or ReceiveLength, so a reply that is half received still
        /// gets completed after a reset.
        /// </summary>
        public void ClearState()
        {
            SendQueue.Clear();
            localPanel.clear();
            SignedIn = false;
            if (OnPanelMessage != null)
                OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PacketProcessorReset));

        }

        public string Password
        {
            get { return fPasswordString; }
            set { fPasswordString = value; }
        }

        //*************************************************************************/
        //* Function: calcCrc                                                     */
        //* Input:    status - Current crc value                                  */
        //*           data - byte to be added to crc calc                         */
        //* Return:   New crc value                                               */
        //*                                                                       */
        //* This function calculates the expected receive Cyclic Redundancy Check */
        //* (CRC) siginature.  It is called with a character and the current CRC  */
        //* signature and returns the newly caculated CRC signature.              */
        //*************************************************************************/
        public byte calcCrc(byte crc, byte data)
        {
            // Reflected CRC-8 with polynomial 0x8C, processing the low bit first. Receive framing
            // seeds it with 0.
            byte cnt = 8;
            byte polynom = 0x8C;
            do
            {
                byte tmp = (byte)((crc ^ data) & 0x01);
                data >>= 1;
                crc >>= 1;
                if (tmp != 0)
                    crc ^= polynom;
                cnt--;
            }
            while (cnt != 0);       // repeat 8 times (once for each bit)
            return crc;
        }




        /// <summary>
        /// Event handler for data received by the uart
        /// data received from the uart is passed directly
        /// to processReceivedPacket
        /// </summary>
        public void OnDataReceived(object sender, string code)
        {
            processReceivedPacket(code);
        }


        /// <summary>
        /// function processes Z16 return packets
        /// packets are sent character by character
        /// and are checked against a trailing crc
        /// </summary>
        private void processReceivedPacket(string str)
        {
            // Each char is taken as one byte. Convert.ToByte throws on chars above 0xFF, so the
            // link text must hold raw 8-bit values.
            for (int i = 0; i < str.Length; i++)
            {
                byte chr = System.Convert.ToByte(str[i]);

                // Bytes past the buffer end are not stored, but ReceiveLength still counts them,
                // so a frame longer than the buffer still ends and framing carries on.
                if (ReceiveLength < ReceiveBuffer.GetLength(0))
                {
                    ReceiveBuffer[ReceiveLength] = chr;
                }
                ReceiveLength++;

                // Resyncs on the 0x1B 0x45 header. If the pair does not match, the second byte is
                // kept as a possible new first byte, so junk never holds up more than one byte.
                if (ReceiveLength == 2)  // check characters 1 and 2
                {
                    if (ReceiveBuffer[0] != 0x1B || ReceiveBuffer[1] != 0x45)
                    {
                        ReceiveBuffer[0] = ReceiveBuffer[1];  // save in case it's the first of a pair
                        ReceiveLength = 1;
                    }
                    // This runs on the resync path too, but the stale value is replaced once the
                    // real header pair completes.
                    CrcReceive = calcCrc(0, ReceiveBuffer[0]);     // start crc at 0
                    CrcReceive = calcCrc(CrcReceive, ReceiveBuffer[1]);
                }
                else if (ReceiveLength <= ReceiveBuffer[2])          // received length is valid
                {
                    CrcReceive = calcCrc(CrcReceive, chr);              // add this char to crc calcl
                }
                else                                                    // this appears to be the last one
                {
                    // Reached when ReceiveLength goes past the length byte, so that byte is the
                    // checksum. For example, with length 6, bytes 0..5 feed the CRC and byte 6 is
                    // compared.
                    if (CrcReceive == chr)             // if crc checks out then look at packet more carefully
                    {
                        // Reset before dispatch so the next frame can start, even if a handler
                        // below returns early.
                        ReceiveLength = 0;

                        // first packet should always be the signon response
                        // since the signon was the first dat sent out.			

                        if (SignedIn == false)
                        {
                            // Before signon, every frame is taken as the signon reply. 's' means
                            // accepted, and that queues the full panel read.
                            if (ReceiveBuffer[3] == 's')        // signon successful
                            {
                                SignedIn = true;
                                QueuePanelRead();
                            }
                            else                                // signon failed
                            {
                                if (ReceiveBuffer[3] == 'i')				// panel re initialized since we started
                                {
                                    InitialState ^= 0xA559;		// start up state - important for data collection
                                    InitialState -= 0x50E;		// don't have to re-iniitalize it
                                }
                                // The signon is queued here and goes out through SendPacket at the
                                // end of this frame.
                                SendSignonPacket();					// send a generic signon to test state then try for specific
                            }
                        }

                        if (SignedIn == true)
                        {
                            // check expected response
                            if (currentPacket.ExpectedReply != 0)	// something is expected
                            {
                                // A wrong reply type resends the same packet with no limit. The
                                // early return skips SendPacket, so the queue waits.
                                if (ReceiveBuffer[3] != currentPacket.ExpectedReply)	// wasn't what we were expecting
                                {
                                    ResendPacket();								// so send again!
                                    return;
                                }
                                currentPacket.ExpectedReply = 0;						// success - clear expected response
                            }

                            if (ReceiveBuffer[3] == 'i')						// if we receive an initialized response then
                            {
                                switch (ReceiveBuffer[5])                               // check crash data
                                {
                                    case 0:                                         // No reset or crash data
                                        break;
                                    case 1:                                         // Reset but no crash
                                        break;
                                    case 2:                                         // Reset and Invalid Code crash
                                        break;
                                    case 3:                                         // Reset and Unused Vector crash
                                        break;
                                }
                            }
                            else                                                    // otherwise do command specific stuff
                            {
                                switch ((char)ReceiveBuffer[3])
                                {
                                    case 's':                                       // not always looked for, but called first

                                        // if this is the status request then extract the needed fields

                                        localPanel.panel_state_downloaded(ReceiveBuffer);  //always need to do this!!!!
                                        if (OnPanelMessage != null)
                                            OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PanelStatusReceived));
                                        if (OnPanelStateReceivedHandler != null)
                                        {
                                            // The handler gets a copy, so it can keep the data
                                            // while the receive buffer is overwritten.
                                            byte[] tmpBuffer = new byte[ReceiveBuffer.GetLength(0)];
                                            ReceiveBuffer.CopyTo(tmpBuffer, 0);
                                            OnPanelStateReceivedHandler(this, tmpBuffer);
                                        }
                                        break;

                                    case 't':                                       // not always checked, but read first if needed

                                        // extract the time into the local panel
                                        localPanel.panel_Time = (UInt16)(ReceiveBuffer[4] * 256 + ReceiveBuffer[5]);
                                        localPanel.panel_Day = (UInt16)(ReceiveBuffer[6] * 256 + ReceiveBuffer[7]);

                                        if (OnPanelMessage != null)
                                            OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PanelTimeDateReceived));
                                        break;

                                    case 'c':
                                        int startAddress = ReceiveBuffer[4] * 256 + ReceiveBuffer[5];
                                        int blockLength = ReceiveBuffer[6] * 256 + ReceiveBuffer[7];
                                        // Stops config_downloaded_block from reading past the
                                        // 128-byte buffer. The payload starts at offset 8.
                                        if (8 + blockLength > ReceiveBuffer.GetLength(0)) // block must lie within the received data
                                            break;
                                        // These address and length pairs must match what
                                        // QueuePanelRead asks for, or the blocks fall into the
                                        // event-log or base-memory branches.
                                        if (startAddress == Device_Map.recall_start && blockLength == Device_Map.recall_size) // recall buffer case
                                        {
                                            localPanel.config_downloaded_block(ReceiveBuffer, 8, startAddress, blockLength);
                                            if (OnPanelMessage != null)
                                                OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PanelRecallLoaded));
                                        }
                                        else if (startAddress == Device_Map.status_start && blockLength == Device_Map.status_size) // remote status case
                                        {
                                            localPanel.config_downloaded_block(ReceiveBuffer, 8, startAddress, blockLength);
                                            if (OnPanelMessage != null)
                                                OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PanelStatusLoaded));
                                        }
                                        else if (startAddress >= Device_Map.eventq_start && startAddress <= Device_Map.recall_start)
                                        {
                                            localPanel.config_downloaded_block(ReceiveBuffer, 8, startAddress, blockLength);
                                            Trace.WriteLine(String.Format("EventQ---> Start {0} size {1}", startAddress, blockLength));

                                            // The last event block ends at 2378. For example, a
                                            // start of 2368 with length 10 reaches 2378, which
                                            // marks the log as complete and stamps the time.
                                            if (startAddress + blockLength >= Device_Map.recall_start)
                                                localPanel.eventq_stamp = DateTime.Now;
                                            if (OnPanelMessage != null)
                                            {
                                                if (startAddress + blockLength >= Device_Map.recall_start)
                                                {
                                                    OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PanelEventsLoaded));
                                                }
                                                else
                                                {
                                                    UInt16 perc = localPanel.percentEventQDownloaded();
                                                    OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PanelEventsLoading, perc));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // this is base memory
                                            localPanel.config_downloaded_block(ReceiveBuffer, 8, startAddress, blockLength);
                                            Trace.WriteLine(String.Format("Config---> Start {0} size {1}", startAddress, blockLength));
                                            if (OnPanelMessage != null)
                                            {
                                                if (localPanel.isPanelDownloaded())
                                                {
                                                    OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PanelConfigurationLoaded));
                                                }
                                                else
                                                {
                                                    UInt16 perc = localPanel.percentDownloaded();
                                                    OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PanelConfigurationLoading, perc));
                                                }
                                            }
                                        }
                                        break;

                                    case 'o':
                                        if (OnPanelMessage != null)
                                            OnPanelMessage(this, new PacketMessageArgs(PanelMessage.PanelOutputChangedState));

                                        break;
                                }
                            }
                        }

                        // EACH PACKET
                        //1.	Mark this packet type received
                        //2.	Fill in a response if needed
                        if (currentPacket != null)
                        {
                            currentPacket.ExpectedReply = 0;						// currently sent command is done
                            // Keeps traffic going: an empty queue gets a status request, so the
                            // panel is polled again after every reply.
                            if (SendQueue.Count == 0)                            // and nothing is in the queue
                            {
                                // this realy shouldn't happen because there should always be a
                                // status request in the queue so this is a catch all
                                SendStatusRequest();					// so throw one in there
                            }
                        }
                        SendPacket();                                      //	Check the sendQueue if nothing is in process then send the next message
                        return;
                    }


                    // A failed checksum throws away the whole frame, and the header is searched
                    // for again from scratch.
                    if (ReceiveLength > 1)
                    {
                        ReceiveLength = 0;
                    }
                }
            }
        }

        /// <summary>
        /// this is a sort of special command that queues up all
        /// of the commands to fully dump and read the panel
        /// we need reads of the entire rammed, and of the recall memory
        /// Also need to read the current time and date (when in view edit mode)
        /// </summary>
        /// 
        private void QueuePanelRead()
        {
            // first the status area
            SendConfigRead(Device_Map.status_start, Device_Map.status_size);   // status memory

            // then the base panel memory
            int i = 0;
            int blocksize;
            // Base memory 0..730 is read in blocks of at most 64 bytes, so eleven reads of 64 and
            // one of 27.
            while (i < Device_Map.config_size)
            {
                blocksize = Device_Map.config_size - i;
                if (blocksize > 64) blocksize = 64;
                SendConfigRead(i, blocksize);
                i += blocksize;
            }

            GetTime();      // gets the current time and date - need for event logs - 10 locations

            // Addresses 731..745 are never read. This loop starts where the status area read at
            // the top also starts.
            i = Device_Map.status_start;        // skip over tested outputs this shouldn't exist on much less be editable
            while (i < Device_Map.eventq_start)
            {
                blocksize = Device_Map.eventq_start - i;
                if (blocksize > 64) blocksize = 64;
                SendConfigRead(i, blocksize);
                i += blocksize;
            }

            // then the recall buffer
            i = Device_Map.recall_start;
            // The recall buffer 2378..2411 is read as one 34-byte block, which matches the recall
            // check in the 'c' handler.
            while (i < Device_Map.map_EndImage)
            {
                blocksize = Device_Map.map_EndImage - i;
                if (blocksize > 64) blocksize = 64;
                SendConfigRead(i, blocksize);
                i += blocksize;
            }


            // then the event log memory
            i = Device_Map.eventq_start;
            // The event log is read last, so the load percentage moves after the config has
            // finished.
            while (i < Device_Map.recall_start)
            {
                blocksize = Device_Map.recall_start - i;
                if (blocksize > 64) blocksize = 64;
                SendConfigRead(i, blocksize);
                i += blocksize;
            }
        }

        /// <summary>
        /// Command to sent control codes to the Z16 panel
        /// </summary>

        private void SendSignonPacket()
        {
            byte[] tmpPacket = new byte[16];

            // Byte [2] holds the length without the checksum. QueuePanelRead writes the LRC at
            // that index, then adds one to the length.
            tmpPacket[2] = 0x06;
            tmpPacket[3] = (byte)'l';
            try
            {
                // Each pair of PIN digits is packed as BCD. For example, "5555" gives 0x55 0x55. A
                // short or non-digit password lands in the catch.
                tmpPacket[4] = (byte)(0x10 * Convert.ToDecimal(Password[0].ToString()) + Convert.ToDecimal(Password[1].ToString()));
                tmpPacket[5] = (byte)(0x10 * Convert.ToDecimal(Password[2].ToString()) + Convert.ToDecimal(Password[3].ToString()));
            }
            catch
            {
                tmpPacket[4] = 0x55;
                tmpPacket[5] = 0x55;
                tmpPacket[4] = (byte)(InitialState / 0x100);
                tmpPacket[5] = (byte)(InitialState & 0xFF);
            }
            // The signon expects no particular reply type, because the receive side checks for 's'
            // or 'i' itself.
            QueuePacket(tmpPacket, 0);
        }

        public void SendConfigRead(int start, int length)
        {
            byte[] tmpPacket = new byte[16];

            tmpPacket[2] = 0x08;
            tmpPacket[3] = (byte)'c';
            tmpPacket[4] = (byte)(start / 0x100);
            tmpPacket[5] = (byte)(start & 0xFF);
            tmpPacket[6] = (byte)(length / 0x100);
            tmpPacket[7] = (byte)(length & 0xFF);

            // no local panel update needed for this. unless we're storing a mirror of the panel
            // in which case we need to confirm the type of length we're expecting back is the type
            // we actually got back.


            // save data for future us
            QueuePacket(tmpPacket, (byte)'c');
        }

        public void SendConfigWrite(int start, byte length, byte[] data)
        {
            byte[] tmpPacket = new byte[80];

            // length + 8 must stay below 80 so the LRC still fits, which means at most 71 data
            // bytes.
            tmpPacket[2] = (byte)(length + 8);
            tmpPacket[3] = (byte)'e';
            tmpPacket[4] = (byte)(start / 0x100);
            tmpPacket[5] = (byte)(start & 0xFF);
            tmpPacket[6] = (byte)(length / 0x100);
            tmpPacket[7] = (byte)(length & 0xFF);


            for (int i = 0; i < length; i++)
                tmpPacket[8 + i] = data[i];

            // no local panel update - I like the wait and see approach!

            // save data for future us
            QueuePacket(tmpPacket, (byte)'e');
        }

        public void SendArming(byte armAreas, byte disarmAreas, byte mode)
        {
            byte[] tmpPacket = new byte[16];

            tmpPacket[2] = 0x07;
            tmpPacket[3] = (byte)'a';
            tmpPacket[4] = armAreas;
            tmpPacket[5] = disarmAreas;
            tmpPacket[6] = mode;

            // no local panel  update necessary

            // save data for future us
            QueuePacket(tmpPacket, (byte)'a');
        }

        public void GetTime()
        {
            byte[] tmpPacket = new byte[16];

            tmpPacket[2] = 0x04;
            tmpPacket[3] = (byte)'t';

            // save data for future us
            QueuePacket(tmpPacket, (byte)'t');
        }

        public void SetTime(uint seconds)
        {
            byte[] tmpPacket = new byte[16];

            // The panel counts time in 2-second units. Only the low 16 bits are sent, so for
            // example 7200 seconds goes out as 3600.
            seconds /= 2;

            tmpPacket[2] = 0x06;
            tmpPacket[3] = (byte)'t';
            tmpPacket[4] = (byte)((seconds >> 8) & 0xFF);
            tmpPacket[5] = (byte)(seconds & 0xFF);

            // no local panel image need to be kept because the result is confirmed by the response

            // save data for future us
            QueuePacket(tmpPacket, (byte)'t');
        }

        // bypasses the indicated zone in the given area
        // zones are numbered 1 - 32
        public void BypassZones(byte zone, byte areas)
        {
            byte[] tmpPacket = new byte[16];

            tmpPacket[2] = 0x06;
            tmpPacket[3] = (byte)'b';
            // The wire numbers zones from 0, so zone 1 is sent as 0. Zone 0 wraps to 0xFF.
            tmpPacket[4] = (byte)((zone - 1) & 0xFF);
            tmpPacket[5] = areas;

            // no local panel image needs to be kept because the result is confirmed by the response

            // save data for future us
            QueuePacket(tmpPacket, (byte)'b');
        }

        // sets all of the outputs according to the bitwise masks given the ON and the OFF bits
        public void SetOutputs(byte reqOn, byte reqOff)
        {
            byte[] tmpPacket = new byte[16];

            tmpPacket[2] = 0x07;
            tmpPacket[3] = (byte)'o';
            tmpPacket[4] = reqOn;
            tmpPacket[5] = reqOff;
            tmpPacket[6] = 0;

            // no local panel image needs to be kept because the result is confirmed by the response

            // save data for future us
            QueuePacket(tmpPacket, (byte)'o');
        }

        private void SendStatusRequest()
        {
            byte[] tmpPacket = new byte[16];

            tmpPacket[2] = 0x04;
            tmpPacket[3] = (byte)'s';

            // save data for future us
            QueuePacket(tmpPacket, (byte)'s');
        }

        public void RestartPanel()
        {
            byte[] tmpPacket = new byte[16];

            tmpPacket[2] = 0x04;
            // Reply type 0 means any well-formed reply counts as done.
            tmpPacket[3] = (byte)'R';

            // save data for future us
            QueuePacket(tmpPacket, 0);
        }

        //*************************************************************************/
        //* Function: ResendPacket                                                */
        //*                                                                       */
        //* This function resends the current packet because the reply received  */
        //* was not the one expected.                                             */
        //*************************************************************************/
        private void ResendPacket()
        {
            // Attempts is only counted. Nothing limits how many retries happen.
            currentPacket.Attempts++;
            if (OnPacketSendHandler != null) OnPacketSendHandler(this, currentPacket.Packet);

        }

        //*************************************************************************/
        //* Function: SendPacket                                                  */
        //*                                                                       */
        //* This function takes the next packet from the send queue, if there is  */
        //* one, and passes it on to be sent.                                     */
        //*************************************************************************/
        private void SendPacket()
        {
            // Only called after a reply has been handled, so a packet that is queued but never
            // answered holds everything behind it.
            if (SendQueue.Count >= 1)
            {
                currentPacket = SendQueue.Dequeue();
                currentPacket.Attempts = 1;
                if (OnPacketSendHandler != null) OnPacketSendHandler(this, currentPacket.Packet);
            }
        }

        //*************************************************************************/
        //* Function: QueuePacket                                                 */
        //* Input:    packet - byte array of packet to send                       */
        //* Input:    expectedReply - define return from panel                    */
        //*                   0        - any message is ok                        */
        //*                   ASCII    - specific message is expected             */
        //*                                                                       */
        //* This function calculates and sets the LRC packet check sum and places */
        //* the packet in the send queue.                                         */
        //*************************************************************************/
        private void QueuePacket(byte[] packet, byte expectedReply)
        {
            packet[0] = 0x1B;
            packet[1] = (byte)'u';
            // The LRC goes right after the message, at index packet[2], and the length byte is
            // then raised to cover it. The LRC sum takes in the length byte before that increment.
            packet[packet[2]] = CalcLrc(packet, packet[2]);
            packet[2]++;

            SendablePacket pckt = new SendablePacket(packet, expectedReply);
            SendQueue.Enqueue(pckt);
        }

        //*************************************************************************/
        //* Function: CalcLrc                                                     */
        //* Input:    packet - The full send buffer                               */
        //*           length - The length of the messages in the send buffer      */
        //* Return:   LRC - The longitudinal redundancy check character           */
        //*                                                                       */
        //* This function calculates the LRC packet check sum. This is performed  */
        //* by adding all the sent bytes together. Bits 0 through 7 must be the   */
        //* inverse of the lower 8 bits in the lrc sum.                           */
        //*************************************************************************/
        private byte CalcLrc(byte[] packet, int length)
        {
            byte LRC = 0;

            // Returns 0 when length does not fit the buffer, and that 0 is written as the
            // checksum.
            if (length < packet.GetLength(0))
            {
                for (int i = 0; i < length; i++)
                {
                    LRC += packet[i];
                }
                // The one's complement of the 8-bit sum. For example, a sum of 0x1F gives 0xE0.
                LRC = (byte)(0xFF - LRC);
            }
            return LRC;
        }


        //*************************************************************************/
        //* Function: calcCrcSingle                                               */
        //* Input:    status - Current crc value                                  */
        //*           data - byte to be added to crc calc                         */
        //* Return:   New crc value                                               */
        //*                                                                       */
        //* This function calculates the expected receive Cyclic Redundancy Check */
        //* (CRC) siginature.  It is called with a character and the current CRC  */
        //* signature and returns the newly caculated CRC signature.              */
        //*************************************************************************/
        private byte CalcCrcSingle(byte crc, byte data)
        {
            byte cnt = 8;
            byte polynom = 0x8C;
            do
            {
                byte tmp = (byte)((crc ^ data) & 0x01);
                data >>= 1;
                crc >>= 1;
                if (tmp != 0)
                    crc ^= polynom;
                cnt--;
            }
            while (cnt != 0);       // repeat 8 times (once for each bit)
            return crc;
        }


        #region HEX_STRING
        /// <summary>
        /// hex digits used to convert a byte into a hex string
        /// </summary>
        private static char[] hexDigits = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
        #endregion

    }
}
