/*
 * Copies each edit made on the form into thepacket.localPanel. The target field is named by the
 * editing control's Tag string. For zone and output settings, a zero-based index comes from the
 * Tag of the zone or output list view. enableEdits switches the "map_" tagged editors and the
 * download and panel menu items on or off together. When download is clicked, QueuePanelWrite
 * compares panel_image with reference_image byte by byte and queues each run of changed bytes, up
 * to 32 at a time, as a config write followed by a read of the same range.
 */
using System;
using System.Windows.Forms;
using Utilities.Packet;

namespace MC16
{
    public partial class FormMain : Form
    {
        private void comboBox_ZoneSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox tbox = (ComboBox)sender;
            // The list view's Tag holds the one-based number of the zone being edited, so zone 3
            // becomes index 2 for setNibble; the combo box's selected index is stored as the
            // nibble value.
            int zone =  Convert.ToInt16(this.listViewZoneList.Tag);
            this.thepacket.localPanel.setNibble(tbox.Tag.ToString(), zone - 1, Convert.ToByte(tbox.SelectedIndex));
        }

        private void maskedTextBoxAccount_Leave(object sender, EventArgs e)
        {
            MaskedTextBox tbox = (MaskedTextBox)sender;
            // Packing happens only when focus leaves the box, so partial text typed in between is
            // not packed by this handler.
            this.thepacket.localPanel.PackAccount(tbox.Tag.ToString(), tbox.Text);
        }

        private void maskedTextBoxPhoneNumber_Leave(object sender, EventArgs e)
        {
            MaskedTextBox tbox = (MaskedTextBox)sender;
            this.thepacket.localPanel.setPhoneNumber(tbox.Tag.ToString(), tbox.Text);
        }

