using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using interface_Z16;

namespace MC16
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Callbacks that marshal modem and panel events onto the UI thread.
        /// </summary>
        delegate void SetModemErrorCallback(string text);
        delegate void SetModemStatusCallback(string text);
        delegate void PanelStateReceivedCallback(byte[] data);
        delegate void PanelMessageCallback(Utilities.Packet.PacketMessageArgs e);

        /// <summary>
        /// Masks: a phone number, a PIN, a BCD time, an account, a Contact ID byte (the leading
        /// literal is put before the hex byte), a 4/2 code byte and a 4/2 digit.
        /// </summary>
        const string Phone = "99999999999999999999", Pin = "99999999", Time = "00:00", Account = "AAAA", Cid = "xAA", Hex2 = "AA", Hex1 = "A";

        /// <summary>
        /// Items of a digit combo whose blank first item is stored as 10 (0 is sent as 10).
        /// </summary>
        static readonly string[] Digits = { "", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "B", "C", "D", "E", "F" };

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the main window: menus, toolbar, status bar and the tabs. Every editing control's
        /// Tag is its Device_Mapper key.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // Menus, toolbar and status bar
            MenuStrip menuStrip1 = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&New", null, menuItem_New);
            file.DropDownItems.Add("&Open", null, FileOpen);
            file.DropDownItems.Add("&Save", null, FileSave);
            file.DropDownItems.Add("E&xit", null, exitToolStripMenuItem_Click);
            ToolStripMenuItem panelMenu = new ToolStripMenuItem("&Panel");
            panelMenu.DropDownItems.Add("&Hang Up", null, hangUpToolStripMenuItem_Click);
            this.zoneBypassToolStripMenuItem = new ToolStripMenuItem("Zone &Bypass", null, zone_BypassToggle);
            this.outputControlToolStripMenuItem = new ToolStripMenuItem("&Output Control");
            this.outputControlToolStripMenuItem.DropDownItems.Add("Output 4 On", null, output4ToolStripMenuItem_Click);
            this.outputControlToolStripMenuItem.DropDownItems.Add("Output 4 Off", null, output4OffToolStripMenuItem_Click);
            this.timeSyncToolStripMenuItem = new ToolStripMenuItem("&Time Sync", null, buttonTimeSync_Click);
            panelMenu.DropDownItems.AddRange(new ToolStripItem[] { zoneBypassToolStripMenuItem, outputControlToolStripMenuItem, timeSyncToolStripMenuItem });
            this.configurationToolStripMenuItem = new ToolStripMenuItem("&Configuration");
            this.configurationToolStripMenuItem.DropDownItems.Add("&Modem Settings", null, modemSettingsToolStripMenuItem_Click);
            ToolStripMenuItem help = new ToolStripMenuItem("&Help");
            help.DropDownItems.Add("&About", null, aboutRaltefen16ToolStripMenuItem_Click);
            menuStrip1.Items.AddRange(new ToolStripItem[] { file, panelMenu, configurationToolStripMenuItem, help });

            ToolStrip toolStrip1 = new ToolStrip();
            this.toolStripButtonConnect = new ToolStripButton("Connect", null, connectToolStripMenuItem_Click);
            this.toolStripButtonDownload = new ToolStripButton("Download", null, toolStripButtonDownload_Click);
            this.toolStripButtonDownload.Visible = false;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButtonConnect, toolStripButtonDownload });

            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel("Ready");
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.toolStripProgressBar1.Minimum = 0;
            this.toolStripProgressBar1.Maximum = 100;
            this.toolStripProgressBar1.Visible = false;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripProgressBar1 });

            this.MainTabControl = new TabControl();
            this.MainTabControl.Dock = DockStyle.Fill;
            this.MainTabControl.Visible = false;

            // Client
            TabPage p = Page("Client");
            Caption(p, "Client name", 12, 15);
            this.textBoxClientName = new TextBox();
            this.textBoxClientName.Location = new Point(120, 12);
            this.textBoxClientName.Size = new Size(400, 20);
            p.Controls.Add(textBoxClientName);
            Caption(p, "Panel phone", 12, 45);
            this.maskedTextBoxSystemPhone = Box(p, Phone, null, 120, 42, null, null);
            Caption(p, "System code", 12, 75);
            this.maskedTextBoxSystemCode = Box(p, "0000", "map_Microcom_Code", 120, 72, maskedTextBoxSystemCode_Leave, null);
            Caption(p, "Notes", 12, 105);
            this.textBoxClientNotes = new TextBox();
            this.textBoxClientNotes.Multiline = true;
            this.textBoxClientNotes.ScrollBars = ScrollBars.Vertical;
            this.textBoxClientNotes.Location = new Point(120, 102);
            this.textBoxClientNotes.Size = new Size(600, 380);
            p.Controls.Add(textBoxClientNotes);

            // Status
            p = Page("Status");
            Caption(p, "Area A", 12, 17);
            this.labelStatusPartitionA = Caption(p, "", 70, 17);
            this.buttonPartitionArmingA = Btn(p, "ARM", 1, 250, 12, buttonPartitionArming_Click);
            Caption(p, "Area B", 12, 47);
            this.labelStatusPartitionB = Caption(p, "", 70, 47);
            this.buttonPartitionArmingB = Btn(p, "ARM", 2, 250, 42, buttonPartitionArming_Click);
            Caption(p, "Area C", 12, 77);
            this.labelStatusPartitionC = Caption(p, "", 70, 77);
            this.buttonPartitionArmingC = Btn(p, "ARM", 3, 250, 72, buttonPartitionArming_Click);
            Caption(p, "Area D", 12, 107);
            this.labelStatusPartitionD = Caption(p, "", 70, 107);
            this.buttonPartitionArmingD = Btn(p, "ARM", 4, 250, 102, buttonPartitionArming_Click);
            Caption(p, "System", 400, 17);
            this.labelSystemStatus = Caption(p, "", 460, 17);
            this.buttonTimeSync = Btn(p, "Time Sync", null, 400, 42, buttonTimeSync_Click);
            this.labelStateZone_1 = StateRow(p, "Zone 1", 12, 150, out panelStateZone_1);
            this.labelStateZone_2 = StateRow(p, "Zone 2", 12, 174, out panelStateZone_2);
            this.labelStateZone_3 = StateRow(p, "Zone 3", 12, 198, out panelStateZone_3);
            this.labelStateZone_4 = StateRow(p, "Zone 4", 12, 222, out panelStateZone_4);
            this.labelStateZone_5 = StateRow(p, "Zone 5", 12, 246, out panelStateZone_5);
            this.labelStateZone_6 = StateRow(p, "Zone 6", 12, 270, out panelStateZone_6);
            this.labelStateZone_7 = StateRow(p, "Zone 7", 12, 294, out panelStateZone_7);
            this.labelStateZone_8 = StateRow(p, "Zone 8", 12, 318, out panelStateZone_8);
            this.labelStateZone_9 = StateRow(p, "Zone 9", 300, 150, out panelStateZone_9);
            this.labelStateZone_10 = StateRow(p, "Zone 10", 300, 174, out panelStateZone_10);
            this.labelStateZone_11 = StateRow(p, "Zone 11", 300, 198, out panelStateZone_11);
            this.labelStateZone_12 = StateRow(p, "Zone 12", 300, 222, out panelStateZone_12);
            this.labelStateZone_13 = StateRow(p, "Zone 13", 300, 246, out panelStateZone_13);
            this.labelStateZone_14 = StateRow(p, "Zone 14", 300, 270, out panelStateZone_14);
            this.labelStateZone_15 = StateRow(p, "Zone 15", 300, 294, out panelStateZone_15);
            this.labelStateZone_16 = StateRow(p, "Zone 16", 300, 318, out panelStateZone_16);
            this.labelStateOutput_1 = StateRow(p, "Siren", 590, 150, out panelStateOutput_1);
            this.labelStateOutput_2 = StateRow(p, "Output 1", 590, 174, out panelStateOutput_2);
            this.labelStateOutput_3 = StateRow(p, "Output 2", 590, 198, out panelStateOutput_3);
            this.labelStateOutput_4 = StateRow(p, "Output 3", 590, 222, out panelStateOutput_4);
            this.labelStateOutput_5 = StateRow(p, "Output 4", 590, 246, out panelStateOutput_5);

            // History
            p = Page("History");
            this.listViewHistory = new ListView();
            this.listViewHistory.Dock = DockStyle.Fill;
            p.Controls.Add(listViewHistory);

            // Areas
            p = Page("Areas");
            Caption(p, "Area A", 160, 12);
            Caption(p, "Area B", 250, 12);
            Caption(p, "Area C", 340, 12);
            Caption(p, "Area D", 430, 12);
            Caption(p, "Exit delay", 12, 43);
            this.comboBoxPartitionAExitDelay = Combo(p, "map_ExitDelayA", 160, 40, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionBExitDelay = Combo(p, "map_ExitDelayB", 250, 40, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionCExitDelay = Combo(p, "map_ExitDelayC", 340, 40, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionDExitDelay = Combo(p, "map_ExitDelayD", 430, 40, comboBox_SelectedIndexChanged);
            Caption(p, "Entry delay", 12, 71);
            this.comboBoxPartitionAEntryDelay = Combo(p, "map_EntryDelayA", 160, 68, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionBEntryDelay = Combo(p, "map_EntryDelayB", 250, 68, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionCEntryDelay = Combo(p, "map_EntryDelayC", 340, 68, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionDEntryDelay = Combo(p, "map_EntryDelayD", 430, 68, comboBox_SelectedIndexChanged);
            Caption(p, "Alternate entry delay", 12, 99);
            this.comboBoxPartitionAAltEntryDelay = Combo(p, "map_AltEntryDelayA", 160, 96, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionBAltEntryDelay = Combo(p, "map_AltEntryDelayB", 250, 96, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionCAltEntryDelay = Combo(p, "map_AltEntryDelayC", 340, 96, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionDAltEntryDelay = Combo(p, "map_AltEntryDelayD", 430, 96, comboBox_SelectedIndexChanged);
            Caption(p, "Stay entry delay", 12, 127);
            this.comboBoxPartitionAStayDelay = Combo(p, "map_StayEntryDelayA", 160, 124, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionBStayDelay = Combo(p, "map_StayEntryDelayB", 250, 124, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionCStayDelay = Combo(p, "map_StayEntryDelayC", 340, 124, comboBox_SelectedIndexChanged);
            this.comboBoxPartitionDStayDelay = Combo(p, "map_StayEntryDelayD", 430, 124, comboBox_SelectedIndexChanged);
            Caption(p, "Account", 12, 155);
            this.maskedTextBoxPartitionAccountA = Box(p, Account, "map_AccountA", 160, 152, maskedTextBoxAccount_Leave, null);
            this.maskedTextBoxPartitionAccountB = Box(p, Account, "map_AccountB", 250, 152, maskedTextBoxAccount_Leave, null);
            this.maskedTextBoxPartitionAccountC = Box(p, Account, "map_AccountC", 340, 152, maskedTextBoxAccount_Leave, null);
            this.maskedTextBoxPartitionAccountD = Box(p, Account, "map_AccountD", 430, 152, maskedTextBoxAccount_Leave, null);
            Caption(p, "Inactivity arming", 12, 183);
            this.checkBoxPartitionInactivityArmA = Check(p, "", "map_InactivityArmAreas0", 160, 182, checkBox_Direct_CheckedChanged);
            this.checkBoxPartitionInactivityArmB = Check(p, "", "map_InactivityArmAreas1", 250, 182, checkBox_Direct_CheckedChanged);
            this.checkBoxPartitionInactivityArmC = Check(p, "", "map_InactivityArmAreas2", 340, 182, checkBox_Direct_CheckedChanged);
            this.checkBoxPartitionInactivityArmD = Check(p, "", "map_InactivityArmAreas3", 430, 182, checkBox_Direct_CheckedChanged);
            Caption(p, "Allow forced arming", 12, 211);
            this.checkBoxPartitionAllowForcedArmingA = Check(p, "", "map_ForcedArming0", 160, 210, checkBox_Direct_CheckedChanged);
            this.checkBoxPartitionAllowForcedArmingB = Check(p, "", "map_ForcedArming1", 250, 210, checkBox_Direct_CheckedChanged);
            this.checkBoxPartitionAllowForcedArmingC = Check(p, "", "map_ForcedArming2", 340, 210, checkBox_Direct_CheckedChanged);
            this.checkBoxPartitionAllowForcedArmingD = Check(p, "", "map_ForcedArming3", 430, 210, checkBox_Direct_CheckedChanged);
            Caption(p, "Auto disarm", 12, 239);
            this.checkBoxPartitionAutoDisarmA = Check(p, "", "map_AutoDisarmAreas0", 160, 238, checkBox_Direct_CheckedChanged);
            this.checkBoxPartitionAutoDisarmB = Check(p, "", "map_AutoDisarmAreas1", 250, 238, checkBox_Direct_CheckedChanged);
            this.checkBoxPartitionAutoDisarmC = Check(p, "", "map_AutoDisarmAreas2", 340, 238, checkBox_Direct_CheckedChanged);
            this.checkBoxPartitionAutoDisarmD = Check(p, "", "map_AutoDisarmAreas3", 430, 238, checkBox_Direct_CheckedChanged);

            // Zones
            p = Page("Zones");
            this.groupBoxZoneList = Group(p, "Zones", 6, 6, 600, 520);
            this.groupBoxZoneList.VisibleChanged += groupBoxZoneList_VisibleChanged;
            GroupBox g = groupBoxZoneList;
            this.listViewZoneList = Rows(g, 220, 490, listViewZoneList_ItemSelectionChanged);
            Caption(g, "Zone", 245, 23);
            this.textBoxZoneNumber = Field(g, 330, 20, true);
            Caption(g, "Name", 245, 51);
            this.textBoxZoneName = Field(g, 330, 48, false);
            this.textBoxZoneName.Leave += textBoxZoneName_Leave;
            Caption(g, "Areas", 245, 80);
            this.checkBoxZonePartitionA = Check(g, "A", "map_ZoneAreas0", 330, 78, checkBoxZone_CheckedChanged);
            this.checkBoxZonePartitionB = Check(g, "B", "map_ZoneAreas1", 380, 78, checkBoxZone_CheckedChanged);
            this.checkBoxZonePartitionC = Check(g, "C", "map_ZoneAreas2", 430, 78, checkBoxZone_CheckedChanged);
            this.checkBoxZonePartitionD = Check(g, "D", "map_ZoneAreas3", 480, 78, checkBoxZone_CheckedChanged);
            Caption(g, "Sensitivity", 245, 108);
            this.comboBoxZoneSensitivity = Combo(g, "map_Debounce_Time", 330, 105, comboBoxZoneSensitivityChanged);
            this.comboBoxZoneSensitivity.SelectedIndexChanged += comboBox_ZoneSelectedIndexChanged;
            this.checkBox1 = Check(g, "Option bit 0", "map_ZoneOptions10", 245, 140, checkBoxZone_CheckedChanged);
            this.checkBoxZoneBeepEntryDelay = Check(g, "Beep entry delay", "map_ZoneOptions11", 245, 164, checkBoxZone_CheckedChanged);
            this.checkBoxZoneIsKeyswitch = Check(g, "Keyswitch", "map_ZoneOptions12", 245, 188, checkBoxZone_CheckedChanged);
            this.checkBoxZoneIsChime = Check(g, "Chime", "map_ZoneOptions13", 245, 212, checkBoxZone_CheckedChanged);
            this.checkBoxZoneAlternateEntry = Check(g, "Alternate entry delay", "map_ZoneOptions14", 245, 236, checkBoxZone_CheckedChanged);
            this.checkBoxZoneUseEntryDelay = Check(g, "Use entry delay", "map_ZoneOptions15", 245, 260, checkBoxZone_CheckedChanged);
            this.checkBoxZoneInverted = Check(g, "Inverted", "map_ZoneOptions16", 245, 284, checkBoxZone_CheckedChanged);
            this.checkBoxZoneDisabled = Check(g, "Disabled", "map_ZoneOptions17", 245, 308, checkBoxZone_CheckedChanged);
            this.checkBoxZoneSwinger = Check(g, "Swinger shutdown", "map_ZoneOptions20", 420, 140, checkBoxZone_CheckedChanged);
            this.checkBoxZoneStay = Check(g, "Stay zone", "map_ZoneOptions21", 420, 164, checkBoxZone_CheckedChanged);
            this.checkBoxZone24hr = Check(g, "24 hour", "map_ZoneOptions22", 420, 188, checkBoxZone_CheckedChanged);
            this.checkBoxZoneSmoke = Check(g, "Smoke", "map_ZoneOptions23", 420, 212, checkBoxZone_CheckedChanged);
            this.checkBoxZoneManualBypass = Check(g, "Manual bypass", "map_ZoneOptions24", 420, 236, checkBoxZone_CheckedChanged);
            this.checkBoxZoneSequential = Check(g, "Sequential", "map_ZoneOptions25", 420, 260, checkBoxZone_CheckedChanged);
            this.checkBoxZoneDoubleKnock = Check(g, "Double knock", "map_ZoneOptions26", 420, 284, checkBoxZone_CheckedChanged);
            this.checkBoxZoneAutoBypass = Check(g, "Auto bypass", "map_ZoneOptions27", 420, 308, checkBoxZone_CheckedChanged);
            g = Group(p, "All zones", 615, 6, 260, 145);
            Caption(g, "Reset delay", 10, 23);
            this.comboBoxZoneResetDelay = Combo(g, "map_ZoneResetDelay", 120, 20, comboBox_SelectedIndexChanged);
            Caption(g, "Swinger count", 10, 51);
            this.comboBoxZoneSwingerCount = Combo(g, "map_SwingerCount", 120, 48, comboBox_SelectedIndexChanged);
            Caption(g, "Knock mode", 10, 79);
            this.comboBoxZoneKnockMode = Combo(g, "map_KnockMode", 120, 76, comboBox_SelectedIndexChanged);
            Caption(g, "Knock time", 10, 107);
            this.comboBoxZoneKnockTime = Combo(g, "map_KnockTime", 120, 104, comboBox_SelectedIndexChanged);

            // Users
            p = Page("Users");
            this.groupBoxUserList = Group(p, "Users", 6, 6, 600, 520);
            this.groupBoxUserList.VisibleChanged += groupBoxUserList_VisibleChanged;
            g = groupBoxUserList;
            this.listViewUserList = Rows(g, 220, 490, listViewUserList_ItemSelectionChanged);
            Caption(g, "User", 245, 23);
            this.textBoxUserNumber = Field(g, 330, 20, true);
            Caption(g, "Name", 245, 51);
            this.textBoxUserName = Field(g, 330, 48, false);
            this.textBoxUserName.Leave += textBoxUserName_Leave;
            Caption(g, "PIN", 245, 79);
            this.maskedTextBoxUserPassword = Box(g, Pin, "map_User_Code", 330, 76, maskedTextBoxUserPassword_Leave, null);
            Caption(g, "Areas", 245, 108);
            this.checkBoxUserPartitionA = Check(g, "A", "map_UserAreaBits0", 330, 106, checkBoxUser_CheckedChanged);
            this.checkBoxUserPartitionB = Check(g, "B", "map_UserAreaBits1", 380, 106, checkBoxUser_CheckedChanged);
            this.checkBoxUserPartitionC = Check(g, "C", "map_UserAreaBits2", 430, 106, checkBoxUser_CheckedChanged);
            this.checkBoxUserPartitionD = Check(g, "D", "map_UserAreaBits3", 480, 106, checkBoxUser_CheckedChanged);
            this.checkBoxUserCanBypass = Check(g, "Can bypass", "map_UserOption10", 245, 140, checkBoxUser_CheckedChanged);
            this.checkBoxUserRemoteOutput = Check(g, "Remote output", "map_UserOption11", 245, 164, checkBoxUser_CheckedChanged);
            this.checkBoxUserRemoteArm = Check(g, "Remote arm", "map_UserOption12", 245, 188, checkBoxUser_CheckedChanged);
            this.checkBoxUserNightLock = Check(g, "Night lock", "map_UserOption13", 245, 212, checkBoxUser_CheckedChanged);
            this.checkBoxUserSelectiveDisarm = Check(g, "Selective disarm", "map_UserOption14", 245, 236, checkBoxUser_CheckedChanged);
            this.checkBoxUserMasterUser = Check(g, "Master user", "map_UserOption15", 245, 260, checkBoxUser_CheckedChanged);
            this.checkBoxUserDisableDisarming = Check(g, "Disarming disabled", "map_UserOption16", 245, 284, checkBoxUser_CheckedChanged);

            // Outputs
            p = Page("Outputs");
            this.groupBoxOutputs = Group(p, "Outputs", 6, 6, 870, 520);
            this.groupBoxOutputs.VisibleChanged += groupBoxOutputs_VisibleChanged;
            g = groupBoxOutputs;
            this.listViewOutputs = Rows(g, 220, 130, listViewOutputs_ItemSelectionChanged);
            Caption(g, "Output", 10, 163);
            this.textBoxOutputNumber = Field(g, 90, 160, true);
            Caption(g, "Name", 10, 191);
            this.textBoxOutputName = Field(g, 90, 188, false);
            this.textBoxOutputName.Leave += textBoxOutputName_Leave;
            Caption(g, "On time", 10, 219);
            this.comboBoxOutputActivationTime = Combo(g, "map_Output_Time", 90, 216, comboBoxOutputSelectionChanged);
            this.groupBoxOutputPartitions = Group(g, "Areas", 245, 15, 150, 150);
            Check(groupBoxOutputPartitions, "Area A", "map_OutputAreas0", 10, 20, checkBoxOutputPartitionA_CheckedChanged);
            Check(groupBoxOutputPartitions, "Area B", "map_OutputAreas1", 10, 44, checkBoxOutputPartitionA_CheckedChanged);
            Check(groupBoxOutputPartitions, "Area C", "map_OutputAreas2", 10, 68, checkBoxOutputPartitionA_CheckedChanged);
            Check(groupBoxOutputPartitions, "Area D", "map_OutputAreas3", 10, 92, checkBoxOutputPartitionA_CheckedChanged);
            Check(groupBoxOutputPartitions, "Area bit 4", "map_OutputAreas4", 10, 116, checkBoxOutputPartitionA_CheckedChanged);
            this.groupBoxOutputOptions = Group(g, "Options", 405, 15, 170, 220);
            for (int i = 0; i < 8; i++)
                Check(groupBoxOutputOptions, i == 4 ? "Option 4 (siren)" : "Option " + i, "map_OutputOptions" + i, 10, 20 + 24 * i, checkBoxOutputPartitionA_CheckedChanged);
            this.groupBoxOutputEvents = Group(g, "Events", 10, 250, 850, 195);
            string[] ev = { "Event_ZoneAlarm", "Events_ZoneSmoke", "Events_ZoneTamper", "Events_ZoneBypass", "Events_Duress", "Events_ZoneShutdown", "Events_Zone24Hr",
                "Events_PanicSpare", "Events_2KPanic", "Events_FirePanic", "Events_MedicPanic", "Events_NightPanic", "Events_ArmFailed", "Events_ArmTimeChanged",
                "Events_UsercodeChanged", "Events_UserTest", "Events_PeriodicTest", "Events_LineFailure", "Events_CommsFailure", "Events_MainsFailure", "Events_BatteryFailure",
                "Events_AuxPowerFault", "Events_OutputFault", "Events_InstallerEntered", "Events_ClockAdjusted", "Events_Opening" };
            for (int i = 0; i < ev.Length; i++)
                Check(groupBoxOutputEvents, Words(ev[i].Substring(ev[i].IndexOf('_') + 1)), "map_Output_" + ev[i], 10 + 210 * (i / 7), 20 + 24 * (i % 7), checkBoxOutputBitIx_CheckedChanged);

            // Dialer
            p = Page("Dialer");
            Caption(p, "Phone number", 80, 10);
            Caption(p, "Attempts", 250, 10);
            Caption(p, "Format", 320, 10);
            Caption(p, "A", 392, 10);
            Caption(p, "B", 427, 10);
            Caption(p, "C", 462, 10);
            Caption(p, "D", 497, 10);
            Caption(p, "Phone 1", 10, 35);
            this.maskedTextBoxPhoneNumber1 = Box(p, Phone, "map_Phone_Number1", 80, 32, maskedTextBoxPhoneNumber_Leave, null);
            this.comboBoxPhoneAttempts1 = Combo(p, "map_Attempts1", 250, 32, comboBox_SelectedIndexChanged);
            this.comboBoxPhoneFormat1 = Combo(p, "map_Format1", 320, 32, comboBox_SelectedIndexChanged);
            this.checkBoxPhonePartitionA1 = Check(p, "", "map_Phone1_Areas0", 390, 34, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionB1 = Check(p, "", "map_Phone1_Areas1", 425, 34, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionC1 = Check(p, "", "map_Phone1_Areas2", 460, 34, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionD1 = Check(p, "", "map_Phone1_Areas3", 495, 34, checkBox_Direct_CheckedChanged);
            Caption(p, "Phone 2", 10, 63);
            this.maskedTextBoxPhoneNumber2 = Box(p, Phone, "map_Phone_Number2", 80, 60, maskedTextBoxPhoneNumber_Leave, null);
            this.comboBoxPhoneAttempts2 = Combo(p, "map_Attempts2", 250, 60, comboBox_SelectedIndexChanged);
            this.comboBoxPhoneFormat2 = Combo(p, "map_Format2", 320, 60, comboBox_SelectedIndexChanged);
            this.checkBoxPhonePartitionA2 = Check(p, "", "map_Phone2_Areas0", 390, 62, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionB2 = Check(p, "", "map_Phone2_Areas1", 425, 62, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionC2 = Check(p, "", "map_Phone2_Areas2", 460, 62, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionD2 = Check(p, "", "map_Phone2_Areas3", 495, 62, checkBox_Direct_CheckedChanged);
            Caption(p, "Phone 3", 10, 91);
            this.maskedTextBoxPhoneNumber3 = Box(p, Phone, "map_Phone_Number3", 80, 88, maskedTextBoxPhoneNumber_Leave, null);
            this.comboBoxPhoneAttempts3 = Combo(p, "map_Attempts3", 250, 88, comboBox_SelectedIndexChanged);
            this.comboBoxPhoneFormat3 = Combo(p, "map_Format3", 320, 88, comboBox_SelectedIndexChanged);
            this.checkBoxPhonePartitionA3 = Check(p, "", "map_Phone3_Areas0", 390, 90, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionB3 = Check(p, "", "map_Phone3_Areas1", 425, 90, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionC3 = Check(p, "", "map_Phone3_Areas2", 460, 90, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionD3 = Check(p, "", "map_Phone3_Areas3", 495, 90, checkBox_Direct_CheckedChanged);
            Caption(p, "Phone 4", 10, 119);
            this.maskedTextBoxPhoneNumber4 = Box(p, Phone, "map_Phone_Number4", 80, 116, maskedTextBoxPhoneNumber_Leave, null);
            this.comboBoxPhoneAttempts4 = Combo(p, "map_Attempts4", 250, 116, comboBox_SelectedIndexChanged);
            this.comboBoxPhoneFormat4 = Combo(p, "map_Format4", 320, 116, comboBox_SelectedIndexChanged);
            this.checkBoxPhonePartitionA4 = Check(p, "", "map_Phone4_Areas0", 390, 118, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionB4 = Check(p, "", "map_Phone4_Areas1", 425, 118, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionC4 = Check(p, "", "map_Phone4_Areas2", 460, 118, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionD4 = Check(p, "", "map_Phone4_Areas3", 495, 118, checkBox_Direct_CheckedChanged);
            Caption(p, "Phone 5", 10, 147);
            this.maskedTextBoxPhoneNumber5 = Box(p, Phone, "map_Phone_Number5", 80, 144, maskedTextBoxPhoneNumber_Leave, null);
            this.comboBoxPhoneAttempts5 = Combo(p, "map_Attempts5", 250, 144, comboBox_SelectedIndexChanged);
            this.comboBoxPhoneFormat5 = Combo(p, "map_Format5", 320, 144, comboBox_SelectedIndexChanged);
            this.checkBoxPhonePartitionA5 = Check(p, "", "map_Phone5_Areas0", 390, 146, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionB5 = Check(p, "", "map_Phone5_Areas1", 425, 146, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionC5 = Check(p, "", "map_Phone5_Areas2", 460, 146, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionD5 = Check(p, "", "map_Phone5_Areas3", 495, 146, checkBox_Direct_CheckedChanged);
            Caption(p, "Phone 6", 10, 175);
            this.maskedTextBoxPhoneNumber6 = Box(p, Phone, "map_Phone_Number6", 80, 172, maskedTextBoxPhoneNumber_Leave, null);
            this.comboBoxPhoneAttempts6 = Combo(p, "map_Attempts6", 250, 172, comboBox_SelectedIndexChanged);
            this.comboBoxPhoneFormat6 = Combo(p, "map_Format6", 320, 172, comboBox_SelectedIndexChanged);
            this.checkBoxPhonePartitionA6 = Check(p, "", "map_Phone6_Areas0", 390, 174, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionB6 = Check(p, "", "map_Phone6_Areas1", 425, 174, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionC6 = Check(p, "", "map_Phone6_Areas2", 460, 174, checkBox_Direct_CheckedChanged);
            this.checkBoxPhonePartitionD6 = Check(p, "", "map_Phone6_Areas3", 495, 174, checkBox_Direct_CheckedChanged);
            Caption(p, "Dial cycles", 10, 223);
            this.comboBoxDialCycles = Combo(p, "map_DialCycles", 130, 220, comboBox_SelectedIndexChanged);
            Caption(p, "Dial timeout", 10, 251);
            this.comboBoxDialTimeout = Combo(p, "map_CommsTimeout", 130, 248, comboBox_SelectedIndexChanged);
            Caption(p, "Dial mode", 10, 279);
            this.comboBoxDialMode = Combo(p, "map_DialMode", 130, 276, comboBox_SelectedIndexChanged);
            Caption(p, "Answer rings", 10, 307);
            this.comboBoxAnswerRings = Combo(p, "map_AnswerRings", 130, 304, comboBox_SelectedIndexChanged);
            Caption(p, "Line test mode", 10, 335);
            this.comboBoxLineTestingMode = Combo(p, "map_LineTestMode", 130, 332, comboBox_SelectedIndexChanged);
            Caption(p, "Test interval", 10, 363);
            this.comboBoxTestInterval = Combo(p, "map_TestHours", 130, 360, comboBox_SelectedIndexChanged);
            Caption(p, "Test time", 10, 391);
            this.maskedTextBoxTestTime = Box(p, Time, "map_TestTime", 130, 388, null, maskedTextBoxSystemInactivityArm_TextChanged);
            Caption(p, "Non-alarm account", 250, 223);
            this.maskedTextBoxNonAlarmAccount = Box(p, Account, "map_NonAlarmAccount", 380, 220, maskedTextBoxAccount_Leave, null);
            Caption(p, "Non-alarm phone", 250, 251);
            this.comboBoxNonAlarmPhoneSelect = Combo(p, "map_SelectiveDial", 380, 248, comboBox_SelectedIndexChanged);
            Caption(p, "Pager start digit", 250, 279);
            this.comboBoxPagerStartDigit = Combo(p, "map_PagerStartDigit", 380, 276, comboBox_SelectedIndexChangedBlankAs10, Digits);
            Caption(p, "Pager space digit", 250, 307);
            this.comboBoxPagerSpaceDigit = Combo(p, "map_PagerSpaceDigit", 380, 304, comboBox_SelectedIndexChangedBlankAs10, Digits);
            Caption(p, "Pager end digit", 250, 335);
            this.comboBoxPagerEndDigit = Combo(p, "map_PagerStopDigit", 380, 332, comboBox_SelectedIndexChangedBlankAs10, Digits);
            this.groupBox7 = Group(p, "Comms options", 560, 10, 220, 260);
            for (int i = 0; i < 8; i++)
                if (i != 6) Check(groupBox7, "Comms option " + i, "map_CommsOptions" + i, 10, 20 + 24 * i, checkBox_Direct_CheckedChanged);
            this.checkBoxDialOptionForceOpeningReport = Check(groupBox7, "Force opening report", "map_CommsOptions6", 10, 164, checkBox_Direct_CheckedChanged);
            Caption(groupBox7, "Fax defeat", 10, 223);
            Combo(groupBox7, "map_FaxDefeat", 120, 220, comboBox_SelectedIndexChanged);

            // Contact ID
            p = Page("Contact ID");
            this.groupBoxCIDZoneCodes = Group(p, "Zone codes", 6, 6, 270, 230);
            for (int z = 1; z <= Device_Map.Number_Zones; z++)
            {
                Caption(groupBoxCIDZoneCodes, "Zone " + z, 10 + 130 * ((z - 1) / 8), 22 + 25 * ((z - 1) % 8));
                Box(groupBoxCIDZoneCodes, Cid, "map_CidZone" + z, 70 + 130 * ((z - 1) / 8), 19 + 25 * ((z - 1) % 8), null, maskedTextBoxCID_TextChanged);
            }
            this.groupBoxCIDZoneEvents = Codes(p, "Zone events", 282, 6, "map_Cid_Ev_", Cid, 6, "ZoneAlarm", "ZoneSmoke", "Tamper", "Bypass", "Shutdown", "Zone24Hr");
            this.groupBoxCIDUser = Codes(p, "User events", 498, 6, "map_Cid_Ev_", Cid, 8, "Duress", "PanicSpare", "K2Panic", "FirePanic", "Medical", "NightPanic", "UserCodeChanged", "UserInitiatedTest");
            this.groupBoxCIDOpenClose = Codes(p, "Open/close events", 6, 242, "map_Cid_Ev_", Cid, 7, "ArmFailed", "ArmTimeChanged", "Opening", "QuickArm", "AutoArm", "KeyswArm", "LastOpenClose");
            this.groupBoxCIDSystemEvents = Codes(p, "System events", 222, 242, "map_Cid_Ev_", Cid, 9, "PeriodicTest", "LineFailure", "CommsFailure", "MainsFailure", "BatteryFailure",
                "AuxPowerFault", "AlarmOutFault", "InstallerCodeEntered", "ClockAdjusted");

            // 4/2
            p = Page("4/2");
            this.groupBox42ZoneEvents = Codes(p, "Zone events", 6, 6, "map_D42Codes_Ev_", Hex2, 12, "ZoneAlarm", "ZoneSmoke", "Tamper", "Bypass", "Shutdown", "Zone24Hr",
                "RestoreZoneAlarm", "RestoreZoneSmoke", "RestoreTamper", "RestoreBypass", "RestoreShutdown", "RestoreZone24Hr");
            this.groupBox42UserEvents = Codes(p, "User events", 222, 6, "map_D42Codes_Ev_", Hex2, 8, "Duress", "PanicSpare", "K2Panic", "FirePanic", "Medical", "NightPanic",
                "UserCodeChanged", "UserInitiatedTest");
            this.groupBox42OpenCloseEvents = Codes(p, "Open/close events", 438, 6, "map_D42Codes_Ev_", Hex2, 12, "ArmFailed", "ArmTimeChanged", "Opening", "QuickArm", "AutoArm",
                "KeyswArm", "LastOpenClose", "RestoreOpening", "RestoreLastOc", "RestoreAutoArm", "RestoreKeyswArm", "RestoreQuickArm");
            this.groupBox42SystemEvents = Codes(p, "System events", 654, 6, "map_D42Codes_Ev_", Hex2, 16, "PeriodicTest", "LineFailure", "CommsFailure", "MainsFailure",
                "BatteryFailure", "AuxPowerFault", "AlarmOutFault", "InstallerCodeEntered", "ClockAdjusted", "RestoreLineFailure", "RestoreCommsFailure", "RestoreMainsFailure",
                "RestoreBatteryFailure", "RestoreAuxPowerFault", "RestoreAlarmOutFault", "EndMarker");
            this.groupBox42ZoneAlarms = Group(p, "Zone alarm / restore digits", 6, 337, 640, 150);
            for (int z = 1; z <= Device_Map.Number_Zones; z++)
            {
                int x = 10 + 155 * ((z - 1) / 4), y = 40 + 25 * ((z - 1) % 4);
                if (z % 4 == 1) Caption(groupBox42ZoneAlarms, "Alarm Restore", x + 50, 20);
                Caption(groupBox42ZoneAlarms, "Zone " + z, x, y + 3);
                Box(groupBox42ZoneAlarms, Hex1, "map_D42ZoneAlarm" + z, x + 60, y, null, maskedTextBoxNibble_TextChanged);
                Box(groupBox42ZoneAlarms, Hex1, "map_D42ZoneRestore" + z, x + 100, y, null, maskedTextBoxNibble_TextChanged);
            }

            // System
            p = Page("System");
            this.groupBoxSystemOptions = Group(p, "System options", 6, 6, 210, 220);
            for (int i = 0; i < 8; i++)
                Check(groupBoxSystemOptions, "Misc option " + i, "map_Misc_Options" + i, 10, 20 + 24 * i, checkBox_Direct_CheckedChanged);
            this.groupBox8 = Group(p, "Pre-alerts", 6, 232, 210, 75);
            Check(groupBox8, "Auto disarm pre-alert", "map_AutoDisarmPrealert", 10, 20, checkBox_Direct_CheckedChanged);
            Check(groupBox8, "Inactivity arm pre-alert", "map_InactivityPreAlert", 10, 44, checkBox_Direct_CheckedChanged);
            this.groupBoxSystemKeypadFunctionKeys = Codes(p, "Keypad function keys", 222, 6, "map_CustomKey", Hex2, 3, "F1", "F2", "F3");
            this.groupBoxSystemNitewatchKeys = Codes(p, "Nitewatch keys", 222, 112, "map_CustomKey", Hex2, 2, "Arm", "Panic");
            Caption(p, "Installer code", 450, 15);
            this.maskedTextBoxSystemInstallerCode = Box(p, Pin, "map_User_Code", 580, 12, maskedTextBoxSystemInstallerCode_Leave, null);
            Caption(p, "Inactivity arm delay", 450, 43);
            this.maskedTextBoxSystemInactivityArm = Box(p, Time, "map_InactivityArmDelay", 580, 40, null, maskedTextBoxSystemInactivityArm_TextChanged);
            Caption(p, "Auto arm time", 450, 71);
            this.maskedTextBoxSystemAutoArmTime = Box(p, Time, "map_AutoArmTime", 580, 68, null, maskedTextBoxSystemInactivityArm_TextChanged);
            Caption(p, "Auto disarm time", 450, 99);
            this.maskedTextBoxSystemAutoDisarmTime = Box(p, Time, "map_AutoDisarmTime", 580, 96, null, maskedTextBoxSystemInactivityArm_TextChanged);

            // FormMain
            this.ClientSize = new Size(900, 640);
            this.Controls.Add(MainTabControl);
            this.Controls.Add(statusStrip1);
            this.Controls.Add(toolStrip1);
            this.Controls.Add(menuStrip1);
            this.MainMenuStrip = menuStrip1;
            this.Text = "MC16";
            this.Shown += FormMain_Shown;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Adds a tab page to MainTabControl.
        /// </summary>
        private TabPage Page(string text)
        {
            TabPage p = new TabPage(text);
            MainTabControl.TabPages.Add(p);
            return p;
        }

        private Label Caption(Control parent, string text, int x, int y)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(x, y);
            l.Text = text;
            parent.Controls.Add(l);
            return l;
        }

        private GroupBox Group(Control parent, string text, int x, int y, int w, int h)
        {
            GroupBox g = new GroupBox();
            g.Location = new Point(x, y);
            g.Size = new Size(w, h);
            g.Text = text;
            parent.Controls.Add(g);
            return g;
        }

        private Button Btn(Control parent, string text, object tag, int x, int y, System.EventHandler click)
        {
            Button b = new Button();
            b.Location = new Point(x, y);
            b.Size = new Size(75, 23);
            b.Text = text;
            b.Tag = tag;
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        private TextBox Field(Control parent, int x, int y, bool readOnly)
        {
            TextBox t = new TextBox();
            t.Location = new Point(x, y);
            t.Size = new Size(200, 20);
            t.ReadOnly = readOnly;
            parent.Controls.Add(t);
            return t;
        }

        private ListView Rows(Control parent, int w, int h, ListViewItemSelectionChangedEventHandler changed)
        {
            ListView v = new ListView();
            v.Location = new Point(10, 20);
            v.Size = new Size(w, h);
            v.HideSelection = false;
            v.MultiSelect = false;
            v.ItemSelectionChanged += changed;
            parent.Controls.Add(v);
            return v;
        }

        private CheckBox Check(Control parent, string text, string tag, int x, int y, System.EventHandler changed)
        {
            CheckBox c = new CheckBox();
            c.AutoSize = true;
            c.Location = new Point(x, y);
            c.Text = text;
            c.Tag = tag;
            c.CheckedChanged += changed;
            parent.Controls.Add(c);
            return c;
        }

        /// <summary>
        /// A drop-down list whose item n stands for nibble value n: "0".."15" unless items are given.
        /// </summary>
        private ComboBox Combo(Control parent, string tag, int x, int y, System.EventHandler changed, params string[] items)
        {
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Location = new Point(x, y);
            c.Size = new Size(55, 21);
            c.Tag = tag;
            if (items.Length == 0)
                for (int i = 0; i < 16; i++) c.Items.Add(i.ToString());
            else
                c.Items.AddRange(items);
            c.SelectedIndexChanged += changed;
            parent.Controls.Add(c);
            return c;
        }

        /// <summary>
        /// A masked box; one whose mask holds 'A' takes hex digits. Handlers are added after the
        /// mask is set, so setting it writes nothing.
        /// </summary>
        private MaskedTextBox Box(Control parent, string mask, string tag, int x, int y, System.EventHandler leave, System.EventHandler changed)
        {
            MaskedTextBox m = new MaskedTextBox();
            m.Location = new Point(x, y);
            m.Size = new Size(7 * mask.Length + 14, 20);
            m.Mask = mask;
            m.PromptChar = ' ';
            m.Tag = tag;
            if (leave != null) m.Leave += leave;
            if (changed != null) m.TextChanged += changed;
            if (mask.Contains("A")) m.KeyPress += maskedTextBoxHex_KeyPress;
            parent.Controls.Add(m);
            return m;
        }

        /// <summary>
        /// A group box of code boxes in columns of rows, one a key (prefix + name); two-character
        /// boxes pack a byte, one-character boxes a nibble.
        /// </summary>
        private GroupBox Codes(Control parent, string text, int x, int y, string prefix, string mask, int rows, params string[] names)
        {
            GroupBox g = Group(parent, text, x, y, 200 * ((names.Length + rows - 1) / rows) + 10, 25 * rows + 25);
            for (int i = 0; i < names.Length; i++)
            {
                Caption(g, Words(names[i]), 10 + 200 * (i / rows), 22 + 25 * (i % rows));
                Box(g, mask, prefix + names[i], 150 + 200 * (i / rows), 19 + 25 * (i % rows), null,
                    mask.Length > 1 ? (System.EventHandler)maskedTextBoxCID_TextChanged : maskedTextBoxNibble_TextChanged);
            }
            return g;
        }

        /// <summary>
        /// A status row: colour swatch, caption and the state label it returns.
        /// </summary>
        private Label StateRow(Control parent, string text, int x, int y, out Panel swatch)
        {
            swatch = new Panel();
            swatch.Location = new Point(x, y);
            swatch.Size = new Size(16, 16);
            swatch.BorderStyle = BorderStyle.FixedSingle;
            parent.Controls.Add(swatch);
            Caption(parent, text, x + 22, y + 1);
            return Caption(parent, "", x + 90, y + 1);
        }

        /// <summary>
        /// "ZoneAlarm" becomes "Zone Alarm".
        /// </summary>
        private static string Words(string name)
        {
            return Regex.Replace(name, "(?<=[a-z])(?=[A-Z0-9])|(?<=[0-9])(?=[A-Z])", " ");
        }

        private ToolStripMenuItem zoneBypassToolStripMenuItem, outputControlToolStripMenuItem, timeSyncToolStripMenuItem, configurationToolStripMenuItem;
        private ToolStripButton toolStripButtonConnect, toolStripButtonDownload;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar toolStripProgressBar1;
        private TabControl MainTabControl;
        private TextBox textBoxClientName, textBoxClientNotes, textBoxZoneNumber, textBoxZoneName, textBoxUserNumber, textBoxUserName, textBoxOutputNumber, textBoxOutputName;
        private Label labelStatusPartitionA, labelStatusPartitionB, labelStatusPartitionC, labelStatusPartitionD, labelSystemStatus;
        private Label labelStateZone_1, labelStateZone_2, labelStateZone_3, labelStateZone_4, labelStateZone_5, labelStateZone_6, labelStateZone_7, labelStateZone_8,
            labelStateZone_9, labelStateZone_10, labelStateZone_11, labelStateZone_12, labelStateZone_13, labelStateZone_14, labelStateZone_15, labelStateZone_16;
        private Label labelStateOutput_1, labelStateOutput_2, labelStateOutput_3, labelStateOutput_4, labelStateOutput_5;
        private Panel panelStateZone_1, panelStateZone_2, panelStateZone_3, panelStateZone_4, panelStateZone_5, panelStateZone_6, panelStateZone_7, panelStateZone_8,
            panelStateZone_9, panelStateZone_10, panelStateZone_11, panelStateZone_12, panelStateZone_13, panelStateZone_14, panelStateZone_15, panelStateZone_16,
            panelStateOutput_1, panelStateOutput_2, panelStateOutput_3, panelStateOutput_4, panelStateOutput_5;
        private Button buttonPartitionArmingA, buttonPartitionArmingB, buttonPartitionArmingC, buttonPartitionArmingD, buttonTimeSync;
        private ListView listViewHistory, listViewZoneList, listViewUserList, listViewOutputs;
        private GroupBox groupBoxZoneList, groupBoxUserList, groupBoxOutputs, groupBoxOutputPartitions, groupBoxOutputOptions, groupBoxOutputEvents,
            groupBoxCIDZoneCodes, groupBoxCIDZoneEvents, groupBoxCIDUser, groupBoxCIDOpenClose, groupBoxCIDSystemEvents,
            groupBox42ZoneEvents, groupBox42UserEvents, groupBox42OpenCloseEvents, groupBox42SystemEvents, groupBox42ZoneAlarms,
            groupBoxSystemOptions, groupBoxSystemKeypadFunctionKeys, groupBoxSystemNitewatchKeys, groupBox7, groupBox8;
        private ComboBox comboBoxPartitionAExitDelay, comboBoxPartitionBExitDelay, comboBoxPartitionCExitDelay, comboBoxPartitionDExitDelay,
            comboBoxPartitionAEntryDelay, comboBoxPartitionBEntryDelay, comboBoxPartitionCEntryDelay, comboBoxPartitionDEntryDelay,
            comboBoxPartitionAAltEntryDelay, comboBoxPartitionBAltEntryDelay, comboBoxPartitionCAltEntryDelay, comboBoxPartitionDAltEntryDelay,
            comboBoxPartitionAStayDelay, comboBoxPartitionBStayDelay, comboBoxPartitionCStayDelay, comboBoxPartitionDStayDelay,
            comboBoxZoneSensitivity, comboBoxZoneResetDelay, comboBoxZoneSwingerCount, comboBoxZoneKnockMode, comboBoxZoneKnockTime, comboBoxOutputActivationTime,
            comboBoxPhoneAttempts1, comboBoxPhoneAttempts2, comboBoxPhoneAttempts3, comboBoxPhoneAttempts4, comboBoxPhoneAttempts5, comboBoxPhoneAttempts6,
            comboBoxPhoneFormat1, comboBoxPhoneFormat2, comboBoxPhoneFormat3, comboBoxPhoneFormat4, comboBoxPhoneFormat5, comboBoxPhoneFormat6,
            comboBoxDialCycles, comboBoxDialTimeout, comboBoxDialMode, comboBoxAnswerRings, comboBoxLineTestingMode, comboBoxTestInterval,
            comboBoxNonAlarmPhoneSelect, comboBoxPagerStartDigit, comboBoxPagerSpaceDigit, comboBoxPagerEndDigit;
        private MaskedTextBox maskedTextBoxSystemPhone, maskedTextBoxSystemCode, maskedTextBoxSystemInstallerCode, maskedTextBoxUserPassword,
            maskedTextBoxPartitionAccountA, maskedTextBoxPartitionAccountB, maskedTextBoxPartitionAccountC, maskedTextBoxPartitionAccountD, maskedTextBoxNonAlarmAccount,
            maskedTextBoxPhoneNumber1, maskedTextBoxPhoneNumber2, maskedTextBoxPhoneNumber3, maskedTextBoxPhoneNumber4, maskedTextBoxPhoneNumber5, maskedTextBoxPhoneNumber6,
            maskedTextBoxTestTime, maskedTextBoxSystemInactivityArm, maskedTextBoxSystemAutoArmTime, maskedTextBoxSystemAutoDisarmTime;
        private CheckBox checkBoxPartitionInactivityArmA, checkBoxPartitionInactivityArmB, checkBoxPartitionInactivityArmC, checkBoxPartitionInactivityArmD,
            checkBoxPartitionAllowForcedArmingA, checkBoxPartitionAllowForcedArmingB, checkBoxPartitionAllowForcedArmingC, checkBoxPartitionAllowForcedArmingD,
            checkBoxPartitionAutoDisarmA, checkBoxPartitionAutoDisarmB, checkBoxPartitionAutoDisarmC, checkBoxPartitionAutoDisarmD,
            checkBoxZonePartitionA, checkBoxZonePartitionB, checkBoxZonePartitionC, checkBoxZonePartitionD, checkBox1, checkBoxZoneBeepEntryDelay,
            checkBoxZoneIsKeyswitch, checkBoxZoneIsChime, checkBoxZoneAlternateEntry, checkBoxZoneUseEntryDelay, checkBoxZoneInverted, checkBoxZoneDisabled,
            checkBoxZoneSwinger, checkBoxZoneStay, checkBoxZone24hr, checkBoxZoneSmoke, checkBoxZoneManualBypass, checkBoxZoneSequential,
            checkBoxZoneDoubleKnock, checkBoxZoneAutoBypass,
            checkBoxUserPartitionA, checkBoxUserPartitionB, checkBoxUserPartitionC, checkBoxUserPartitionD, checkBoxUserCanBypass, checkBoxUserRemoteOutput,
            checkBoxUserRemoteArm, checkBoxUserNightLock, checkBoxUserSelectiveDisarm, checkBoxUserMasterUser, checkBoxUserDisableDisarming,
            checkBoxPhonePartitionA1, checkBoxPhonePartitionB1, checkBoxPhonePartitionC1, checkBoxPhonePartitionD1,
            checkBoxPhonePartitionA2, checkBoxPhonePartitionB2, checkBoxPhonePartitionC2, checkBoxPhonePartitionD2,
            checkBoxPhonePartitionA3, checkBoxPhonePartitionB3, checkBoxPhonePartitionC3, checkBoxPhonePartitionD3,
            checkBoxPhonePartitionA4, checkBoxPhonePartitionB4, checkBoxPhonePartitionC4, checkBoxPhonePartitionD4,
            checkBoxPhonePartitionA5, checkBoxPhonePartitionB5, checkBoxPhonePartitionC5, checkBoxPhonePartitionD5,
            checkBoxPhonePartitionA6, checkBoxPhonePartitionB6, checkBoxPhonePartitionC6, checkBoxPhonePartitionD6,
            checkBoxDialOptionForceOpeningReport;
    }
}
