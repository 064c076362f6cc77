using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WelnoRa;
using WelnoRa.Helpers;
using Xunit;
using LauncherSettings = WelnoRa.Properties.Settings;

namespace Tests
{
    /// <summary>
    /// The launcher's jobs against the program stand-ins (stubs/program.c) placed where it looks.
    /// </summary>
    public class LauncherJobTests : IDisposable
    {
        private static readonly StaticConfig staticConfig = new StaticConfig();
        // Outside the temp folder, which the disk cleanup empties.
        private readonly string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "launcher-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each program started from the installed copies appends one line here, and the path
        /// reaches them through STUB_RECORD. A test that starts none leaves the file missing.
        /// </summary>
        private readonly string record;
        private readonly string launcher = AppDomain.CurrentDomain.BaseDirectory;

        public LauncherJobTests()
        {
            record = Path.Combine(root, "record.txt");
            Directory.CreateDirectory(Path.Combine(root, "temp"));
            // These are set before the install script runs, so the programs land in the same
            // folders the launcher searches. NoBrowserInstalled relies on chrome.exe being found
            // under LOCALAPPDATA.
            Environment.SetEnvironmentVariable("PROGRAMFILES", Path.Combine(root, "pf"));
            Environment.SetEnvironmentVariable("LOCALAPPDATA", Path.Combine(root, "lad"));
            Environment.SetEnvironmentVariable("USERPROFILE", Path.Combine(root, "up"));
            Environment.SetEnvironmentVariable("TEMP", Path.Combine(root, "temp"));
            Environment.SetEnvironmentVariable("STUB_RECORD", record);
            // As in the README's start: PrinterUtility, started by a path ending in
            // \PrinterUtility\PrinterUtility.exe, finds its library there.
            Environment.SetEnvironmentVariable("MONO_PATH", Path.Combine(launcher, "PrinterUtility"));
            // Browsers end after one second, so RunOperator returns soon. Tests that need a
            // longer-lived browser raise this value.
            Environment.SetEnvironmentVariable("STUB_BROWSER_SECONDS", "1");
            // WaitForExit ensures every program is in place before the test body starts.
            Process.Start(new ProcessStartInfo("sh", string.Join(" ", Path.Combine(StubPrinter.Root, "stubs", "install-programs.sh"),
                launcher, Path.Combine(root, "pf"), Path.Combine(root, "lad"))) { UseShellExecute = false }).WaitForExit();
            // Default is one shared instance, so every value a test may change is reset here. The
            // &, < and space in the credentials check URL encoding: "op&1" becomes "op%261" and
            // "p<w d" becomes "p%3Cw%20d".
            LauncherSettings s = LauncherSettings.Default;
            s.Username = "op&1"; s.Password = "p<w d"; s.SecondaryUsername = "second"; s.SecondaryPassword = "pw2";
            s.CombiAccount = false; s.RunFingerprint = false; s.RunRfid = false; s.NewProfile = false; s.Kiosk = false;
            s.AlternativeUrl = ""; s.AutoCalibrate = false; s.LastCalibration = ""; s.CalibrationDontAsk = "";
        }

        /// <summary>
        /// Kills the background programs the launcher leaves running, so they do not outlive the
        /// test and its folders.
        /// </summary>
        public void Dispose()
        {
            foreach (Process p in Process.GetProcessesByName("ArgoxPrintService")) { p.Kill(); p.WaitForExit(); }
            foreach (Process p in Process.GetProcessesByName("Gallerio.IdentityReader")) { p.Kill(); p.WaitForExit(); }
            File.Delete(Path.Combine(launcher, "wuwstub.exe"));
            File.Delete(Path.Combine(launcher, "cleanmgr.exe"));
            Directory.Delete(Path.Combine(launcher, "Gallerio.IdentityReader"), true);
            // PrinterUtility exists only after
            // ConfigurePrinterRunsPrinterUtilityOnTheDownloadedSettings copies it in.
            if (Directory.Exists(Path.Combine(launcher, "PrinterUtility"))) Directory.Delete(Path.Combine(launcher, "PrinterUtility"), true);
            Directory.Delete(root, true);
        }

