/*
 * Connect dialog that hands back the typed panel phone number and password and lists the machine's
 * serial ports, preselecting the saved port if it is listed and otherwise the last port.
 */
using System.IO.Ports;
using System.Windows.Forms;

namespace MC16
{
    public partial class ConnectBox : Form
    {
        public string Password
        {
            get { return maskedTextBoxConnectPassword.Text; }
            set { maskedTextBoxConnectPassword.Text = value; }
        }
        public string PhoneNumber
        {
            // The designer sets ExcludePromptAndLiterals on this box, so the text holds only the
            // digits typed.
            get { return maskedTextBoxConnectPhoneNumber.Text; }
            set { maskedTextBoxConnectPhoneNumber.Text = value; }
        }

        public string PortName
        {
            // The port picked from the list or typed into the box; empty when there is neither.
            get { return comboBoxModemPort.Text; }
        }

        public ConnectBox()
        {
            InitializeComponent();

            string[] portNames = SerialPort.GetPortNames();

            for (int i = 0; i < portNames.Length; i++)
            {
                comboBoxModemPort.Items.Add(portNames[i]);
            }

            //default to last port
            comboBoxModemPort.SelectedIndex = comboBoxModemPort.Items.Count - 1;

            //set selected port to last saved
            string savedport;
            savedport = Properties.Settings.Default.LastComPort;

            // Exact string match against the saved name; with no match the last-port default
            // stays, and with no ports the index is -1, so nothing is selected.
            for (int i = 0; i < comboBoxModemPort.Items.Count; i++)
            {
                if (comboBoxModemPort.Items[i].ToString() == savedport)
                {
                    comboBoxModemPort.SelectedIndex = i;
                    return;
                }
            }
        }

        public string phonen = "";
    }
}
