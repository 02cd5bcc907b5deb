/*
 * Shows the saved modem init string for editing and stores the edited text only when OK is
 * clicked, so Cancel leaves the setting unchanged.
 */
using System;
using System.Windows.Forms;

namespace MC16
{
    /// <summary>
    /// Edits the modem initialisation string that ModemControl.InitModem sends.
    /// </summary>
    public partial class FormModemConfig : Form
    {
        public FormModemConfig()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the text box.
            textBoxInitString.Text = Properties.Settings.Default.ModemInitString;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.ModemInitString = textBoxInitString.Text;
            // Persists the string so it survives a restart.
            Properties.Settings.Default.Save();
        }
    }
}
