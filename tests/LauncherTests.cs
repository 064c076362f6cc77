/*
 * Drives the launcher's settings form and calibration prompt by clicking their buttons in code,
 * then checks what reached the stored application settings after a Reload. Both tests share the
 * static LauncherSettings.Default, so each first sets the values it depends on.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using WelnoRa;
using WelnoRa.Helpers;
using Xunit;
using LauncherSettings = WelnoRa.Properties.Settings;

namespace Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// Used only for its date format, which the don't-ask timestamp is parsed with.
        /// </summary>
        private static readonly StaticConfig staticConfig = new StaticConfig();

        [Fact]
        public void SettingsScreenSavesAndShowsStoredValuesAgain()
        {
            // These old values differ from what the form will enter, so the later checks can only
            // pass if the save wrote the new ones.
            LauncherSettings.Default.Username = "old";
            LauncherSettings.Default.RunRfid = false;
            using (var form = new SettingsForm())
            {
                form.Show();
                form.TxtUsername.Text = "operator 1";
                form.TxtPass.Text = "p&ss<word>";
                form.ChkRfid.Checked = true;
                form.ChkCombiAccount.Checked = true;
                form.TxtSecondaryUsername.Text = "second";
                form.BtnSave.PerformClick();
            }
            // Save & close ends with Application.Exit: take its quit message here, so it does not
            // end the next test's dialog.
            Application.DoEvents();
            // Overwriting the value in memory before Reload proves the asserted values came back
            // from the stored settings and not from memory.
            LauncherSettings.Default.Username = "changed in memory";
            LauncherSettings.Default.Reload();
            Assert.Equal("operator 1", LauncherSettings.Default.Username);
            Assert.Equal("p&ss<word>", LauncherSettings.Default.Password);
            Assert.True(LauncherSettings.Default.RunRfid);
            Assert.Equal("second", LauncherSettings.Default.SecondaryUsername);
            // A new form must fill its controls from the stored settings.
            using (var form = new SettingsForm())
            {
                Assert.Equal("operator 1", form.TxtUsername.Text);
                Assert.True(form.ChkRfid.Checked);
                Assert.True(form.ChkCombiAccount.Checked);
            }
        }

        [Fact]
        public void CalibrationPromptAnswers()
        {
            // Cleared first so the check after Not now can tell whether that button wrote a
            // timestamp.
            LauncherSettings.Default.CalibrationDontAsk = "";
            using (var box = new CustomMessageBox())
            {
                box.Show();
                box.BtnCalibrate.PerformClick();
                Assert.True(box.responseMessage);
            }
            using (var box = new CustomMessageBox())
            {
                box.Show();
                box.BtnNotNow.PerformClick();
                Assert.False(box.responseMessage);
                Assert.Equal("", LauncherSettings.Default.CalibrationDontAsk);
            }
            using (var box = new CustomMessageBox())
            {
                box.Show();
                box.BtnDontAsk.PerformClick();
                Assert.False(box.responseMessage);
            }
            LauncherSettings.Default.Reload();
            // ParseExact throws if the saved value is not in exactly that format, and the
            // two-minute window allows for a slow run.
            DateTime stored = DateTime.ParseExact(LauncherSettings.Default.CalibrationDontAsk, staticConfig.DEFAULT_DATE_FORMAT, CultureInfo.InvariantCulture);
            Assert.True((DateTime.Now - stored).TotalMinutes < 2);
        }
    }
}