        private string[] Record()
        {
            return File.Exists(record) ? File.ReadAllLines(record) : new string[0];
        }

        [Fact]
        public void OperatorRunsBrowserWithReaderAndPrintService()
        {
            LauncherSettings.Default.RunRfid = true;
            LauncherSettings.Default.NewProfile = true;
            // The print service watchdog runs while the browser lives.
            Environment.SetEnvironmentVariable("STUB_BROWSER_SECONDS", "3");
            // A temp folder with a space, given with its trailing backslash.
            Directory.CreateDirectory(Path.Combine(root, "te mp"));
            Environment.SetEnvironmentVariable("TEMP", Path.Combine(root, "te mp") + @"\");
            new CoreFunctions().RunOperator();
            string[] lines = Record();
            Assert.Contains("Gallerio.IdentityReader.exe [op&1] [p<w d] [1]", lines);
            string browser = lines.Single(l => l.StartsWith("chrome.exe"));
            Assert.Contains("[--no-first-run]", browser);
            // Each unsafe character in the credentials is percent-encoded, and the version comes
            // from Application.ProductVersion.
            Assert.EndsWith("[" + staticConfig.DEFAULT_VIEWER_URL + "/Account/LogOnURL?username=op%261&password=p%3Cw%20d&viewerStarterVersion=" + Application.ProductVersion + "]", browser);
            // The profile folder given to the browser is deleted afterwards.
            string profile = browser.Split(new[] { "[--user-data-dir=" }, StringSplitOptions.None)[1].Split(']')[0];
            Assert.StartsWith(Path.Combine(root, "te mp") + @"\", profile);
            // TEMP ends in a backslash, and joining must not add a second one.
            Assert.DoesNotContain(@"\\", profile);
            Assert.False(Directory.Exists(profile));
            Assert.Contains("ArgoxPrintService.exe", lines);
            // The reader is killed when the browser ends.
            Assert.Empty(Process.GetProcessesByName("Gallerio.IdentityReader"));
        }

        [Fact]
        public void CombiAccountRunsASecondBrowserWithTheSecondaryCredentials()
        {
            LauncherSettings.Default.CombiAccount = true;
            // This replaces the default viewer address. Only the recorded command lines are
            // checked, so nothing has to answer there.
            LauncherSettings.Default.AlternativeUrl = "http://127.0.0.1:1/viewer";
            new CoreFunctions().RunOperator();
            string[] browsers = Record().Where(l => l.StartsWith("chrome.exe")).ToArray();
            // One browser is started per account, primary and secondary.
            Assert.Equal(2, browsers.Length);
            Assert.Contains(browsers, b => b.Contains("http://127.0.0.1:1/viewer/Account/LogOnURL?username=second&password=pw2&"));
            Assert.Contains(browsers, b => b.Contains("username=op%261&"));
        }

        [Fact]
        public void MissingSecondaryPasswordStopsTheCombiStart()
        {
            LauncherSettings.Default.CombiAccount = true;
            LauncherSettings.Default.SecondaryPassword = "";
            using (DialogWatcher dialogs = new DialogWatcher())
            {
                new CoreFunctions().RunOperator();
                Assert.Equal(new[] { "The secondary username and/or password are missing for Combi Account configuration." }, dialogs.Messages);
            }
            Assert.DoesNotContain(Record(), l => l.StartsWith("chrome.exe"));
        }

        [Fact]
        public void NoBrowserInstalled()
        {
            File.Delete(Path.Combine(root, "lad", "Google", "Chrome", "Application", "chrome.exe"));
            using (DialogWatcher dialogs = new DialogWatcher())
            {
                new CoreFunctions().RunOperator();
                Assert.Equal(new[] { "No installation of Google Chrome detected." }, dialogs.Messages);
            }
        }

        [Fact]
        public void AfterUpdateClosesBrowsersThenRunsTheOperator()
        {
            Environment.SetEnvironmentVariable("STUB_BROWSER_SECONDS", "60");
            Process old = Process.Start(new ProcessStartInfo(Path.Combine(root, "lad", "Google", "Chrome", "Application", "chrome.exe")) { UseShellExecute = false });
            // Gives the early browser time to start before the update cleanup looks for it.
            Thread.Sleep(300);
            // Reset so the operator's browsers started by CleanUpAfterUpdate end within a second.
            Environment.SetEnvironmentVariable("STUB_BROWSER_SECONDS", "1");
            new CoreFunctions().CleanUpAfterUpdate();
            Assert.True(old.HasExited);
            // One line is the early browser's, the other comes from the operator run started after
            // it was closed.
            Assert.Equal(2, Record().Count(l => l.StartsWith("chrome.exe")));
        }

        [Fact]
        public void UpdateCheckPassesTheEncodedUserName()
        {
            string cwd = Environment.CurrentDirectory;
            // CheckForUpdates runs from the launcher folder, where the install script placed
            // wuwstub.exe. The working directory is process-wide, so it is restored in finally.
            Environment.CurrentDirectory = launcher;
            try
            {
                new CoreFunctions().CheckForUpdates();
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            Assert.Equal(new[] { "wuwstub.exe [" + LauncherSettings.Default.UpdateUrl + "?username=op%261]" }, Record());
        }

        [Fact]
        public void CalibrationPromptRunsTheToolAndIsNotShownAgainWithinTheInterval()
        {
            LauncherSettings.Default.AutoCalibrate = true;
            // One day past the interval, so the prompt is due.
            LauncherSettings.Default.LastCalibration = DateTime.Now.AddDays(-staticConfig.CALIBRATION_INTERVAL - 1).ToString(staticConfig.DEFAULT_DATE_FORMAT);
            // Answers the prompt by clicking Calibrate as soon as it appears.
            using (DialogWatcher dialogs = new DialogWatcher(form => ((CustomMessageBox)form).BtnCalibrate.PerformClick()))
            {
                new CoreFunctions().CheckForCalibrate();
                Assert.Single(dialogs.Forms);
            }
            Assert.Equal(new[] { "xAuto4ptscal.exe" }, Record());
            DateTime stored = DateTime.ParseExact(LauncherSettings.Default.LastCalibration, staticConfig.DEFAULT_DATE_FORMAT, CultureInfo.InvariantCulture);
            // The stored date is the moment of calibrating, so the second check, right after,
            // falls within the interval.
            Assert.True((DateTime.Now - stored).TotalMinutes < 2);
            using (DialogWatcher dialogs = new DialogWatcher())
            {
                new CoreFunctions().CheckForCalibrate();
                // Lets any form that would be shown appear before asserting that none did.
                Application.DoEvents();
                Assert.Empty(dialogs.Forms);
            }
        }

        [Fact]
        public void CredentialsAreImportedFromAnotherSettingsLocation()
        {
            // Cleared so the values asserted below can only come from the file.
            LauncherSettings.Default.Username = "";
            string folder = Path.Combine(root, "lad", "MELVETOR_Solutions_B.V", "old");
            Directory.CreateDirectory(folder);
            // The password is XML-escaped in the file: "a&amp;b&lt;c" reads back as "a&b<c".
            File.WriteAllText(Path.Combine(folder, "user.config"),
                "<configuration><userSettings><WelnoRa.Properties.Settings>" +
                "<setting name=\"Username\" serializeAs=\"String\"><value>imported</value></setting>" +
                "<setting name=\"Password\" serializeAs=\"String\"><value>a&amp;b&lt;c</value></setting>" +
                "</WelnoRa.Properties.Settings></userSettings></configuration>");
            new SupportFunctions().CopySettingsFromOtherLocation();
            Assert.Equal("imported", LauncherSettings.Default.Username);
            Assert.Equal("a&b<c", LauncherSettings.Default.Password);
        }

        [Fact]
        public void MissingCredentialsAreReported()
        {
            LauncherSettings.Default.Password = "";
            using (DialogWatcher dialogs = new DialogWatcher())
            {
                new CoreFunctions().RunOperator();
                Assert.Equal(new[] { "The username and/or password are missing." }, dialogs.Messages);
            }
        }
    
        /// <summary>
        /// Runs job with the working directory set to folder, defaulting to the launcher folder,
        /// and restores it even when job throws. The generic result lets void jobs return 0.
        /// </summary>
        private static T InLauncherFolder<T>(Func<T> job, string folder = null)
        {
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder ?? AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                return job();
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void CleanUpNowRemovesOldTempFilesAndLogsAndRunsTheSystemCleanup()
        {
            // TEMP points into root, so this is root\temp and the cleanup touches no shared files.
            string temp = Path.GetTempPath();
            string oldFile = Path.Combine(temp, "old-" + Guid.NewGuid() + ".tmp");
            string readLongAgo = Path.Combine(temp, "written-today-" + Guid.NewGuid() + ".tmp");
            string folder = Path.Combine(temp, "sub-" + Guid.NewGuid());
            File.WriteAllText(oldFile, "x");
            // Written two days ago, so it is removed.
            File.SetLastWriteTimeUtc(oldFile, DateTime.UtcNow.AddDays(-2));
            File.WriteAllText(readLongAgo, "x");
            // Written now but last read five days ago, so it is kept: age is taken from the write
            // time.
            File.SetLastAccessTimeUtc(readLongAgo, DateTime.UtcNow.AddDays(-5));
            Directory.CreateDirectory(folder);
            string logs = Path.Combine(launcher, "Logger");
            Directory.CreateDirectory(logs);
            string oldLog = Path.Combine(logs, "old-" + Guid.NewGuid() + ".log");
            File.WriteAllText(oldLog, "x");
            // A log 31 days old is removed.
            File.SetLastWriteTimeUtc(oldLog, DateTime.UtcNow.AddDays(-31));
            using (DialogWatcher dialogs = new DialogWatcher())
            {
                InLauncherFolder(() => { new CoreFunctions().StartManualDiskCleanup(); return 0; });
                // Free space varies between runs, so only the start of the message is compared.
                Assert.StartsWith("Cleanup completed" + Environment.NewLine + "Old free space: ", Assert.Single(dialogs.Messages));
            }
            Assert.False(File.Exists(oldFile));
            Assert.True(File.Exists(readLongAgo));
            Assert.False(Directory.Exists(folder));
            Assert.False(File.Exists(oldLog));
            Assert.Equal(new[] { "cleanmgr.exe [/verylowdisk]" }, Record());
            // The cleanup keeps this file, so it is removed here.
            File.Delete(readLongAgo);
        }

        [Fact]
        public void StartupCleanupRunsOnlyBelowTheThreshold()
        {
            // Free space is never below zero bytes, so nothing runs and nothing is freed. With
            // long.MaxValue it is always below, and the system cleanup runs. The setting is set by
            // name through the indexer.
            LauncherSettings.Default["DiskCleanupOnStartupThreshholdInBytes"] = 0L;
            CleanupResult skipped = InLauncherFolder(() => new CoreFunctions().ForceDiskCleanupIfLowOnDiskSpace());
            Assert.Equal(0, skipped.freedUpSpace);
            Assert.Empty(Record());
            LauncherSettings.Default["DiskCleanupOnStartupThreshholdInBytes"] = long.MaxValue;
            InLauncherFolder(() => new CoreFunctions().ForceDiskCleanupIfLowOnDiskSpace());
            Assert.Equal(new[] { "cleanmgr.exe [/verylowdisk]" }, Record());
        }

        [Fact]
        public void CalibrateNowOnTheSettingsScreen()
        {
            string tool = Path.Combine(root, "pf", "eGalaxTouch");
            // Moved away so the driver is not found, then moved back before calibrating from the
            // settings screen.
            Directory.Move(tool, tool + ".away");
            using (DialogWatcher dialogs = new DialogWatcher())
            {
                new CoreFunctions().CalibrateTouchscreen();
                Assert.Equal(new[] { "Galaxytouch driver not found" }, dialogs.Messages);
            }
            Directory.Move(tool + ".away", tool);
            using (SettingsForm form = new SettingsForm())
            {
                form.Show();
                form.BtnCalibrate.PerformClick();
                // The label shows the date just stored by the calibration.
                Assert.Equal(LauncherSettings.Default.LastCalibration, form.Controls.Find("LabelLastCalibration", true)[0].Text);
            }
            Assert.Equal(new[] { "xAuto4ptscal.exe" }, Record());
        }

        /// <summary>
        /// Used to point file descriptor 1, standard output, at a file while PrinterUtility runs.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")] private static extern int dup(int fd);
        [System.Runtime.InteropServices.DllImport("libc")] private static extern int dup2(int fd, int target);
        [System.Runtime.InteropServices.DllImport("libc")] private static extern int open(string path, int flags, int mode);
        [System.Runtime.InteropServices.DllImport("libc")] private static extern int close(int fd);

        private Process StartWebService(int port, string settingsFile)
        {
            // The password holds a space, and the argument string is split on spaces, so it is
            // quoted to stay one argument.
            Process web = Process.Start(new ProcessStartInfo("python3", string.Join(" ",
                Path.Combine(StubPrinter.Root, "stubs", "webservice.py"), "--port", port, "--user", "op&1", "--password", "\"p<w d\"",
                "--settings", settingsFile, "--log", Path.Combine(root, "web.log"))) { UseShellExecute = false });
            // Polls up to 100 times, 50 ms apart, until the service has written its log. A refused
            // connection raises WebException and waits again.
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(root, "web.log")); i++)
            {
                try { new System.Net.WebClient().DownloadString("http://127.0.0.1:" + port + "/ping?userName=x"); } catch (System.Net.WebException) { Thread.Sleep(50); }
            }
            return web;
        }

        /// <summary>
        /// Waits for the switch to finish and returns the dialog texts in the order shown.
        /// </summary>
        private string[] Switch()
        {
            using (DialogWatcher dialogs = new DialogWatcher())
            {
                new CoreFunctions().SwitchPrinters().Wait();
                return dialogs.Messages.ToArray();
            }
        }

        [Fact]
        public void SwitchPrinters()
        {
            int port = StubPrinter.FreePort();
            LauncherSettings.Default["ApiUrl"] = "http://127.0.0.1:" + port + "/api";
            // No service listens on the port yet.
            Assert.Equal(new[] { "Switching printers is not possible at the moment" }, Switch());
            Process web = StartWebService(port, Path.Combine(StubPrinter.Root, "printer-settings.sample.xml"));
            try
            {
                Assert.Equal(new[] { "Printers successfully switched" }, Switch());
                LauncherSettings.Default.Password = "wrong";
                Assert.Equal(new[] { "Switching printers is not possible at the moment" }, Switch());
                LauncherSettings.Default.Password = "";
                // The missing-credentials message comes first, then the failure message.
                Assert.Equal(new[] { "The username and/or password are missing.", "Switching printers is not possible at the moment" }, Switch());
            }
            finally
            {
                web.Kill();
            }
        }

        [Fact]
        public void ConfigurePrinterRunsPrinterUtilityOnTheDownloadedSettings()
        {
            string work = Path.Combine(root, "work");
            Directory.CreateDirectory(work);
            using (DialogWatcher dialogs = new DialogWatcher())
            {
                InLauncherFolder(() => { new CoreFunctions().ConfigurePrinter(); return 0; }, work);
                // Before PrinterUtility is copied in, the message names the path it looked for.
                Assert.Equal(new[] { "PrinterUtility not found: " + new SupportFunctions().PrinterUtilityPath() }, dialogs.Messages);
            }
            string utility = Path.Combine(launcher, "PrinterUtility");
            // This is the folder MONO_PATH points to in the constructor.
            Directory.CreateDirectory(utility);
            foreach (string file in new[] { "PrinterUtility.exe", "BarcodePrinter_API.dll" })
                File.Copy(Path.Combine(launcher, file), Path.Combine(utility, file));
            int port = StubPrinter.FreePort();
            LauncherSettings.Default["ArgoxSettingsUrl"] = "http://127.0.0.1:" + port + "/api/settings";
            Process web = StartWebService(port, Path.Combine(StubPrinter.Root, "printer-settings.sample.xml"));
            try
            {
                string output = Path.Combine(root, "utility.txt");
                using (DialogWatcher dialogs = new DialogWatcher())
                {
                    // PrinterUtility writes to the standard output it shares with this process.
                    int saved = dup(1), file = open(output, 0x241, 420);
                    // The file is now standard output, and its extra descriptor is closed.
                    dup2(file, 1);
                    close(file);
                    try
                    {
                        InLauncherFolder(() => { new CoreFunctions().ConfigurePrinter(); return 0; }, work);
                    }
                    finally
                    {
                        // Restored even on failure, so test output goes back to the original
                        // standard output.
                        dup2(saved, 1);
                        close(saved);
                    }
                    Assert.Equal(new[] { "Configuration update completed" }, dialogs.Messages);
                }
                // PrinterUtility ran to its end on the downloaded file.
                string[] lines = File.ReadAllLines(output);
                // The argument line PrinterUtility prints, naming the downloaded file.
                Assert.Contains("-i=1,ALL -xml argox-settings.xml ", lines);
                Assert.Contains(lines, l => l.StartsWith("After Send : "));
                Assert.Contains("GET /api/settings?userName=op%261 200", File.ReadAllLines(Path.Combine(root, "web.log")));
                // The downloaded file is removed from the working folder once done.
                Assert.False(File.Exists(Path.Combine(work, "argox-settings.xml")));
            }
            finally
            {
                web.Kill();
            }
        }
    
        [Fact]
        public void LauncherStartWithoutArgumentRunsUpdateCheckAndOperator()
        {
            string folder = Path.Combine(root, "lad", "MELVETOR_Solutions_B.V", "old");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "user.config"),
                "<configuration><userSettings><WelnoRa.Properties.Settings>" +
                "<setting name=\"Username\" serializeAs=\"String\"><value>op 2</value></setting>" +
                "<setting name=\"Password\" serializeAs=\"String\"><value>pw</value></setting>" +
                "</WelnoRa.Properties.Settings></userSettings></configuration>");
            // Starts the launcher as its own process, with no arguments, from its folder.
            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(launcher, "WelnoRa.exe")) { UseShellExecute = false, WorkingDirectory = launcher };
            // Keeps the child's data folder inside root.
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(root, "data");
            using (Process process = Process.Start(start))
            {
                // Fails rather than hangs if the launcher does not exit within a minute.
                Assert.True(process.WaitForExit(60000));
            }
            string[] lines = Record();
            // The update check runs before anything else.
            Assert.StartsWith("wuwstub.exe [", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("chrome.exe") && l.Contains("username=op%202&password=pw&"));
            // The credentials come from the user.config written above, and "op 2" travels in the
            // URL as "op%202".
            Assert.Contains("Gallerio.IdentityReader.exe [op 2] [pw] [0]", lines);
        }
    }
}
