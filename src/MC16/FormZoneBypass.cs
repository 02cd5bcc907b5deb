using System.Windows.Forms;

namespace MC16
{
    public partial class FormZoneBypass : Form
    {
        public FormZoneBypass()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Zones are numbered 1 to 16; the check shows whether the zone is bypassed.
        /// </summary>
        public void SetZone(int zone, string name, bool bypassed)
        {
            checkBoxZones[zone - 1].Text = name;
            checkBoxZones[zone - 1].Checked = bypassed;
        }

        public bool GetZoneBypassed(int zone)
        {
            return checkBoxZones[zone - 1].Checked;
        }
    }
}
