/*
 * Builds the main form's zone, user and output lists, loads and saves the client XML file, and
 * passes modem and panel-protocol events to the UI. Opening a file reads the header fields first.
 * It then reads the User_Names, Zone_Names and Output_Names sections in that forward order and
 * hands the same reader to thepacket.localPanel for the rest, which is why FileSave writes the
 * sections in the same order. Selecting a list item stores its 1-based number in the list's Tag
 * and fills the detail controls from thepacket.localPanel at the zero-based index; the change
 * handlers later write back through that Tag. Connecting moves ModemFlag from 1 (initialisation
 * sent) to 2 (dialing) when the modem's OK reply arrives, and each callback raised off the UI
 * thread is invoked again on it before touching controls.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using interface_Z16;

namespace MC16
{
    public partial class FormMain : Form
    {
        #region FileHandlers

        
        /// <summary>
        /// Rebuilds the zone list from the reader's Zone_Names section, one row per zone from 1 to
        /// Device_Map.Number_Zones. ListView.Clear removes the columns as well as the items, so
        /// both columns are added again on each call. A zone whose element is missing, empty or
        /// unreadable keeps the default label "Zone n": the exception is swallowed, and only a text
        /// node replaces the label.
        /// </summary>
        void loadZoneList(XmlReader xm)
        {
            listViewZoneList.Clear();
            listViewZoneList.View = View.Details;
            listViewZoneList.LabelEdit = false;
            listViewZoneList.AllowColumnReorder = true;
            listViewZoneList.CheckBoxes = false;
            listViewZoneList.FullRowSelect = true;
            listViewZoneList.GridLines = true;
            listViewZoneList.Sorting = SortOrder.None;
            listViewZoneList.Columns.Add("Zone", 100, HorizontalAlignment.Left);
            // A width of -2 makes the ListView size this column to its header text, or stretch it
            // over the remaining width when it is the last column.
            listViewZoneList.Columns.Add("Label", -2, HorizontalAlignment.Left);

            // Moves forward to the section and the Read steps past its start tag, so the per-zone
            // searches begin inside it.
            xm.ReadToFollowing("Zone_Names");
            xm.Read();

            for (int x = 1; x <= Device_Map.Number_Zones; x++)
            {
                string sx = "Zone " + x.ToString();
                ListViewItem itm = new ListViewItem(sx, 0);
                // The Tag holds the 1-based zone number as text; the selection handler converts it
                // back and subtracts one for the panel map index.
                itm.Tag = x.ToString();
                try
                {
                    // ReadToFollowing matches the whole element name, so a search for Zone_1
                    // doesn't stop at Zone_10. The next Read moves onto the element's content.
                    xm.ReadToFollowing("Zone_" + x.ToString());
                    xm.Read();
                    if (xm.NodeType == XmlNodeType.Text) sx = xm.ReadString();
                }
                catch
                { }
                itm.SubItems.Add(sx);
                listViewZoneList.Items.Add(itm);
            }

        }


        /// <summary>
        /// Fills the user list with default rows when no file has been read: each row shows "User
        /// n" in both columns and carries n as its Tag.
        /// </summary>
        private void loadUserList()
        {
            listViewUserList.Clear();
            listViewUserList.View = View.Details;
            listViewUserList.LabelEdit = false;
            listViewUserList.AllowColumnReorder = true;
            listViewUserList.CheckBoxes = false;
            listViewUserList.FullRowSelect = true;
            listViewUserList.GridLines = true;
            listViewUserList.Sorting = SortOrder.None;
            listViewUserList.Columns.Add("User", 100, HorizontalAlignment.Left);
            listViewUserList.Columns.Add("Name", -2, HorizontalAlignment.Left);
            for (int y = 1; y <= Device_Map.Number_Users; y++)
            {
                string sx = "User " + y.ToString();
                ListViewItem itm = new ListViewItem(sx, 0);
                itm.Tag = y.ToString();
                itm.SubItems.Add(sx);
                listViewUserList.Items.Add(itm);
            }

        }

        /// <summary>
        /// Works like the zone loader, but reads the User_Names section and builds
        /// Device_Map.Number_Users rows; a missing or empty entry keeps "User n".
        /// </summary>
        void loadUserList(XmlReader xm)
        {
            listViewUserList.Clear();
            listViewUserList.View = View.Details;
            listViewUserList.LabelEdit = false;
            listViewUserList.AllowColumnReorder = true;
            listViewUserList.CheckBoxes = false;
            listViewUserList.FullRowSelect = true;
            listViewUserList.GridLines = true;
            listViewUserList.Sorting = SortOrder.None;
            listViewUserList.Columns.Add("User", 100, HorizontalAlignment.Left);
            listViewUserList.Columns.Add("Name", -2, HorizontalAlignment.Left);

            xm.ReadToFollowing("User_Names");
            xm.Read();

            for (int y = 1; y <= Device_Map.Number_Users; y++)
            {
                string sx = "User " + y.ToString();
                ListViewItem itm = new ListViewItem(sx, 0);
                itm.Tag = y.ToString();
                try
                {
                    xm.ReadToFollowing("User_" + y.ToString());
                    xm.Read();
                    if (xm.NodeType == XmlNodeType.Text)
                    {
                        sx = xm.ReadString();
                    }
                }
                catch
                { }
                itm.SubItems.Add(sx);
                listViewUserList.Items.Add(itm);
            }

        }



        /// <summary>
        /// Builds the default output rows. Device output 1 is labelled "Siren Output" and the rest
        /// are numbered one lower, so output 3 reads "Output 2" while its Tag stays "3".
        /// </summary>
        private void loadOutputList()
        {
            listViewOutputs.Clear();
            listViewOutputs.View = View.Details;
            listViewOutputs.LabelEdit = false;
            listViewOutputs.AllowColumnReorder = true;
            listViewOutputs.CheckBoxes = false;
            listViewOutputs.FullRowSelect = true;
            listViewOutputs.GridLines = true;
            listViewOutputs.Sorting = SortOrder.None;
            listViewOutputs.Columns.Add("Output", 100, HorizontalAlignment.Left);
            listViewOutputs.Columns.Add("Label", -2, HorizontalAlignment.Left);


            for (int y = 1; y <= Device_Map.Number_Outputs; y++)
            {
                string sx;
                if (y == 1) sx = "Siren Output";
                else sx = "Output " + (y - 1).ToString();
                ListViewItem itm = new ListViewItem(sx, 0);
                itm.Tag = y.ToString();
                itm.SubItems.Add(sx);
                listViewOutputs.Items.Add(itm);
            }
        }

        /// <summary>
        /// Reads labels from Output_Names with the same fallback as the other loaders. The key
        /// Output_y uses the device number, not the displayed one, so the row "Output 2" is read
        /// from Output_3.
        /// </summary>
        private void loadOutputList(XmlReader xm)
        {
            listViewOutputs.Clear();
            listViewOutputs.View = View.Details;
            listViewOutputs.LabelEdit = false;
            listViewOutputs.AllowColumnReorder = true;
            listViewOutputs.CheckBoxes = false;
            listViewOutputs.FullRowSelect = true;
            listViewOutputs.GridLines = true;
            listViewOutputs.Sorting = SortOrder.None;
            listViewOutputs.Columns.Add("Output", 100, HorizontalAlignment.Left);
            listViewOutputs.Columns.Add("Label", -2, HorizontalAlignment.Left);

            xm.ReadToFollowing("Output_Names");
            xm.Read();

            for (int y = 1; y <= Device_Map.Number_Outputs; y++)
            {
                string sx;
                if (y == 1) sx = "Siren Output";
                else sx = "Output " + (y - 1).ToString();
                ListViewItem itm = new ListViewItem(sx, 0);
                itm.Tag = y.ToString();
                try
                {
                    xm.ReadToFollowing("Output_" + y.ToString());
                    xm.Read();
                    if (xm.NodeType == XmlNodeType.Text)
                    {
                        sx = xm.ReadString();
                    }
                }
                catch
                { }
                itm.SubItems.Add(sx);
                listViewOutputs.Items.Add(itm);
            }

        }
        #endregion

        #region TabZoneEvents



        /// <summary>
        /// Ends the application's message loop, closing its forms.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// ItemSelectionChanged also fires on deselection; because the handler walks SelectedItems,
        /// nothing happens when the selection is empty, and with several items selected the last
        /// one wins. The list's Tag records the zone for later writes. Each checkbox reads one bit
        /// of a named map at the zero-based zone index, so zone 1 reads index 0.
        /// </summary>
        private void listViewZoneList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {

            ListView.SelectedListViewItemCollection sItems = listViewZoneList.SelectedItems;

            foreach (ListViewItem x in sItems)
            {
                ushort selected = Convert.ToUInt16(x.Tag);
                listViewZoneList.Tag = selected.ToString();
                textBoxZoneNumber.Text = x.Text;
                textBoxZoneName.Text = x.SubItems[1].Text;
                checkBoxZonePartitionA.Checked = thepacket.localPanel.getBool("map_ZoneAreas0", selected - 1);
                checkBoxZonePartitionB.Checked = thepacket.localPanel.getBool("map_ZoneAreas1", selected - 1);
                checkBoxZonePartitionC.Checked = thepacket.localPanel.getBool("map_ZoneAreas2", selected - 1);
                checkBoxZonePartitionD.Checked = thepacket.localPanel.getBool("map_ZoneAreas3", selected - 1);
                checkBoxZoneBeepEntryDelay.Checked = thepacket.localPanel.getBool("map_ZoneOptions11", selected - 1);
                checkBoxZoneIsKeyswitch.Checked = thepacket.localPanel.getBool("map_ZoneOptions12", selected - 1);
                checkBoxZoneIsChime.Checked = thepacket.localPanel.getBool("map_ZoneOptions13", selected - 1);
                checkBoxZoneAlternateEntry.Checked = thepacket.localPanel.getBool("map_ZoneOptions14", selected - 1);
                checkBoxZoneUseEntryDelay.Checked = thepacket.localPanel.getBool("map_ZoneOptions15", selected - 1);
                checkBoxZoneInverted.Checked = thepacket.localPanel.getBool("map_ZoneOptions16", selected - 1);
                checkBoxZoneDisabled.Checked = thepacket.localPanel.getBool("map_ZoneOptions17", selected - 1);
                checkBox1.Checked = thepacket.localPanel.getBool("map_ZoneOptions10", selected - 1);


                checkBoxZoneSwinger.Checked = thepacket.localPanel.getBool("map_ZoneOptions20", selected - 1);
                checkBoxZoneStay.Checked = thepacket.localPanel.getBool("map_ZoneOptions21", selected - 1);
                checkBoxZone24hr.Checked = thepacket.localPanel.getBool("map_ZoneOptions22", selected - 1);
                checkBoxZoneSmoke.Checked = thepacket.localPanel.getBool("map_ZoneOptions23", selected - 1);
                checkBoxZoneManualBypass.Checked = thepacket.localPanel.getBool("map_ZoneOptions24", selected - 1);
                checkBoxZoneSequential.Checked = thepacket.localPanel.getBool("map_ZoneOptions25", selected - 1);
                checkBoxZoneDoubleKnock.Checked = thepacket.localPanel.getBool("map_ZoneOptions26", selected - 1);
                checkBoxZoneAutoBypass.Checked = thepacket.localPanel.getBool("map_ZoneOptions27", selected - 1);
                // Only the low four bits are kept, giving 0 to 15, and the result is used directly
                // as the combo's item index; it must be below the item count or setting
                // SelectedIndex throws.
                comboBoxZoneSensitivity.SelectedIndex = thepacket.localPanel.getNibble("map_Debounce_Time", selected - 1) & 0x0f;
            }


        }

        /// <summary>
        /// Selecting the first row when the group becomes visible raises ItemSelectionChanged, so
        /// the zone details fill without a click; Select gives the list focus so the highlight
        /// shows.
        /// </summary>
        private void groupBoxZoneList_VisibleChanged(object sender, EventArgs e)
        {
            if (groupBoxZoneList.Visible == true)
            {
                if (listViewZoneList.Items.Count < 1) return;
                listViewZoneList.Select();
                listViewZoneList.Items[0].Selected = true;
            }
        }
        #endregion

        #region TabOutputs

        /// <summary>
        /// Detail controls are bound by their Tag strings, which name the panel map to read, so a
        /// checkbox placed in one of these group boxes is filled from whatever map its Tag names.
        /// The list's Tag here receives the ushort number itself rather than its text.
        /// </summary>
        private void listViewOutputs_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ListView.SelectedListViewItemCollection sItems = listViewOutputs.SelectedItems;
            foreach (ListViewItem x in sItems)
            {
                textBoxOutputNumber.Text = x.Text;
                textBoxOutputName.Text = x.SubItems[1].Text;
                ushort selected = Convert.ToUInt16(x.Tag);
                listViewOutputs.Tag = selected;
                foreach (Control c in groupBoxOutputPartitions.Controls)
                {
                    // Comparing the type name matches only plain CheckBox controls; labels and
                    // other controls in the group are skipped.
                    if (c.GetType().Name == "CheckBox")
                    {
                        CheckBox c2 = (CheckBox)c;
                        c2.Checked = thepacket.localPanel.getBool(c2.Tag.ToString(), selected - 1);
                    }
                }
                foreach (Control c in groupBoxOutputOptions.Controls)
                {
                    if (c.GetType().Name == "CheckBox")
                    {
                        CheckBox c2 = (CheckBox)c;
                        // The map_OutputOptions4 checkbox is shown only for device output 1, the
                        // siren output; for the other outputs it is hidden and its Checked state
                        // is left as it was.
                        if (c2.Tag.ToString() == "map_OutputOptions4" && selected != 1)
                        {
                            c2.Visible = false;
                        }
                        else
                        {
                            c2.Checked = thepacket.localPanel.getBool(c2.Tag.ToString(), selected - 1);
                            c2.Visible = true;
                        }
                    }
                }
                foreach (Control c in groupBoxOutputEvents.Controls)
                {
                    if (c.GetType().Name == "CheckBox")
                    {
                        CheckBox c2 = (CheckBox)c;
                        // Event checkboxes are read through getBoolBitIx rather than getBool, with
                        // the same zero-based output index.
                        c2.Checked = thepacket.localPanel.getBoolBitIx(c2.Tag.ToString(), selected - 1);
                    }
                }
                // The value from getNibble goes straight into SelectedIndex, so it must fall
                // within the combo's items.
                comboBoxOutputActivationTime.SelectedIndex = thepacket.localPanel.getNibble(comboBoxOutputActivationTime.Tag.ToString(), selected - 1);
            }
        }
        #endregion

        #region TabUsers
        /// <summary>
        /// Fills the user details from thepacket.localPanel. The PIN is fetched at offset selected
        /// * 4, so user 3 reads from 12; maskedTextBoxUserPassword_Leave writes back at that same
        /// offset.
        /// </summary>
        private void listViewUserList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ListView.SelectedListViewItemCollection sItems = listViewUserList.SelectedItems;
            foreach (ListViewItem x in sItems)
            {
                ushort selected = Convert.ToUInt16(x.Tag);
                maskedTextBoxUserPassword.Text = thepacket.localPanel.getPinCode("map_User_Code", selected * 4);
                listViewUserList.Tag = selected.ToString();
                checkBoxUserPartitionA.Checked = thepacket.localPanel.getBool("map_UserAreaBits0", selected - 1);
                checkBoxUserPartitionB.Checked = thepacket.localPanel.getBool("map_UserAreaBits1", selected - 1);
                checkBoxUserPartitionC.Checked = thepacket.localPanel.getBool("map_UserAreaBits2", selected - 1);
                checkBoxUserPartitionD.Checked = thepacket.localPanel.getBool("map_UserAreaBits3", selected - 1);
                checkBoxUserDisableDisarming.Checked = thepacket.localPanel.getBool("map_UserOption16", selected - 1);
                checkBoxUserMasterUser.Checked = thepacket.localPanel.getBool("map_UserOption15", selected - 1);
                checkBoxUserSelectiveDisarm.Checked = thepacket.localPanel.getBool("map_UserOption14", selected - 1);
                checkBoxUserNightLock.Checked = thepacket.localPanel.getBool("map_UserOption13", selected - 1);
                checkBoxUserRemoteArm.Checked = thepacket.localPanel.getBool("map_UserOption12", selected - 1);
                checkBoxUserRemoteOutput.Checked = thepacket.localPanel.getBool("map_UserOption11", selected - 1);
                checkBoxUserCanBypass.Checked = thepacket.localPanel.getBool("map_UserOption10", selected - 1);

                textBoxUserNumber.Text = x.Text;
                textBoxUserName.Text = x.SubItems[1].Text;
            }
        }

        /// <summary>
        /// Copies the edited name into the selected row's label column, which is where FileSave
        /// reads the User_n values from.
        /// </summary>
        private void textBoxUserName_Leave(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection sItems = listViewUserList.SelectedItems;
            foreach (ListViewItem x in sItems)
            {
                x.SubItems[1].Text = textBoxUserName.Text;
            }
        }

        /// <summary>
        /// Selects the first user when the group appears, which fills the details through the
        /// selection handler.
        /// </summary>
        private void groupBoxUserList_VisibleChanged(object sender, EventArgs e)
        {
            if (groupBoxUserList.Visible == true)
            {
                if (listViewUserList.Items.Count < 1) return;
                listViewUserList.Select();
                listViewUserList.Items[0].Selected = true;
            }
        }
        #endregion

        #region TabOutput
        /// <summary>
        /// Output name edits go into the selected row's label column, the source of the Output_n
        /// elements that FileSave writes.
        /// </summary>
        private void textBoxOutputName_Leave(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection sItems = listViewOutputs.SelectedItems;
            foreach (ListViewItem x in sItems)
            {
                x.SubItems[1].Text = textBoxOutputName.Text;
            }
        }

        /// <summary>
        /// Selects the first output when the group appears, which fills the output details through
        /// the selection handler.
        /// </summary>
        private void groupBoxOutputs_VisibleChanged(object sender, EventArgs e)
        {
            if (groupBoxOutputs.Visible == true)
            {
                if (listViewOutputs.Items.Count < 1) return;
                listViewOutputs.Select();
                listViewOutputs.Items[0].Selected = true;
            }
        }

        #endregion

        #region MENU
        /// <summary>
        /// Shows the about box modally; control returns once it closes.
        /// </summary>
        private void aboutRaltefen16ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 myabout = new AboutBox1();
            myabout.ShowDialog();

        }

 

        /// <summary>
        /// Shows the tabs, passes fname to the panel object (creating it on first use) and stores
        /// fname as the LastClientFile setting, which is kept across runs. On any exception it
        /// hides the tabs, resets the title and shows the error; nothing is rethrown.
        /// </summary>
        void loadClientFile(string fname)
        {
            try
            {
                MainTabControl.Visible = true;
                if (panel == null) panel = new PanelData(fname);
                else panel.PanelName(fname);
                MC16.Properties.Settings.Default.LastClientFile = fname;
                MC16.Properties.Settings.Default.Save();
            }
            catch(Exception ex)
            {
                MainTabControl.Visible = false;
                this.Text = "MC16";
                MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
            }
        }

        /// <summary>
        /// Prompts for a client file and reads it into the form in file order: client name, notes
        /// and phone, then the user, zone and output lists, then the panel data. Edits are disabled
        /// while loading and again afterwards. The display refreshes and the Connect button are
        /// enabled only after a successful read, and Download is shown but left disabled.
        /// </summary>
        private void FileOpen(object sender, EventArgs e)
        {
            OpenFileDialog thedialog = new OpenFileDialog();
            enableEdits(false);
            // Starts in the Data folder under the executable's directory; RestoreDirectory puts
            // the process working directory back after the dialog closes.
            thedialog.InitialDirectory = Application.StartupPath + "\\Data\\";
            thedialog.Filter = "Raltefen files (*.mc16)|*.mc16";
            thedialog.FilterIndex = 2;
            thedialog.RestoreDirectory = true;
            if (thedialog.ShowDialog() == DialogResult.OK)
            {
                XmlReader xm = XmlReader.Create(thedialog.FileName);

                try
                {
                    xm.ReadToFollowing("Document");

                    // Each header field has its own try, so a missing or malformed field is
                    // blanked without stopping the load. ReadToFollowing skips File_Date and
                    // File_Version, which FileSave writes but this method never reads.
                    try
                    {
                        xm.Read();
                        xm.ReadToFollowing("Client_Name");
                        textBoxClientName.Text = xm.ReadString();
                    }
                    catch
                    {
                        textBoxClientName.Text = "";
                    }
                    try
                    {
                        // Notes are split on either a carriage return or a line feed and assigned
                        // as separate lines.
                        char[] crlf = { '\r', '\n' };
                        xm.ReadToFollowing("Client_Notes");
                        textBoxClientNotes.AcceptsReturn = true;
                        textBoxClientNotes.Lines = xm.ReadString().Split(crlf);
                    }
                    catch
                    {
                        textBoxClientNotes.Text = "";
                    }
                    try
                    {
                        xm.ReadToFollowing("Panel_Phone");
                        maskedTextBoxSystemPhone.Text = xm.ReadString();
                    }
                    catch
                    {
                        maskedTextBoxSystemPhone.Text = "";
                    }

                    // The three loaders must run in this order, users then zones then outputs,
                    // because each resumes where the previous one left the forward-only reader.
                    loadUserList(xm);
                    loadZoneList(xm);
                    loadOutputList(xm);
                    // LoadPanelData continues from where the output names ended, so it gets the
                    // reader positioned after Output_Names.
                    thepacket.localPanel.LoadPanelData(xm);
                    // Called after the reader has consumed the file, so a failure here hides the tabs
                    // even though the lists were already filled. A file that can't be read hides
                    // them the same way, and its reader is closed either way.
                    loadClientFile(thedialog.FileName);
                }
                catch (Exception ex)
                {
                    // Returning here skips the display refresh, and the finally block still closes
                    // the reader first.
                    MainTabControl.Visible = false;
                    this.Text = "MC16";
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                    return;
                }
                finally
                {
                    xm.Close();
                }
                configToDisplay();
                updateStatusDisplay();
                updateHistoryDisplay();
                toolStripButtonDownload.Visible = true;
                toolStripButtonDownload.Enabled = false;
                toolStripButtonConnect.Visible = true;
                toolStripButtonConnect.Enabled = true;
                enableEdits(false);
            }
        }

        /// <summary>
        /// Writes the client file in the layout FileOpen reads: header fields, then User_Names,
        /// Zone_Names and Output_Names built from the list labels, then Device_Data filled by
        /// SavePanelData. An OpenFileDialog with CheckFileExists off lets the user type a new name
        /// or pick an existing file, which XmlTextWriter then overwrites.
        /// </summary>
        private void FileSave(object sender, EventArgs e)
        {
            OpenFileDialog thedialog = new OpenFileDialog();
            thedialog.InitialDirectory = Application.StartupPath + "\\Data\\";
            thedialog.Filter = "Raltefen files (*.mc16)|*.mc16";
            thedialog.FilterIndex = 2;
            thedialog.CheckFileExists = false;
            thedialog.RestoreDirectory = true;
            if (thedialog.ShowDialog() == DialogResult.OK)
            {
                // A null encoding gives UTF-8, and WriteStartDocument(true) marks the declaration
                // standalone.
                XmlTextWriter textWriter = new XmlTextWriter(thedialog.FileName, null);
                textWriter.Formatting = Formatting.Indented;
                textWriter.Indentation = 4;
                textWriter.WriteStartDocument(true);
                textWriter.WriteComment("Northwind MC16 data");
                textWriter.WriteStartElement("Document");
                // Written in the current culture's date format; FileOpen skips it.
                textWriter.WriteElementString("File_Date", DateTime.Now.ToString());
                textWriter.WriteElementString("File_Version", "1.0");
                textWriter.WriteElementString("Client_Name", textBoxClientName.Text);
                textWriter.WriteElementString("Client_Notes", textBoxClientNotes.Text);
                textWriter.WriteElementString("Panel_Phone", maskedTextBoxSystemPhone.Text);
                textWriter.WriteStartElement("User_Names");
                // Element numbers follow row order from 1, matching the User_n, Zone_n and
                // Output_n names the loaders search for.
                int ct = 1;
                foreach (ListViewItem x in listViewUserList.Items)
                {
                    textWriter.WriteElementString("User_" + ct.ToString(), x.SubItems[1].Text);
                    ct++;
                }
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("Zone_Names");
                ct = 1;
                foreach (ListViewItem x in listViewZoneList.Items)
                {
                    textWriter.WriteElementString("Zone_" + ct.ToString(), x.SubItems[1].Text);
                    ct++;
                }
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("Output_Names");
                ct = 1;
                foreach (ListViewItem x in listViewOutputs.Items)
                {
                    textWriter.WriteElementString("Output_" + ct.ToString(), x.SubItems[1].Text);
                    ct++;
                }
                textWriter.WriteEndElement();
                // The panel's own elements go inside Device_Data after the name lists, which is
                // where LoadPanelData finds the reader on opening.
                textWriter.WriteStartElement("Device_Data");
                thepacket.localPanel.SavePanelData(textWriter);
                textWriter.WriteEndElement();
                textWriter.WriteEndDocument();
                textWriter.Close();
            }
        }

        /// <summary>
        /// Creates a new client file by copying the template mc16.dflt, resolved against the
        /// working directory, to the chosen path. An existing file is deleted first, and only after
        /// the user confirms, because File.Copy without overwrite throws when the destination
        /// exists. Cancelling leaves that file as it was.
        /// </summary>
        private void menuItem_New(object sender, EventArgs e)
        {
            OpenFileDialog thedialog = new OpenFileDialog();
            thedialog.InitialDirectory = "Data\\";
            thedialog.Filter = "Raltefen files (*.mc16)|*.mc16";
            thedialog.FilterIndex = 2;
            thedialog.RestoreDirectory = true;
            thedialog.CheckFileExists = false;
            thedialog.AddExtension = true;
            thedialog.Multiselect = false;
            thedialog.Title = "New Client";
          
            if (thedialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (thedialog.FileName.Length > 0)
                    {
                        bool create_it = true;
                        if (System.IO.File.Exists(thedialog.FileName))
                        {
                            create_it = false;
                            if (MessageBox.Show("Confirm overwrite existing file - this will erase existing data!","File Exists", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                System.IO.File.Delete(thedialog.FileName);
                                create_it = true;
                            }
                        }
                        if (create_it)
                        {
                            System.IO.File.Copy("mc16.dflt", thedialog.FileName);
                            MainTabControl.Visible = true;
                            this.Text = thedialog.FileName + " - MC16";
                        }
                    }
                }
                catch(Exception ex)
                {
                    MainTabControl.Visible = false;
                    this.Text = "MC16";
                    MessageBox.Show("Error: Could not create file from template file 'mc16.dflt'. Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The button text doubles as the connection state: "Connect" opens the port and starts
        /// modem initialisation, and any other text hangs up.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (toolStripButtonConnect.Text == "Connect")
            {
                ConnectBox box = new ConnectBox();
                // Presets the dialog with the current code and phone; any exception just leaves
                // the dialog's own defaults.
                try{
                    box.Password = maskedTextBoxSystemCode.Text;
                    box.PhoneNumber = maskedTextBoxSystemPhone.Text;
                    }
                catch (Exception) { }
                DialogResult result;
                result = box.ShowDialog();
                if (result == DialogResult.OK)
                {
                    try
                    {
                        maskedTextBoxSystemCode.Text = box.Password;
                        maskedTextBoxSystemPhone.Text = box.PhoneNumber;
                        toolStripStatusLabel1.Text = "Opening Port " + box.PortName;
                        // Flag 1 marks initialisation in progress. ModemStatus moves it to dialing
                        // when the OK reply arrives, and ModemError uses it to pick its message.
                        ModemFlag = 1;    
                        thepacket.ClearState();
                        themodem.PortName = box.PortName;
                        themodem.Open();
                        // Saved after Open succeeds, so only a port that opened is remembered as
                        // LastComPort.
                        MC16.Properties.Settings.Default.LastComPort = themodem.PortName;
                        MC16.Properties.Settings.Default.Save();
                        themodem.Initialise();
                        themodem.InitModem();
                        thepacket.Password = maskedTextBoxSystemCode.Text;
                        // Reached only when every step above succeeded; after an exception the
                        // text stays "Connect" and the next click starts over.
                        toolStripButtonConnect.Text = "Disconnect";
                    }
                    catch
                    {
                        toolStripStatusLabel1.Text = "Failed";
                        MessageBox.Show("Could not initialise modem on port " + themodem.PortName, "Modem Initialisation");
                    }
                }
            }
            else
            {
                themodem.Hangup();
                toolStripButtonDownload.Visible = false;
                toolStripButtonConnect.Text = "Connect";
            }
        }
        /// <summary>
        /// Reports a modem error on the UI thread, then resets ModemFlag to 0 and calls
        /// DeInitialise on the modem. With the flag at 1 the error is reported as an initialisation
        /// failure, otherwise as the modem not responding.
        /// </summary>
        private void ModemError(string message)
        {
            // is either the thread that created the control
            if (this.statusStrip1.InvokeRequired)
            {
                // called from a different thread than the one that created the
                // control, at which point we marshal the call by calling it
                // again, but this time from that thread

                SetModemErrorCallback d = new SetModemErrorCallback(ModemError);
                // Invoke blocks the calling thread until the UI thread has run the handler.
                this.Invoke(d, new object[] { message });
            }
            else
            {
                if (ModemFlag == 1)
                {
                    toolStripStatusLabel1.Text = "Modem returned error while sending initialisation string";
                    MessageBox.Show("Modem returned error while sending initialisation string", message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    toolStripStatusLabel1.Text = "Modem not responding - " + message;
                    MessageBox.Show("Modem not responding - " + message, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                ModemFlag = 0;
                themodem.DeInitialise();
            }
        }

        /// <summary>
        /// Event adapter that drops the sender and forwards the message.
        /// </summary>
        private void DoModemError(object sender, string message)
        {
            ModemError(message);
        }

        /// <summary>
        /// Shows each modem message in the status bar and drives the dial step. The first reply
        /// containing OkReplyString while ModemFlag is 1 moves the flag to 2 and dials the stored
        /// phone number, so later OK replies don't dial again. A dial exception resets the flag to
        /// 0.
        /// </summary>
        private void ModemStatus(string message)
        {
            // is either the thread that created the control
            if (this.statusStrip1.InvokeRequired)
            {
                // called from a different thread than the one that created the
                // control, at which point we marshal the call by calling it
                // again, but this time from that thread

                SetModemStatusCallback d = new SetModemStatusCallback(ModemStatus);
                this.Invoke(d, new object[] { message });
            }
            else
            {
                toolStripStatusLabel1.Text = message;
                if (ModemFlag == 1 && message.Contains(themodem.OkReplyString))
                {
                    ModemFlag = 2;
                    try
                    {
                        toolStripStatusLabel1.Text = "Dialing " + maskedTextBoxSystemPhone.Text;
                        themodem.Dial(maskedTextBoxSystemPhone.Text);

                    }
                    catch
                    {
                        toolStripStatusLabel1.Text = "Failed";
                        MessageBox.Show("Could not dial " + maskedTextBoxSystemPhone.Text + " Message - " + message, "Dialing");
                        ModemFlag = 0;
                    }
                }
                else
                {
                    toolStripStatusLabel1.Text = message;
                }
            }
        }

        private void DoModemStatus(object sender, string message)
        {
            ModemStatus(message);
        }

        /// <summary>
        /// On first display the about box is shown modally. Default lists are then built so the
        /// form has rows even if no file is chosen, and the open dialog is offered last.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            AboutBox1 myabout = new AboutBox1();
            myabout.ShowDialog();
            loadUserList();
            loadZoneList();
            loadOutputList();
            FileOpen(sender, e);
        }

        private void hangUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            themodem.Hangup();
        }




        /// <summary>
        /// Marshals to the UI thread and refreshes the status display; the byte array is passed
        /// along only for the repeated call.
        /// </summary>
        private void PanelStateReceived(byte[] data)
        {
            // is either the thread that created the control
            if (this.labelStatusPartitionA.InvokeRequired)
            {
                // called from a different thread than the one that created the
                // control, at which point we marshal the call by calling it
                // again, but this time from that thread

                PanelStateReceivedCallback d = new PanelStateReceivedCallback(PanelStateReceived);
                this.Invoke(d, new object[] { data });
            }
            else
            {
                updateStatusDisplay();
            }
        }

        private void thepacket_OnPanelStateReceivedHandler(object sender, byte[] data)
        {
            PanelStateReceived(data);
        }

        /// <summary>
        /// Turns protocol progress messages into status text and progress bar updates.
        /// Configuration loaded is the point where edits and the Download button are enabled. The
        /// arguments are copied into a new PacketMessageArgs before invoking.
        /// </summary>
        private void PanelMessageReceived(Utilities.Packet.PacketMessageArgs e)
        {
            // is either the thread that created the control
            if (this.labelStatusPartitionA.InvokeRequired)
            {
                // called from a different thread than the one that created the
                // control, at which point we marshal the call by calling it
                // again, but this time from that thread

                PanelMessageCallback d = new PanelMessageCallback(PanelMessageReceived);
                this.Invoke(d, new object[] { new Utilities.Packet.PacketMessageArgs(e.Message, e.PercentComplete) });
            }
            else
            {
                switch (e.Message)
                {
                    case Utilities.Packet.PanelMessage.PanelConfigurationLoading:
                        toolStripStatusLabel1.Text = string.Format("Downloading panel configuration data, {0} percent complete",e.PercentComplete);
                        // ProgressBar.Value throws if PercentComplete lies outside the bar's
                        // Minimum to Maximum range.
                        toolStripProgressBar1.Value = e.PercentComplete;
                        toolStripProgressBar1.Visible = true;
                        break;
                    case Utilities.Packet.PanelMessage.PanelConfigurationLoaded:
                        configToDisplay();
                        toolStripStatusLabel1.Text = "Panel Configuration loaded";
                        toolStripProgressBar1.Visible = false;
                        enableEdits(true);
                        toolStripButtonDownload.Enabled = true;
                        break;
                    case Utilities.Packet.PanelMessage.PanelEventsLoading:
                        toolStripStatusLabel1.Text = string.Format("Downloading panel events history, {0} percent complete", e.PercentComplete);
                        toolStripProgressBar1.Value = e.PercentComplete;
                        toolStripProgressBar1.Visible = true;
                        break;
                    case Utilities.Packet.PanelMessage.PanelEventsLoaded:
                        updateHistoryDisplay();
                        toolStripStatusLabel1.Text = "Events history loaded";
                        toolStripProgressBar1.Visible = false;
                        break;
                    // Any other message only hides the progress bar and leaves the status text as
                    // it was.
                    default:
                        toolStripProgressBar1.Visible = false;
                        break;
                }
            }
        }

        private void thepacket_OnPanelMessageReceivedHandler(object sender, Utilities.Packet.PacketMessageArgs e)
        {
            PanelMessageReceived(e);
        }

        /// <summary>
        /// Sends bit 0x10 in the first SetOutputs argument; the matching Off handler sends the same
        /// bit in the second argument instead.
        /// </summary>
        private void output4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            thepacket.SetOutputs(0x10, 0x00);
            toolStripStatusLabel1.Text = "Output command sent";
        }

        private void output4OffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            thepacket.SetOutputs(0x00, 0x10);
            toolStripStatusLabel1.Text = "Output command sent";
        }

        /// <summary>
        /// Shows each zone's current bypass state in a dialog. After OK it calls BypassZones with
        /// 0xff only for zones whose checkbox differs from the panel state, so zones the user left
        /// alone send nothing. Any exception, from the dialog or the sends, is swallowed.
        /// </summary>
        void zone_BypassToggle(object sender, EventArgs e)
        {
            FormZoneBypass myform = new FormZoneBypass();
            try
            {
                for (int zone = 1; zone <= Device_Map.Number_Zones; zone++)
                {
                    myform.SetZone(zone, "Zone " + zone.ToString(), thepacket.localPanel.isZoneBypassed(zone));
                }
                DialogResult result = myform.ShowDialog();
                if (result == DialogResult.OK)
                {
                    for (int zone = 1; zone <= Device_Map.Number_Zones; zone++)
                    {
                        if (myform.GetZoneBypassed(zone) != thepacket.localPanel.isZoneBypassed(zone))
                        {
                            thepacket.BypassZones(Convert.ToByte(zone), 0xff);
                            toolStripStatusLabel1.Text = "Bypass request sent";
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
        }
        /// <summary>
        /// Toggles arming for the partition named by the button's Tag, numbered from 1: partition 3
        /// gives mask 1 &lt;&lt; 2 = 0x04. An armed partition gets the mask in the second
        /// SendArming argument and a disarmed one in the first. Convert.ToByte throws above
        /// partition 8, where the mask reaches 256.
        /// </summary>
        void buttonPartitionArming_Click(object sender, EventArgs e)
        {
            int partition;

            Button b = (Button)sender;

            partition = Convert.ToUInt16(b.Tag);

            if (areaArmedState(partition)) thepacket.SendArming(0x00, Convert.ToByte(1 << (partition - 1)), 0);
            else thepacket.SendArming(Convert.ToByte(1 << (partition - 1)), 0x00, 0);
            // The button stays disabled after the request is sent; this handler never enables it
            // again.
            b.Enabled = false;
        }

        /// <summary>
        /// Sends the local time as seconds since midnight, from 0 to 86399: 14:05:09 gives 14 ×
        /// 3600 + 5 × 60 + 9 = 50709. The date is not sent.
        /// </summary>
        void buttonTimeSync_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            uint secondsPastMidnight = Convert.ToUInt32(now.Hour * 60 * 60);
            secondsPastMidnight += Convert.ToUInt32(now.Minute * 60);
            secondsPastMidnight += Convert.ToUInt32(now.Second);
            thepacket.SetTime(secondsPastMidnight);
            toolStripStatusLabel1.Text = "Time sync sent";
            buttonTimeSync.Enabled = false;
        }

        private void modemSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormModemConfig myform;
            myform = new FormModemConfig();
            myform.ShowDialog();
        }

        /// <summary>
        /// Writes the checkbox state to the map named by its Tag for the user in
        /// listViewUserList.Tag, zero-based, so user 5 writes index 4. The selection handler must
        /// already have set that Tag.
        /// </summary>
        void checkBoxUser_CheckedChanged(object sender, EventArgs e)
        {
            int userNo = Convert.ToInt16(listViewUserList.Tag);
            CheckBox cb = (CheckBox)sender;
            thepacket.localPanel.setBool(cb.Tag.ToString(),userNo-1,cb.Checked);
        }

        /// <summary>
        /// Stores the PIN at offset 4 * userNo, the same offset the selection handler reads, and
        /// does so only while the sender still reports focus.
        /// </summary>
        void maskedTextBoxUserPassword_Leave(object sender, EventArgs e)
        {
            if ((sender as MaskedTextBox).Focused)
            {
                int userNo = Convert.ToUInt16(listViewUserList.Tag);
                thepacket.localPanel.setPinCode("map_User_Code", 4 * userNo, maskedTextBoxUserPassword.Text);
            }
        }

        /// <summary>
        /// Writes the selected index to the map named in the combo's Tag, with no list item index
        /// passed. A SelectedIndex of -1, meaning no selection, makes Convert.ToByte throw.
        /// </summary>
        void comboBox_SelectedIndexChanged(object sender,EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            thepacket.localPanel.setNibble(cb.Tag.ToString(), Convert.ToByte(cb.SelectedIndex));
        }

        /// <summary>
        /// Same as comboBox_SelectedIndexChanged, except that index 0, the blank entry, is stored
        /// as 10; any other index, such as 3, is stored as is.
        /// </summary>
        void comboBox_SelectedIndexChangedBlankAs10(object sender,EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            byte val = Convert.ToByte(cb.SelectedIndex);
            if (val == 0) val = 10;
            thepacket.localPanel.setNibble(cb.Tag.ToString(), val);
        }
        #endregion
    }
}
