using System;
using System.Windows.Forms;
using WelnoRa.Helpers;

namespace WelnoRa
{
    /// <summary>
    /// The calibration prompt shown by CoreFunctions.CheckForCalibrate.
    /// </summary>
    public partial class CustomMessageBox : Form
    {
        private static StaticConfig staticConfig = new StaticConfig();

        /// <summary>
        /// True when the user wants to calibrate now.
        /// </summary>
        public bool responseMessage = false;

        public CustomMessageBox()
        {
            this.InitializeComponent();
            this.PictureCalibration.Image = Properties.Resources.calibration_mark;
        }

        private void BtnCalibrate_Click(object sender, EventArgs e)
        {
            this.responseMessage = true;
            this.Close();
        }

        private void BtnNotNow_Click(object sender, EventArgs e)
        {
            this.responseMessage = false;
            this.Close();
        }

        private void BtnDontAsk_Click(object sender, EventArgs e)
        {
            // Stored in the format CheckForCalibrate parses, so the interval starts again from now.
            this.responseMessage = false;
            Properties.Settings.Default.CalibrationDontAsk = DateTime.Now.ToString(staticConfig.DEFAULT_DATE_FORMAT);
            Properties.Settings.Default.Save();
            this.Close();
        }
    }
}
