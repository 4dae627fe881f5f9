using System;
using System.Windows.Forms;
using FpvHelper.Properties;

namespace FpvHelper
{
    public partial class SettingsForm : Form
    {
        public SettingsForm()
        {
            InitializeComponent();
        }

        private void SettingsForm_Load( object sender, EventArgs e )
        {
            radioButtonImperial.Checked = Settings.Default.UnitsImperial;
            radioButtonMetric.Checked = !Settings.Default.UnitsImperial;
            checkBoxApplyUnitsToCsv.Checked = Settings.Default.ApplyUnitsToCsv;
            numericUpDownMinimumSats.Value = Settings.Default.MinimumSats;
            // The list holds png, jpg and bmp in the order of the save dialog's filter.
            comboBoxImageFormat.SelectedIndex = Settings.Default.ExpImgDefFmt;
        }

        private void buttonOK_Click( object sender, EventArgs e )
        {
            // Cancel leaves the settings as they are; only OK writes them.
            Settings.Default.UnitsImperial = radioButtonImperial.Checked;
            Settings.Default.ApplyUnitsToCsv = checkBoxApplyUnitsToCsv.Checked;
            Settings.Default.MinimumSats = (int)numericUpDownMinimumSats.Value;
            Settings.Default.ExpImgDefFmt = comboBoxImageFormat.SelectedIndex;
            Settings.Default.Save();
        }
    }
}
