/*
 * Connects a modem layer to a packet layer and shows the panel data that the packet layer decodes
 * in the form's controls. Bytes the modem receives go to PacketProcessor.OnDataReceived, and
 * packets the packet layer sends go out through ModemControl.ModemSend. Panel-state,
 * panel-message, modem-error and modem-status events come back to form handlers. The display
 * helpers all read the one shared thepacket.localPanel: arming bits from panel_state, history from
 * fixed 16-byte entries in eventq_image, and configuration through string map keys such as
 * "map_ExitDelayA". History text looks up zone and user names by row number in listViewZoneList
 * and listViewUserList, so those lists must be filled before updateHistoryDisplay runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using interface_Z16;
using Utilities.Modem;
using Utilities.Packet;

namespace MC16
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Modem layer, created in the constructor with its port name set to "com3"; the packet
        /// layer sends through it and receives from it.
        /// </summary>
        ModemControl themodem = null;
        /// <summary>
        /// Packet layer; its localPanel holds all the panel state, event and configuration data
        /// that every display method here reads.
        /// </summary>
        PacketProcessor thepacket = null;
        public PanelData panel = null;
        private int ModemFlag = 0;

        /// <summary>
        /// Creates both layers and wires their events; InitializeComponent runs first so that the
        /// controls exist before any handler can touch them.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            Trace.WriteLine("--- Log Start ---");

            themodem = new ModemControl();
            themodem.PortName = "com3";

            thepacket = new PacketProcessor();

            // Hook up Packet layer with modem layer
            themodem.OnModemReceivedHandler  += thepacket.OnDataReceived;
            // Outgoing direction of the link: packets built by the packet layer are handed to the
            // modem's send method, matching the receive hookup just above.
            thepacket.OnPacketSendHandler    += themodem.ModemSend;

            // Decoded panel state comes back to the form through this handler, which is where a
            // status refresh can be driven from.
            thepacket.OnPanelStateReceivedHandler += new OnPanelStateReceivedHandlerDelegate(thepacket_OnPanelStateReceivedHandler);

            //Form messaging from lower layers to UI.
            themodem.OnModemErrorHandler     += DoModemError;
            // Modem errors and status changes go straight to the form and do not pass through the
            // packet layer.
            themodem.OnModemStatusHandler    += DoModemStatus;
            // Text messages from the panel reach the form through this separate event, apart from
            // the state updates.
            thepacket.OnPanelMessage         += this.thepacket_OnPanelMessageReceivedHandler;

            
       }

        #region Runtime Updates of Form Controls and Object Viewing
        /// <summary>
        /// Returns true when bit 0x10 is set in the panel_state byte for area partn, where partn 1
        /// to 4 maps to index 4 to 7 (index 3 + partn). For example, partn 2 with byte 0x13 gives
        /// 0x13 &amp; 0x10 = 0x10, so true; a byte of 0x0F gives false. A partn outside the array's
        /// range, or a null localPanel, throws instead of returning, and updateStatusDisplay relies
        /// on that to disable the button.
        /// </summary>
        private Boolean areaArmedState(int partn)
        {
            if ( (thepacket.localPanel.panel_state[4+partn-1] & 0x10) == 0x10 )
                return true;

            return false;
        }

        /// <summary>
        /// Formats an entry's date and time as fixed-width text, year first, on a 24-hour clock, so
        /// sorting the strings as text also sorts them by time.
        /// </summary>
        private string getHistoryEventTimestamp(int item)
        {
            return thepacket.localPanel.getEventDateTime(item).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Turns an entry's major event code (byte 1 of its 16-byte record) into the label for the
        /// Event column. Code 0 gives an empty string, and updateHistoryDisplay skips that entry;
        /// codes 1 to 47 each have their own label; any other byte value gives "No Event" and the
        /// entry is still listed.
        /// </summary>
        private string getHistoryEvent(int item)
        {
            int mcode;          // Major Event code read from panel.

            string tmsg;

            // Each history entry takes 16 bytes of eventq_image, and this method reads byte 1 of
            // it. For example, item 3 reads byte 49. Item must stay below
            // eventq_image.Length / 16, or the read throws.
            mcode        = thepacket.localPanel.eventq_image[16 * item + 1];  // Major Event Code.

            switch (mcode)
            {
                // An empty string is returned only for code 0, so callers can use it to tell an
                // unused slot from a real event.
                case 0:  /* Empty */
                    return string.Empty;
                case 1:
                    tmsg = " Zone Alarm";
                    break;
                case 2:
                    tmsg = "Zone Smoke Alarm";
                    break;
                case 3:
                    tmsg = "Zone Tamper Alarm";
                    break;
                case 4:
                    tmsg = "Zone Bypass";
                    break;
                case 5:
                    tmsg = "Duress";
                    break;
                case 6:
                    tmsg = "Zone Shutdown";
                    break;
                case 7:
                    tmsg = "Zone 24Hr";
                    break;
                case 8:
                    tmsg = "Panic spare";
                    break;
                case 9:
                    tmsg = "Two-Key Panic";
                    break;
                case 10:
                    tmsg = "Fire Panic";
                    break;
                case 11:
                    tmsg = "Medical Panic";
                    break;
                case 12:
                    tmsg = "Night Panic";
                    break;
                case 13:
                    tmsg = "Arming Failed";
                    break;
                case 14:
                    tmsg = "Arming Time Changed";
                    break;
                case 15:
                    tmsg = "Usercode Changed";
                    break;
                case 16:
                    tmsg = "User Initiated Test";
                    break;
                case 17:
                    tmsg = "Periodic System Test";
                    break;
                case 18:
                    tmsg = "Phone Line Failure";
                    break;
                case 19:
                    tmsg = "Communications Failure";
                    break;
                case 20:
                    tmsg = "Mains Power Failure";
                    break;
                case 21:
                    tmsg = "Low System Battery";
                    break;
                case 22:
                    tmsg = "Aux Power Fault";
                    break;
                case 23:
                    tmsg = "Alarm Output Fault";
                    break;
                case 24:
                    tmsg = "Program Mode Entered";
                    break;
                case 25:
                    tmsg = "Clock adjusted";
                    break;
                case 26:
                    tmsg = "Opening";
                    break;
                case 27:
                    tmsg = "Quick-Arm";
                    break;
                case 28:
                    tmsg = "Auto Arm";
                    break;
                case 29:
                    tmsg = "Arm by Keyswitch";
                    break;
                case 30:
                    tmsg = "Last Opening/Closing";
                    break;
                case 31:
                    tmsg = "Restored Zone Alarm";
                    break;
                case 32:
                    tmsg = "Restores Zone Smoke Alarm";
                    break;
                case 33:
                    tmsg = "Restored Zone Tamper Alarm";
                    break;
                case 34:
                    tmsg = "Restored Zone Bypass";
                    break;
                case 35:
                    tmsg = "Restored Zone Shutdown";
                    break;
                case 36:
                    tmsg = "Restored Zone 24Hr Alarm";
                    break;
                case 37:
                    tmsg = "Restored Line Failure";
                    break;
                case 38:
                    tmsg = "Restored Communications Failure";
                    break;
                case 39:
                    tmsg = "Restored Mains Failure";
                    break;
                case 40:
                    tmsg = "Restored System Battery";
                    break;
                case 41:
                    tmsg = "Restored Aux Power Fault";
                    break;
                case 42:
                    tmsg = "Restored Alarm Output Fault";
                    break;
                case 43:
                    tmsg = "Closing";
                    break;
                case 44:
                    tmsg = "First Area Opening";
                    break;
                case 45:
                    tmsg = "Automatic Opening";
                    break;
                case 46:
                    tmsg = "Open by Keyswitch";
                    break;
                case 47:
                    tmsg = "Restored Quick Arming";
                    break;
                // Every code from 48 to 255 lands here; the result is not empty, so such entries
                // still get a row in the history list.
                default:
                    tmsg = "No Event";
                    break;
            }

            return tmsg;
        }

        /// <summary>
        /// Builds the text for the "By" column from the same 16-byte record that getHistoryEvent
        /// reads. Byte 3 gives an optional area prefix, byte 2 gives the zone or user number, and
        /// byte 1 decides whether a zone name, a user name or nothing is added. Zone and user names
        /// are read from row codespecific - 1 of the two list views, so their rows must follow
        /// number order.
        /// </summary>
        private string getEventParameter(int item)
        {
            int mcode;          // Major Event code read from panel.
            int codespecific;   // 2nd byte event information.
            int eventarea;      // Partition which reported the event.

            string retmsg = string.Empty;

            mcode = thepacket.localPanel.eventq_image[16 * item + 1];  // Major Event Code.
            // Used as a 1-based zone number for zone events or a user number for user events; the
            // other event codes ignore it.
            codespecific = thepacket.localPanel.eventq_image[16 * item + 2];  // Event specific in LSN, can be Zone Number.
            // The whole byte is compared below, so only the exact values 1 to 4 add an area label;
            // for example, 0x12 adds no prefix.
            eventarea = thepacket.localPanel.eventq_image[16 * item + 3];  // Area of the event in LSN.

            // List events.
            switch (eventarea)
            {
                // Area value 0, and any value above 4 through the default case, leave the text
                // with no area prefix.
                case 0x00: break;
                case 0x01: retmsg += "Area A "; break;
                case 0x02: retmsg += "Area B "; break;
                case 0x03: retmsg += "Area C "; break;
                case 0x04: retmsg += "Area D "; break;
                default:   break;
            }

            switch (mcode)
            {
                // Zone-type events (codes 1 to 4, 6, 7 and 31 to 36) add the name of the zone that
                // codespecific points to.
                case /* 01 */ 0x01:
                case /* 02 */ 0x02:
                case /* 03 */ 0x03:
                case /* 04 */ 0x04:
                case /* 06 */ 0x06:
                case /* 07 */ 0x07:
                case /* 31 */ 0x1F:
                case /* 32 */ 0x20:
                case /* 33 */ 0x21:
                case /* 34 */ 0x22:
                case /* 35 */ 0x23:
                case /* 36 */ 0x24:
                    // The upper bound is Device_Map.Number_Zones rather than the row count, so
                    // listViewZoneList must hold at least that many rows; loadZoneList creates
                    // exactly that many, and without it the Items indexer throws.
                    if ( codespecific >= 1 && codespecific <= Device_Map.Number_Zones )
                    {
                        // The Zone column text is added only when the Label differs from it. For
                        // example, row for zone 3 with label "Front door" and area byte 1 gives
                        // "Area A  Zone 3 Front door"; if the label is still "Zone 3", only " Zone
                        // 3" is added after the prefix, so the name does not appear twice.
                        if (listViewZoneList.Items[codespecific-1].SubItems[1].Text != listViewZoneList.Items[codespecific-1].Text)
                            retmsg = retmsg + " " + listViewZoneList.Items[codespecific-1].Text;

                        // An empty label adds nothing, so a zone whose label was cleared shows
                        // only its "Zone n" text, or just the area prefix when that text matches
                        // the empty label.
                        if (listViewZoneList.Items[codespecific - 1].SubItems[1].Text.Length > 0)
                            retmsg = retmsg + " " + listViewZoneList.Items[codespecific - 1].SubItems[1].Text;
                    }
                    else
                        retmsg += " ";
                    break;
                // Duress, panic and arming-failure style codes (5 and 8 to 14) carry no name, so
                // the result is only the area prefix.
                case 0x05:
                case 0x08:
                case 0x09:
                case 0x0A:
                case 0x0B:
                case 0x0C:
                case 0x0D:
                case 0x0E:
                    break;
                case 0x0f: 
                case 0x1a: 
                case 0x1e: 
                case 0x2B: 
                case 0x2C:  
                    // User events map codespecific 1 to 48 onto rows 0 to 47 of listViewUserList.
                    // A value of 0, or one above the row count, gives a single space rather than a
                    // name.
                    if (codespecific >= 1 && codespecific <= listViewUserList.Items.Count)
                    { 
                        // Same duplicate check as for zones: the user's row text is added only
                        // when the Label column differs from it, and then the label is added if it
                        // is not empty.
                        if (listViewUserList.Items[codespecific-1].SubItems[1].Text != listViewUserList.Items[codespecific-1].Text)
                            retmsg = retmsg + " " + listViewUserList.Items[codespecific-1].Text;

                        if (listViewUserList.Items[codespecific - 1].SubItems[1].Text.Length > 0)
                            retmsg = retmsg + " " + listViewUserList.Items[codespecific - 1].SubItems[1].Text;
                    }
                    else
                        retmsg += " ";


                    break;
                // These remaining codes, and any code not listed at all such as 0 or values above
                // 47, leave the text as just the area prefix or empty.
                case 0x11:
                    break;
                case 0x12:
                    break;
                case 0x13:
                    break;
                case 0x14:
                    break;
                case 0x15:
                    break;
                case 0x16:
                    break;
                case 0x17:
                    break;
                case 0x18:
                    break;
                case 0x19:
                    break;
                case 0x1b:
                    break;
                case 0x1c:
                    break;
                case 0x1d:
                    break;
                case 0x25:
                    break;
                case 0x26:
                    break;
                case 0x27:
                    break;
                case 0x28:
                    break;
                case 0x29:
                    break;
                case 0x2a:
                    break;
                case 0x2d:
                    break;
                case 0x2e:
                    break;
                case 0x2f:
                    break;
            }
                         

            return retmsg;
        }

        /// <summary>
        /// Rebuilds the history list from scratch on each call. ListView.Clear removes both items
        /// and columns, which is why the view settings and the three columns are set up again
        /// below.
        /// </summary>
        private void updateHistoryDisplay()
        {
            listViewHistory.Clear();

            // If something went wrong, abort.
            if (thepacket.localPanel.eventq_stamp == DateTime.MinValue)
                return;

            listViewHistory.View = View.Details;
            listViewHistory.LabelEdit = false;
            listViewHistory.AllowColumnReorder = true;
            listViewHistory.CheckBoxes = false;
            listViewHistory.FullRowSelect = true;
            listViewHistory.GridLines = true;
            // A descending sort compares the timestamp column as text; the timestamps are written
            // year first, so the newest event comes first.
            listViewHistory.Sorting = SortOrder.Descending;

            listViewHistory.Columns.Add("Timestamp", 150, HorizontalAlignment.Left);
            listViewHistory.Columns.Add("Event", 250, HorizontalAlignment.Left);
            listViewHistory.Columns.Add("By", 350, HorizontalAlignment.Left);


            // Goes through all Device_Map.Number_Events slots; every index used must be below
            // eventq_image.Length / 16, or the reads in the helper methods throw.
            for (ushort ictr = 0; ictr < Device_Map.Number_Events; ictr++ )
            {
                string evtmsg = getHistoryEvent(ictr);
                
                // Slots whose major code is 0 are left out; getEventParameter is called only for
                // entries that are kept.
                if ( evtmsg != string.Empty)
                {
                   // The timestamp is the item's own text, which is the value the descending sort
                   // works on, so rows stay in newest-first order as they are added.
                   ListViewItem emsg = new ListViewItem(getHistoryEventTimestamp(ictr));

                   emsg.SubItems.Add(evtmsg);
                   // The "By" text reads the zone and user list views, so their current labels at
                   // the moment of this call are what appear in the history.
                   emsg.SubItems.Add(getEventParameter(ictr));

                   listViewHistory.Items.Add(emsg);

                }
            }

        }

        /// <summary>
        /// Copies the live state from localPanel into the status labels: four partition labels,
        /// sixteen zone and five output labels with their colour panels, the system state, then the
        /// four arming buttons. The calls before the arming blocks are not guarded, so an exception
        /// there leaves the rest of the display, including the time-sync button, unchanged.
        /// </summary>
        private void updateStatusDisplay()
        {
            labelStatusPartitionA.Text = thepacket.localPanel.PartitionState(1);
            labelStatusPartitionB.Text = thepacket.localPanel.PartitionState(2);
            labelStatusPartitionC.Text = thepacket.localPanel.PartitionState(3);
            labelStatusPartitionD.Text = thepacket.localPanel.PartitionState(4);

            labelStateZone_1.Text = thepacket.localPanel.ZoneState(1);
            this.panelStateZone_1.BackColor = thepacket.localPanel.ZoneStateColour(1);

            labelStateZone_2.Text = thepacket.localPanel.ZoneState(2);
            this.panelStateZone_2.BackColor = thepacket.localPanel.ZoneStateColour(2);

            labelStateZone_3.Text = thepacket.localPanel.ZoneState(3);
            this.panelStateZone_3.BackColor = thepacket.localPanel.ZoneStateColour(3);

            labelStateZone_4.Text = thepacket.localPanel.ZoneState(4);
            this.panelStateZone_4.BackColor = thepacket.localPanel.ZoneStateColour(4);

            labelStateZone_5.Text = thepacket.localPanel.ZoneState(5);
            this.panelStateZone_5.BackColor = thepacket.localPanel.ZoneStateColour(5);

            labelStateZone_6.Text = thepacket.localPanel.ZoneState(6);
            this.panelStateZone_6.BackColor = thepacket.localPanel.ZoneStateColour(6);

            labelStateZone_7.Text = thepacket.localPanel.ZoneState(7);
            this.panelStateZone_7.BackColor = thepacket.localPanel.ZoneStateColour(7);

            labelStateZone_8.Text = thepacket.localPanel.ZoneState(8);
            this.panelStateZone_8.BackColor = thepacket.localPanel.ZoneStateColour(8);

            labelStateZone_9.Text = thepacket.localPanel.ZoneState(9);
            this.panelStateZone_9.BackColor = thepacket.localPanel.ZoneStateColour(9);

            labelStateZone_10.Text = thepacket.localPanel.ZoneState(10);
            this.panelStateZone_10.BackColor = thepacket.localPanel.ZoneStateColour(10);

            labelStateZone_11.Text = thepacket.localPanel.ZoneState(11);
            this.panelStateZone_11.BackColor = thepacket.localPanel.ZoneStateColour(11);

            labelStateZone_12.Text = thepacket.localPanel.ZoneState(12);
            this.panelStateZone_12.BackColor = thepacket.localPanel.ZoneStateColour(12);

            labelStateZone_13.Text = thepacket.localPanel.ZoneState(13);
            this.panelStateZone_13.BackColor = thepacket.localPanel.ZoneStateColour(13);

            labelStateZone_14.Text = thepacket.localPanel.ZoneState(14);
            this.panelStateZone_14.BackColor = thepacket.localPanel.ZoneStateColour(14);

            labelStateZone_15.Text = thepacket.localPanel.ZoneState(15);
            this.panelStateZone_15.BackColor = thepacket.localPanel.ZoneStateColour(15);

            labelStateZone_16.Text = thepacket.localPanel.ZoneState(16);
            this.panelStateZone_16.BackColor = thepacket.localPanel.ZoneStateColour(16);


            labelStateOutput_1.Text = thepacket.localPanel.OutputState(1);
            this.panelStateOutput_1.BackColor = thepacket.localPanel.OutputStateColour(1);

            labelStateOutput_2.Text = thepacket.localPanel.OutputState(2);
            this.panelStateOutput_2.BackColor = thepacket.localPanel.OutputStateColour(2);

            labelStateOutput_3.Text = thepacket.localPanel.OutputState(3);
            this.panelStateOutput_3.BackColor = thepacket.localPanel.OutputStateColour(3);

            labelStateOutput_4.Text = thepacket.localPanel.OutputState(4);
            this.panelStateOutput_4.BackColor = thepacket.localPanel.OutputStateColour(4);

            labelStateOutput_5.Text = thepacket.localPanel.OutputState(5);
            this.panelStateOutput_5.BackColor = thepacket.localPanel.OutputStateColour(5);


            labelSystemStatus.Text = thepacket.localPanel.SystemState();

            try
            {
                // The button shows the action that is opposite to the current state: an armed area
                // offers "DISARM", a disarmed one offers "ARM". Each area has its own try block,
                // so a failed read for one area disables only that area's button.
                if (areaArmedState(1))
                    buttonPartitionArmingA.Text = "DISARM";
                else
                    buttonPartitionArmingA.Text = "ARM";
                buttonPartitionArmingA.Enabled = true; 
            }
            catch
            {
                // Reached when areaArmedState throws, for example when panel_state is too short or
                // not yet set; the text keeps its old value but cannot be clicked.
                buttonPartitionArmingA.Enabled = false;
            }

            try
            {
                if (areaArmedState(2))
                    buttonPartitionArmingB.Text = "DISARM";
                else
                    buttonPartitionArmingB.Text = "ARM";
                buttonPartitionArmingB.Enabled = true; 
            }
            catch
            {
                buttonPartitionArmingB.Enabled = false;
            }

            try
            {
                if (areaArmedState(3))
                    buttonPartitionArmingC.Text = "DISARM";
                else
                    buttonPartitionArmingC.Text = "ARM";
                buttonPartitionArmingC.Enabled = true; 
            }
            catch
            {
                buttonPartitionArmingC.Enabled = false;
            }

            try
            {
                if (areaArmedState(4))
                    buttonPartitionArmingD.Text = "DISARM";
                else
                    buttonPartitionArmingD.Text = "ARM";
                buttonPartitionArmingD.Enabled = true; 
            }
            catch
            {
                buttonPartitionArmingD.Enabled = false;
            }

            // Enabled only after all the status reads above have finished without an unhandled
            // exception.
            buttonTimeSync.Enabled = true;
        }

        /// <summary>
        /// Fills every check box, masked text box and combo box directly inside box from
        /// localPanel, using each control's Tag as the map key. Controls are matched by exact
        /// runtime type name, so a subclass with a different name is skipped. A matched control
        /// with a null Tag throws on ToString.
        /// </summary>
        private void updateGroupboxChildren(GroupBox box)
        {
            CheckBox mycheck;

            // Fill Statuses
            foreach (Control mchild in box.Controls)
            {
               if (mchild.GetType().Name == "CheckBox")
               {
                    mycheck = (CheckBox)mchild;
                    mycheck.Checked = thepacket.localPanel.getBool(mycheck.Tag.ToString());
               }
               else if (mchild.GetType().Name == "MaskedTextBox" )
               {
                   MaskedTextBox mmask = (MaskedTextBox)mchild;
                   string rbyte;

                   rbyte = thepacket.localPanel.getHexByte(mmask.Tag.ToString());

                   // A one-character mask takes only the last character of the hex string; for
                   // example "3A" becomes "A". An empty string goes to the else branch and clears
                   // the box.
                   if ( mmask.Mask.Length < 2 && rbyte.Length > 0)
                       mmask.Text = rbyte[rbyte.Length-1].ToString();
                   else 
                       mmask.Text = rbyte;
               }
               else if (mchild.GetType().Name == "ComboBox")
               {
                   ComboBox mbox = (ComboBox)mchild;
                   int rnib;

                   rnib = thepacket.localPanel.getNibble(mbox.Tag.ToString());
                   // The nibble value is used directly as the list position, so the combo box must
                   // list at least nibble + 1 items; ComboBox throws ArgumentOutOfRangeException
                   // on a larger index.
                   mbox.SelectedIndex = rnib;
               }
            }

        }

        /// <summary>
        /// Copies the whole stored configuration from localPanel into the configuration tabs, using
        /// fixed map keys for named controls and Tag keys for the controls found inside group
        /// boxes. Nothing here is guarded, so the first bad value or missing key stops the fill and
        /// leaves the later controls with their old values.
        /// </summary>
        private void configToDisplay()
        {
                // Areas & Access Codes
            comboBoxPartitionAExitDelay.SelectedIndex = thepacket.localPanel.getNibble("map_ExitDelayA");
            // Every combo box here uses the stored nibble as its SelectedIndex, so its item list
            // must follow the panel's value order, with item 0 meaning value 0.
            comboBoxPartitionBExitDelay.SelectedIndex = thepacket.localPanel.getNibble("map_ExitDelayB");
            comboBoxPartitionCExitDelay.SelectedIndex = thepacket.localPanel.getNibble("map_ExitDelayC");
            comboBoxPartitionDExitDelay.SelectedIndex = thepacket.localPanel.getNibble("map_ExitDelayD");

            comboBoxPartitionAEntryDelay.SelectedIndex = thepacket.localPanel.getNibble("map_EntryDelayA");
            comboBoxPartitionBEntryDelay.SelectedIndex = thepacket.localPanel.getNibble("map_EntryDelayB");
            comboBoxPartitionCEntryDelay.SelectedIndex = thepacket.localPanel.getNibble("map_EntryDelayC");
            comboBoxPartitionDEntryDelay.SelectedIndex = thepacket.localPanel.getNibble("map_EntryDelayD");

            comboBoxPartitionAAltEntryDelay.SelectedIndex = thepacket.localPanel.getNibble("map_AltEntryDelayA");
            comboBoxPartitionBAltEntryDelay.SelectedIndex = thepacket.localPanel.getNibble("map_AltEntryDelayB");
            comboBoxPartitionCAltEntryDelay.SelectedIndex = thepacket.localPanel.getNibble("map_AltEntryDelayC");
            comboBoxPartitionDAltEntryDelay.SelectedIndex = thepacket.localPanel.getNibble("map_AltEntryDelayD");

            comboBoxPartitionAStayDelay.SelectedIndex = thepacket.localPanel.getNibble("map_StayEntryDelayA");
            comboBoxPartitionBStayDelay.SelectedIndex = thepacket.localPanel.getNibble("map_StayEntryDelayB");
            comboBoxPartitionCStayDelay.SelectedIndex = thepacket.localPanel.getNibble("map_StayEntryDelayC");
            comboBoxPartitionDStayDelay.SelectedIndex = thepacket.localPanel.getNibble("map_StayEntryDelayD");

            // Access Codes
            maskedTextBoxPartitionAccountA.Text = thepacket.localPanel.UnpackAccount("map_AccountA");
            // Account numbers are turned back into text by UnpackAccount rather than read as a
            // single hex byte.
            maskedTextBoxPartitionAccountB.Text = thepacket.localPanel.UnpackAccount("map_AccountB");
            maskedTextBoxPartitionAccountC.Text = thepacket.localPanel.UnpackAccount("map_AccountC");
            maskedTextBoxPartitionAccountD.Text = thepacket.localPanel.UnpackAccount("map_AccountD");

            // Area Options
            checkBoxPartitionInactivityArmA.Checked = thepacket.localPanel.getBool("map_InactivityArmAreas0");
            // The trailing digit 0 to 3 in these keys selects area A to D, so each check box maps
            // to one bit of a shared areas field.
            checkBoxPartitionInactivityArmB.Checked = thepacket.localPanel.getBool("map_InactivityArmAreas1");
            checkBoxPartitionInactivityArmC.Checked = thepacket.localPanel.getBool("map_InactivityArmAreas2");
            checkBoxPartitionInactivityArmD.Checked = thepacket.localPanel.getBool("map_InactivityArmAreas3");

            checkBoxPartitionAllowForcedArmingA.Checked = thepacket.localPanel.getBool("map_ForcedArming0");
            checkBoxPartitionAllowForcedArmingB.Checked = thepacket.localPanel.getBool("map_ForcedArming1");
            checkBoxPartitionAllowForcedArmingC.Checked = thepacket.localPanel.getBool("map_ForcedArming2");
            checkBoxPartitionAllowForcedArmingD.Checked = thepacket.localPanel.getBool("map_ForcedArming3");

            checkBoxPartitionAutoDisarmA.Checked = thepacket.localPanel.getBool("map_AutoDisarmAreas0");
            checkBoxPartitionAutoDisarmB.Checked = thepacket.localPanel.getBool("map_AutoDisarmAreas1");
            checkBoxPartitionAutoDisarmC.Checked = thepacket.localPanel.getBool("map_AutoDisarmAreas2");
            checkBoxPartitionAutoDisarmD.Checked = thepacket.localPanel.getBool("map_AutoDisarmAreas3");


                /* Zones */
            comboBoxZoneResetDelay.SelectedIndex  = thepacket.localPanel.getNibble("map_ZoneResetDelay");
            // Zone timing and knock settings are single nibbles and follow the same index rule as
            // the area delays.
            comboBoxZoneSwingerCount.SelectedIndex = thepacket.localPanel.getNibble("map_SwingerCount");
            comboBoxZoneKnockMode.SelectedIndex   = thepacket.localPanel.getNibble("map_KnockMode");
            comboBoxZoneKnockTime.SelectedIndex   = thepacket.localPanel.getNibble("map_KnockTime");

            comboBoxDialCycles.SelectedIndex  = thepacket.localPanel.getNibble("map_DialCycles");
            comboBoxDialTimeout.SelectedIndex = thepacket.localPanel.getNibble("map_CommsTimeout");
            comboBoxDialMode.SelectedIndex    = thepacket.localPanel.getNibble("map_DialMode");


            // Only flag 6 of the communications options has a check box here.
            checkBoxDialOptionForceOpeningReport.Checked = thepacket.localPanel.getBool("map_CommsOptions6");

            // Times are stored as BCD and come back as text ready for the masked box.
            maskedTextBoxTestTime.Text = thepacket.localPanel.getBCDTime("map_TestTime");
            comboBoxTestInterval.SelectedIndex = thepacket.localPanel.getNibble("map_TestHours");

            comboBoxAnswerRings.SelectedIndex    = thepacket.localPanel.getNibble("map_AnswerRings");
            comboBoxLineTestingMode.SelectedIndex= thepacket.localPanel.getNibble("map_LineTestMode");

            comboBoxPagerStartDigit.SelectedIndex = thepacket.localPanel.getNibble("map_PagerStartDigit");
            comboBoxPagerSpaceDigit.SelectedIndex = thepacket.localPanel.getNibble("map_PagerSpaceDigit");
            comboBoxPagerEndDigit.SelectedIndex   = thepacket.localPanel.getNibble("map_PagerStopDigit");

            // The non-alarm account uses the same unpacking as the per-area accounts.
            maskedTextBoxNonAlarmAccount.Text = thepacket.localPanel.UnpackAccount("map_NonAlarmAccount");
            comboBoxNonAlarmPhoneSelect.SelectedIndex     = thepacket.localPanel.getNibble("map_SelectiveDial");

                // Telephone Numbers
            maskedTextBoxPhoneNumber1.Text = thepacket.localPanel.getPhoneNumber("map_Phone_Number1");
            // Phone numbers have their own decoder, separate from the hex and BCD readers used
            // elsewhere.
            maskedTextBoxPhoneNumber2.Text = thepacket.localPanel.getPhoneNumber("map_Phone_Number2");
            maskedTextBoxPhoneNumber3.Text = thepacket.localPanel.getPhoneNumber("map_Phone_Number3");
            maskedTextBoxPhoneNumber4.Text = thepacket.localPanel.getPhoneNumber("map_Phone_Number4");
            maskedTextBoxPhoneNumber5.Text = thepacket.localPanel.getPhoneNumber("map_Phone_Number5");
            maskedTextBoxPhoneNumber6.Text = thepacket.localPanel.getPhoneNumber("map_Phone_Number6");

                // Dial Attempts
            comboBoxPhoneAttempts1.SelectedIndex = thepacket.localPanel.getNibble("map_Attempts1");
            // Dial attempts and report formats (the block below) are both nibble indexes for
            // phones 1 to 6.
            comboBoxPhoneAttempts2.SelectedIndex = thepacket.localPanel.getNibble("map_Attempts2");
            comboBoxPhoneAttempts3.SelectedIndex = thepacket.localPanel.getNibble("map_Attempts3");
            comboBoxPhoneAttempts4.SelectedIndex = thepacket.localPanel.getNibble("map_Attempts4");
            comboBoxPhoneAttempts5.SelectedIndex = thepacket.localPanel.getNibble("map_Attempts5");
            comboBoxPhoneAttempts6.SelectedIndex = thepacket.localPanel.getNibble("map_Attempts6");

                // Phone Report Format
            comboBoxPhoneFormat1.SelectedIndex = thepacket.localPanel.getNibble("map_Format1");
            comboBoxPhoneFormat2.SelectedIndex = thepacket.localPanel.getNibble("map_Format2");
            comboBoxPhoneFormat3.SelectedIndex = thepacket.localPanel.getNibble("map_Format3");
            comboBoxPhoneFormat4.SelectedIndex = thepacket.localPanel.getNibble("map_Format4");
            comboBoxPhoneFormat5.SelectedIndex = thepacket.localPanel.getNibble("map_Format5");
            comboBoxPhoneFormat6.SelectedIndex = thepacket.localPanel.getNibble("map_Format6");

            // A 6 by 4 grid: key "map_Phone{n}_Areas{k}" selects phone n and area bit k, with k 0
            // to 3 meaning areas A to D.
            checkBoxPhonePartitionA1.Checked = thepacket.localPanel.getBool("map_Phone1_Areas0");
            checkBoxPhonePartitionB1.Checked = thepacket.localPanel.getBool("map_Phone1_Areas1");
            checkBoxPhonePartitionC1.Checked = thepacket.localPanel.getBool("map_Phone1_Areas2");
            checkBoxPhonePartitionD1.Checked = thepacket.localPanel.getBool("map_Phone1_Areas3");

            checkBoxPhonePartitionA2.Checked = thepacket.localPanel.getBool("map_Phone2_Areas0");
            checkBoxPhonePartitionB2.Checked = thepacket.localPanel.getBool("map_Phone2_Areas1");
            checkBoxPhonePartitionC2.Checked = thepacket.localPanel.getBool("map_Phone2_Areas2");
            checkBoxPhonePartitionD2.Checked = thepacket.localPanel.getBool("map_Phone2_Areas3");

            checkBoxPhonePartitionA3.Checked = thepacket.localPanel.getBool("map_Phone3_Areas0");
            checkBoxPhonePartitionB3.Checked = thepacket.localPanel.getBool("map_Phone3_Areas1");
            checkBoxPhonePartitionC3.Checked = thepacket.localPanel.getBool("map_Phone3_Areas2");
            checkBoxPhonePartitionD3.Checked = thepacket.localPanel.getBool("map_Phone3_Areas3");

            checkBoxPhonePartitionA4.Checked = thepacket.localPanel.getBool("map_Phone4_Areas0");
            checkBoxPhonePartitionB4.Checked = thepacket.localPanel.getBool("map_Phone4_Areas1");
            checkBoxPhonePartitionC4.Checked = thepacket.localPanel.getBool("map_Phone4_Areas2");
            checkBoxPhonePartitionD4.Checked = thepacket.localPanel.getBool("map_Phone4_Areas3");

            checkBoxPhonePartitionA5.Checked = thepacket.localPanel.getBool("map_Phone5_Areas0");
            checkBoxPhonePartitionB5.Checked = thepacket.localPanel.getBool("map_Phone5_Areas1");
            checkBoxPhonePartitionC5.Checked = thepacket.localPanel.getBool("map_Phone5_Areas2");
            checkBoxPhonePartitionD5.Checked = thepacket.localPanel.getBool("map_Phone5_Areas3");

            checkBoxPhonePartitionA6.Checked = thepacket.localPanel.getBool("map_Phone6_Areas0");
            checkBoxPhonePartitionB6.Checked = thepacket.localPanel.getBool("map_Phone6_Areas1");
            checkBoxPhonePartitionC6.Checked = thepacket.localPanel.getBool("map_Phone6_Areas2");
            checkBoxPhonePartitionD6.Checked = thepacket.localPanel.getBool("map_Phone6_Areas3");

            // CID Format
            // CID Boxes.
            foreach (Control mchild in groupBoxCIDZoneCodes.Controls)
            {
                // CID boxes get the first character of their own Mask string in front of the hex
                // byte, so the text is one character longer than the hex value; a control with an
                // empty Mask throws on Mask[0].
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    mmask.Text = mmask.Mask[0] + thepacket.localPanel.getHexByte(mmask.Tag.ToString());

                }
            }

            foreach (Control mchild in groupBoxCIDUser.Controls)
            {
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    mmask.Text = mmask.Mask[0] + thepacket.localPanel.getHexByte(mmask.Tag.ToString());

                }
            }

            foreach (Control mchild in groupBoxCIDOpenClose.Controls)
            {
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    mmask.Text = mmask.Mask[0] + thepacket.localPanel.getHexByte(mmask.Tag.ToString());

                }
            }

            foreach (Control mchild in groupBoxCIDSystemEvents.Controls)
            {
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    mmask.Text = mmask.Mask[0] + thepacket.localPanel.getHexByte(mmask.Tag.ToString());
                }
            }

            foreach (Control mchild in groupBoxCIDZoneEvents.Controls)
            {
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    mmask.Text = mmask.Mask[0] + thepacket.localPanel.getHexByte(mmask.Tag.ToString());
                }
            }

                // F2 Report
            foreach (Control mchild in groupBox42ZoneEvents.Controls)
            {
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    string rbyte;

                    // In this group a one-character mask reads a hex nibble through getHexNibble
                    // instead of cutting a byte down to its last character.
                    if (mmask.Mask.Length < 2)
                        rbyte = thepacket.localPanel.getHexNibble(mmask.Tag.ToString());
                    else
                        rbyte = thepacket.localPanel.getHexByte(mmask.Tag.ToString());

                    mmask.Text = rbyte;
                }
            }
      
            foreach (Control mchild in groupBox42UserEvents.Controls)
            {
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    string rbyte;

                    rbyte = thepacket.localPanel.getHexByte(mmask.Tag.ToString());

                    // Here, unlike the zone-event group, the full byte is always read and a
                    // one-character mask keeps only its last hex character.
                    if (mmask.Mask.Length < 2 && rbyte.Length > 0)
                        mmask.Text = rbyte[rbyte.Length-1].ToString();
                    else
                        mmask.Text = rbyte;                   
                }
            }
      
            foreach (Control mchild in groupBox42OpenCloseEvents.Controls)
            {
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    string rbyte;

                    // Same nibble-or-byte choice by mask length as in the zone-event group.
                    if (mmask.Mask.Length < 2)
                        rbyte = thepacket.localPanel.getHexNibble(mmask.Tag.ToString());
                    else
                        rbyte = thepacket.localPanel.getHexByte(mmask.Tag.ToString());

                    mmask.Text = rbyte;                 
                }
            }
      
            foreach (Control mchild in groupBox42SystemEvents.Controls)
            {
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    string rbyte;

                    // Same nibble-or-byte choice by mask length as in the zone-event group.
                    if (mmask.Mask.Length < 2)
                        rbyte = thepacket.localPanel.getHexNibble(mmask.Tag.ToString());
                    else
                        rbyte = thepacket.localPanel.getHexByte(mmask.Tag.ToString());

                    mmask.Text = rbyte;
                }
            }

            
            foreach (Control mchild in groupBox42ZoneAlarms.Controls)
            {
                if (mchild.GetType().Name == "MaskedTextBox")
                {
                    MaskedTextBox mmask = (MaskedTextBox)mchild;
                    string rbyte;

                    // Zone alarms follow the user-event pattern: read the full byte and trim it to
                    // one character for a one-character mask.
                    rbyte = thepacket.localPanel.getHexByte(mmask.Tag.ToString());

                    if (mmask.Mask.Length < 2 && rbyte.Length > 0)
                        mmask.Text = rbyte[rbyte.Length-1].ToString();
                    else
                        mmask.Text = rbyte;
                    
                }
            }
      
            
            /* System Options */

            // Installer Parameters
            updateGroupboxChildren(groupBoxSystemOptions);
            // The installer code is read through its own PIN decoder, using the Tag as the key.
            maskedTextBoxSystemInstallerCode.Text = thepacket.localPanel.getPinCode ( maskedTextBoxSystemInstallerCode.Tag.ToString() );

            // Keypad Function Keys
            updateGroupboxChildren(groupBoxSystemKeypadFunctionKeys);
            // Both key groups are filled by the generic Tag-driven walk, so a new control added
            // there needs only a valid Tag and one of the three handled types.
            updateGroupboxChildren(groupBoxSystemNitewatchKeys);


            // Misc Keypad Commands
            updateGroupboxChildren(groupBox7);

            // RF/RFX Keyfobs
            updateGroupboxChildren(groupBox8);

            // Inactivity, auto-arm and auto-disarm times share the BCD time format used for the
            // test time.
            maskedTextBoxSystemInactivityArm.Text = thepacket.localPanel.getBCDTime ("map_InactivityArmDelay"); 
            maskedTextBoxSystemAutoArmTime.Text   = thepacket.localPanel.getBCDTime ("map_AutoArmTime");
            maskedTextBoxSystemAutoDisarmTime.Text= thepacket.localPanel.getBCDTime ("map_AutoDisarmTime");
            // The system code is a BCD word, wider than the byte and nibble values above.
            maskedTextBoxSystemCode.Text          = thepacket.localPanel.getBCDWord ("map_Microcom_Code");
         }

        /// <summary>
        /// Builds one row per zone, from 1 to Number_Zones, with the Zone and Label columns both
        /// set to "Zone n" and the zone number as text in the Tag. getEventParameter finds zone n
        /// at row n - 1 and treats a label equal to the row text as unnamed.
        /// </summary>
        private void loadZoneList()
        {
            listViewZoneList.Clear();

            listViewZoneList.View = View.Details;
            listViewZoneList.LabelEdit = false;
            listViewZoneList.AllowColumnReorder = true;
            listViewZoneList.CheckBoxes = false;
            listViewZoneList.FullRowSelect = true;
            listViewZoneList.GridLines = true;
            // Sorting stays off so that row n - 1 remains zone n, which the history lookups depend
            // on.
            listViewZoneList.Sorting = SortOrder.None;

            listViewZoneList.Columns.Add("Zone", 100, HorizontalAlignment.Left);
            // Width -2 asks the ListView to size the Label column to fit automatically.
            listViewZoneList.Columns.Add("Label", -2, HorizontalAlignment.Left);

            for (int icount = 1; icount<=Device_Map.Number_Zones; icount++)
            {
                string str = "Zone "+ icount.ToString();
                // Image index 0 is given to every row, so the row icon comes from the first image
                // in any image list attached to the view.
                ListViewItem itm = new ListViewItem(str, 0);
                itm.Tag = icount.ToString();
                itm.SubItems.Add(str);
                listViewZoneList.Items.Add(itm);
            }
        }
        #endregion 
    }
}
