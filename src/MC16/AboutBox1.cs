/*
 * Fills the about dialog's two labels with the running assembly's name and version.
 */
using System.Reflection;
using System.Windows.Forms;

namespace MC16
{
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            // Must come first, because it creates the labels that are set below.
            InitializeComponent();
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            labelProductName.Text = name.Name;
            labelVersion.Text = "Version " + name.Version.ToString();
        }
    }
}