        private void checkBox_Direct_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tbox = (CheckBox)sender;
            this.thepacket.localPanel.setBool(tbox.Tag.ToString(), tbox.Checked);
        }

        private void checkBoxZone_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tbox = (CheckBox)sender;
            int zone = Convert.ToInt16(this.listViewZoneList.Tag);
            this.thepacket.localPanel.setBool(tbox.Tag.ToString(), zone - 1, tbox.Checked);
        }

        private void comboBoxZoneSensitivityChanged(object sender, EventArgs e)
        {
            ComboBox tbox = (ComboBox)sender;
            int zone = Convert.ToInt16(this.listViewZoneList.Tag);
            // SelectedIndex is cast straight to a byte, so the item order in the combo box must
            // match the values the nibble expects.
            this.thepacket.localPanel.setNibble(tbox.Tag.ToString(), zone - 1, (Byte)tbox.SelectedIndex);
        }

        private void textBoxZoneName_Leave(object sender, EventArgs e)
        {
            foreach (ListViewItem itm in this.listViewZoneList.SelectedItems)
            {
                // Only the list view's display text changes here; nothing is written into
                // localPanel.
                itm.SubItems[1].Text = this.textBoxZoneName.Text;
            }

        }

        private void comboBoxOutputSelectionChanged(object sender, EventArgs e)
        {
            ComboBox tbox = (ComboBox)sender;
            // listViewOutputs.Tag holds the one-based number of the selected output, shifted to a
            // zero-based index as with zones.
            int output = Convert.ToInt16(this.listViewOutputs.Tag);
            this.thepacket.localPanel.setNibble(tbox.Tag.ToString(), output - 1, (Byte)tbox.SelectedIndex);
        }

        private void checkBoxOutputPartitionA_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tbox = (CheckBox)sender;
            int output = Convert.ToInt16(this.listViewOutputs.Tag);
            this.thepacket.localPanel.setBool(tbox.Tag.ToString(), output - 1, tbox.Checked);
        }

        private void checkBoxOutputBitIx_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tbox = (CheckBox)sender;
            int output = Convert.ToInt16(this.listViewOutputs.Tag);
            // Uses setBoolBitIx rather than setBool; both receive the same name, index and checked
            // state.
            this.thepacket.localPanel.setBoolBitIx( tbox.Tag.ToString(), output - 1, tbox.Checked);
        }

        private void maskedTextBoxSystemInstallerCode_Leave(object sender, EventArgs e)
        {
            MaskedTextBox tbox = (MaskedTextBox)sender;
            this.thepacket.localPanel.setPinCode(tbox.Tag.ToString(), 0, tbox.Text);
        }

        private void maskedTextBoxSystemCode_Leave(object sender, EventArgs e)
        {
            MaskedTextBox tbox = (MaskedTextBox)sender;
            this.thepacket.localPanel.packHexWord(tbox.Tag.ToString(), tbox.Text);
        }

        private void enableEdits(bool doEnable) {
            // Starts from the tab control, so only editors inside it are switched; the toolbar and
            // menu items are set directly below.
            this.enableEdits(this.MainTabControl, doEnable);
            this.toolStripButtonDownload.Visible = doEnable;
            this.toolStripButtonDownload.Enabled = doEnable;
            this.zoneBypassToolStripMenuItem.Enabled = doEnable;
            this.outputControlToolStripMenuItem.Enabled = doEnable;
            this.timeSyncToolStripMenuItem.Enabled = doEnable;
            // The configuration menu is the inverse: enabled only while edits are off.
            this.configurationToolStripMenuItem.Enabled = (doEnable == false);
        }

        private void enableEdits(Control item, bool doEnable)
        {

            foreach (Control control in item.Controls)
            {
                if (control.Tag != null) if (control.Tag.ToString().StartsWith("map_")) // tab items should start with "map_"
                    {
                        // Compares the exact type name, so a subclass of these controls is left
                        // untouched, as are tagged controls of any other type.
                        if (control.GetType().Name == "CheckBox")
                        {
                            control.Enabled = doEnable;
                        }
                        else if (control.GetType().Name == "MaskedTextBox")
                        {
                            control.Enabled = doEnable;
                        }
                        else if (control.GetType().Name == "ComboBox")
                        {
                            control.Enabled = doEnable;
                        }
                    }
                // Recursion runs whether or not the container itself is tagged, so editors nested
                // in tab pages and group boxes are reached.
                if (control.HasChildren)
                {
                    enableEdits(control, doEnable);
                }
            }
        }

        private void QueuePanelWrite()
        {
            // find differences in configuration bytes and queue them up for transmission
            // while also queuing up verification reads

            int ix = 0;
            // totalData counts bytes and totalPackets counts write and read pairs; minStart stays
            // -1 until a difference is found.
            int totalData = 0;
            int totalPackets = 0;
            int minStart = -1;

            while ( ix < this.thepacket.localPanel.panel_image.Length)
            {
                if (this.thepacket.localPanel.panel_image[ix] != this.thepacket.localPanel.reference_image[ix])
                {
                    // Only the first changed offset is kept for the status text.
                    if (minStart < 0) minStart = ix;
                    Byte cnt = 0;
                    // The buffer is always 32 bytes; only the first cnt entries are filled, and
                    // cnt is passed along with it.
                    Byte [] writeData =  new Byte[32] ;
                    int start = ix;
                    // A run ends at the 32nd byte, the end of the image or the first unchanged
                    // byte. Example: if offsets 10 through 49 differ, the first pass sends 32
                    // bytes from 10 and leaves ix at 42. The outer loop then starts a second run
                    // of 8 bytes there, giving totalData 40, totalPackets 2 and minStart 10.
                    while (cnt < 32 && ix < this.thepacket.localPanel.panel_image.Length && this.thepacket.localPanel.panel_image[ix] != this.thepacket.localPanel.reference_image[ix])
                    {
                        writeData[cnt] = this.thepacket.localPanel.panel_image[ix];
                        // Each queued byte is marked not valid in panel_validData.
                        this.thepacket.localPanel.panel_validData[ix] = 0;
                        cnt++;
                        ix++;
                        totalData++;
                    }

                    this.thepacket.SendConfigWrite(start, cnt, writeData);
                    // The read of the same start and count is queued right after its write to
                    // verify it.
                    this.thepacket.SendConfigRead(start, cnt);
                    totalPackets++;
                }
                else ix++;
            }

            // Every run holds at least one byte, so both counts are zero together only when the
            // two images match.
            if (totalData == 0 && totalPackets == 0)
            {
                this.toolStripStatusLabel1.Text = "Nothing to send to panel ";
            }
            else
            {
                this.toolStripStatusLabel1.Text = "Sending " + totalData.ToString() + " Bytes and " + totalPackets.ToString() + " packets of data to panel " + minStart.ToString();
            }
        }

        private void toolStripButtonDownload_Click(object sender, EventArgs e)
        {
            this.QueuePanelWrite();
        }

        private void maskedTextBoxHex_KeyPress(object sender, KeyPressEventArgs e)
        {

            // limit key press to allow only hex characters
            int key = e.KeyChar;
            // Backspace returns at once, leaving the key as pressed.
            if (e.KeyChar == 8)
            {
                return;
            }
            // Every printable character is filtered; control keys pass through.
            if (!Char.IsControl(e.KeyChar))
            {
                // Lowercase a to f (97 to 102) are shifted by 32 to their uppercase codes before
                // the check below.
                if (key >= 97 && key <= 102) key -= 32; // upper case

                if ((key >= '0' && key <= '9') || (key >= 'A' && key <= 'F'))
                {
                    // The rewritten key goes in, so a to f are inserted as A to F.
                    e.KeyChar = Convert.ToChar(key);
                }
                else
                {
                    // blot: the key is dropped, and what was typed before it stays
                    e.Handled = true;
                }
            }

        }

        private void maskedTextBoxCID_TextChanged(object sender, EventArgs e)
        {
            MaskedTextBox tbx = (MaskedTextBox)sender;

            // Packing only while the box has focus means text set from code, such as when values
            // are shown, is not written back.
            if (tbx.Focused == true)
            {
                this.thepacket.localPanel.packCidByte(tbx.Tag.ToString(), tbx.Text);
            }
        }

        private void maskedTextBoxNibble_TextChanged(object sender, EventArgs e)
        {
            MaskedTextBox tbx = (MaskedTextBox)sender;

            if (tbx.Focused == true)
            {
                this.thepacket.localPanel.packNibble(tbx.Tag.ToString(), tbx.Text);
            }
        }

        private void maskedTextBoxSystemInactivityArm_TextChanged(object sender, EventArgs e)
        {
            MaskedTextBox tbx = (MaskedTextBox)sender;

            // Unlike the CID and nibble handlers there is no focus check, so every text change,
            // including one set from code, is passed to setBCDTime.
            this.thepacket.localPanel.setBCDTime(tbx.Tag.ToString(), tbx.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container, if any, before the base form disposes
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
