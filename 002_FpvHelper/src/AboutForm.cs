/*
 * A fixed about dialog whose Version setter stores the value and shows it under the name as
 * "Version " followed by that value.
 */
using System.Windows.Forms;

namespace FpvHelper
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        protected string version = "";

        // Shown below the program's name, e.g. "Version 1.0.0.0".
        public string Version
        {
            get { return version; }
            set
            {
                version = value;
                labelVersion.Text = "Version " + value;
            }
        }
    }
}
