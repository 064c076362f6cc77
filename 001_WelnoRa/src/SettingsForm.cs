/*
 * Loads the stored application settings into the controls, saves them back when the user clicks
 * save, and then ends the whole application. The maintenance buttons hand their work to new
 * CoreFunctions instances. Checkbox handlers keep fingerprint and RFID mutually exclusive and show
 * the secondary credentials only for a combi account. The settings must be loaded after
 * InitializeComponent, because setting Checked there fires the wired handlers.
 */
using System;
using System.Windows.Forms;
using WelnoRa.Helpers;
using System.IO;
using System.Globalization;

namespace WelnoRa
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Static, so every SettingsForm instance shares one helper and one config object.
        /// </summary>
        private static SupportFunctions supportFunctionsClass = new SupportFunctions();
        private static StaticConfig staticConfig = new StaticConfig();
        public SettingsForm()
        {
            this.InitializeComponent();
            this.TxtUsername.Text = Properties.Settings.Default.Username;
            this.TxtPass.Text = Properties.Settings.Default.Password;
            this.TxtSecondaryUsername.Text = Properties.Settings.Default.SecondaryUsername;
            this.TxtSecondaryPass.Text = Properties.Settings.Default.SecondaryPassword;
            this.ChkKiosk.Checked = Properties.Settings.Default.Kiosk;
            this.ChkNewProfile.Checked = Properties.Settings.Default.NewProfile;
            // Setting these two in this order means that if both stored flags are true, the RFID
            // handler unchecks fingerprint, so RFID wins on load.
            this.ChkFingerprint.Checked = Properties.Settings.Default.RunFingerprint;
            this.ChkRfid.Checked = Properties.Settings.Default.RunRfid;
            this.ChkMultiInstance.Checked = Properties.Settings.Default.AllowMultiInstance;
            this.ChkAutoCalibrate.Checked = Properties.Settings.Default.AutoCalibrate;
            this.ChkPrinterWorkaround.Checked = Properties.Settings.Default.PrinterWorkaround;
            // Checking this fires ChkCombiAccount_CheckedChanged, which reveals the secondary
            // credentials group that the designer hides.
            this.ChkCombiAccount.Checked = Properties.Settings.Default.CombiAccount;
            // Reports free space for the root of the current working directory, such as the drive
            // root of the launch folder, not for the drive of the settings file.
            string freeDrive = Path.GetPathRoot(Environment.CurrentDirectory);
            this.LabelFreeDiskSpace.Text = supportFunctionsClass.ReadableFileSize(supportFunctionsClass.GetTotalFreeSpace(freeDrive), 0);
            this.LabelLauncherVersion.Text = Application.ProductVersion;

            // An empty stored URL leaves the checkbox unchecked and the text box disabled, as the
            // designer set them.
            if(!string.IsNullOrEmpty(Properties.Settings.Default.AlternativeUrl))
            {
                this.ChkAlternativeUrl.Checked = true;
                this.TxtAlternativeUrl.Enabled = true;
                this.TxtAlternativeUrl.Text = Properties.Settings.Default.AlternativeUrl;
            }

            DateTime tmpDate;
            // The empty check short-circuits before parsing. If the date is missing or not in
            // DEFAULT_DATE_FORMAT, LabelNextCalibration keeps its designer text.
            if (string.IsNullOrEmpty(Properties.Settings.Default.LastCalibration) || !DateTime.TryParseExact(Properties.Settings.Default.LastCalibration, staticConfig.DEFAULT_DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out tmpDate))
            {
                this.LabelLastCalibration.Text = "<never>";
            }
            else
            {
                this.LabelLastCalibration.Text = Properties.Settings.Default.LastCalibration;
                // Days left is CALIBRATION_INTERVAL minus the DateDiff in days since the last
                // calibration. For example, an interval of 30 and a DateDiff of 12 shows "18
                // days". Once the DateDiff exceeds the interval, the number goes negative.
                this.LabelNextCalibration.Text = (staticConfig.CALIBRATION_INTERVAL - supportFunctionsClass.DateDiff(SupportFunctions.DateInterval.Day, DateTime.ParseExact(Properties.Settings.Default.LastCalibration, staticConfig.DEFAULT_DATE_FORMAT, CultureInfo.InvariantCulture), DateTime.Now)).ToString() + " days";
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Username = this.TxtUsername.Text;
            Properties.Settings.Default.Password = this.TxtPass.Text;
            Properties.Settings.Default.Kiosk = this.ChkKiosk.Checked;
            Properties.Settings.Default.NewProfile = this.ChkNewProfile.Checked;
            Properties.Settings.Default.RunFingerprint = this.ChkFingerprint.Checked;
            Properties.Settings.Default.RunRfid = this.ChkRfid.Checked;
            Properties.Settings.Default.AllowMultiInstance = this.ChkMultiInstance.Checked;
            Properties.Settings.Default.AutoCalibrate = this.ChkAutoCalibrate.Checked;
            Properties.Settings.Default.PrinterWorkaround = this.ChkPrinterWorkaround.Checked;
            Properties.Settings.Default.CombiAccount = this.ChkCombiAccount.Checked;

            // Unchecking the box stores an empty string, which the constructor reads as no
            // alternative URL on the next open.
            if (this.ChkAlternativeUrl.Checked)
            {
                Properties.Settings.Default.AlternativeUrl = this.TxtAlternativeUrl.Text;
            }
            else
            {
                Properties.Settings.Default.AlternativeUrl = String.Empty;
            }
            // When combi is off, the previously stored secondary credentials are left unchanged
            // rather than cleared.
            if(this.ChkCombiAccount.Checked)
            {
                Properties.Settings.Default.SecondaryUsername = this.TxtSecondaryUsername.Text;
                Properties.Settings.Default.SecondaryPassword = this.TxtSecondaryPass.Text;
            }
            Properties.Settings.Default.Save();
            // Exits the whole application after saving, not just this form.
            Application.Exit();
        }

        private void ChkAlternativeUrl_CheckedChanged(object sender, EventArgs e)
        {
            if(this.ChkAlternativeUrl.Checked)
            {
                this.TxtAlternativeUrl.Enabled = true;
            }
            else
            {
                this.TxtAlternativeUrl.Enabled = false;
            }
        }

        private void BtnCalibrate_Click(object sender, EventArgs e)
        {
            CoreFunctions coreFunctionsClass = new CoreFunctions();
            coreFunctionsClass.CalibrateTouchscreen();
            // Shows whatever LastCalibration holds after the call. The next-calibration label is
            // not recomputed until the form is built again.
            this.LabelLastCalibration.Text = Properties.Settings.Default.LastCalibration;
        }

        private void BtnCleanup_Click(object sender, EventArgs e)
        {
            CoreFunctions coreFunctionsClass = new CoreFunctions();
            coreFunctionsClass.StartManualDiskCleanup();
        }

        private void ChkFingerprint_CheckedChanged(object sender, EventArgs e)
        {
            // Only the checked case acts, so both boxes may end up unchecked. Unchecking the other
            // box re-enters its handler, which does nothing for an unchecked box.
            if (this.ChkFingerprint.Checked)
            {
                this.ChkRfid.Checked = false;
            }
        }

        private void ChkRfid_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ChkRfid.Checked)
            {
                this.ChkFingerprint.Checked = false;
            }
        }

        private void BtnConfigurePrinter_Click(object sender, EventArgs e)
        {
            CoreFunctions coreFunctionsClass = new CoreFunctions();
            coreFunctionsClass.ConfigurePrinter();
        }

        private void BtnSwitchPrinters_Click(object sender, EventArgs e)
        {
            CoreFunctions coreFunctionsClass = new CoreFunctions();
            // Wait blocks the UI thread until the printer switch task completes. An exception from
            // the task surfaces here wrapped in an AggregateException.
            coreFunctionsClass.SwitchPrinters().Wait();
        }

        private void ChkCombiAccount_CheckedChanged(object sender, EventArgs e)
        {
            if(this.ChkCombiAccount.Checked)
            {
                this.GrpSecondaryCredentials.Show();
            }
            else
            {
                this.GrpSecondaryCredentials.Hide();
            }
        }
    }
}
