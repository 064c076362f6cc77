/*
 * Runs a kiosk-style launcher's maintenance and session tasks: single-instance checks, printer
 * configuration download, a printer-switch API call, disk and log cleanup, touchscreen calibration
 * prompts and updates. RunOperator is the main session: it checks credentials, starts the identity
 * reader and one or two browser windows, starts a watchdog for the print service, then polls the
 * browser window titles for command prefixes until the browsers exit. The cleanup path goes from
 * ForceDiskCleanup through ForceCleanupTemp, TryDeleteDirectoryRecursive, TryCleanUpAllOldLogFiles
 * and TryDeleteFile, and each step logs its own exceptions. Most results reach the user through
 * modal message boxes; the credentials and flags all come from the shared
 * Properties.Settings.Default store.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Web;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.IO;
using log4net;

namespace WelnoRa
{
    class CoreFunctions
    {

        /// <summary>
        /// Shared by every method here, mostly to record exceptions that are caught and not
        /// rethrown, so cleanup and watchdog failures show up only in the log.
        /// </summary>
        private static ILog Logger = LogManager.GetLogger(typeof(CoreFunctions));

        /// <summary>
        /// Static, so every CoreFunctions instance and the static cleanup methods use the same
        /// helper object for paths, disk space and process lookup.
        /// </summary>
        private static readonly Helpers.SupportFunctions supportFunctionsClass = new Helpers.SupportFunctions();
        private static readonly Helpers.StaticConfig staticConfig = new Helpers.StaticConfig();

        /// <summary>
        /// Returns false only when AllowMultiInstance is off and another instance was found; that
        /// instance is first passed to HandleMultipleInstances. In every other case it returns true
        /// without looking for other processes.
        /// </summary>
        public bool HandleMultiInstance()
        {
            if (Properties.Settings.Default.AllowMultiInstance == false)
                {
                ProcessesHandler ph = new ProcessesHandler();
                Process runningProcess = ph.GetAnotherAppInstanceIfExists();
                if (runningProcess != null)
                {
                    ph.HandleMultipleInstances(runningProcess);
                    return false;
                }
            }
            return true;
        }

        public void ConfigurePrinter()
        {
            // The username is URL-encoded so spaces and symbols survive in the query string; for
            // example "a b&c" becomes "a+b%26c".
            string argoxDownloadUrl = Properties.Settings.Default.ArgoxSettingsUrl + "?userName=" + HttpUtility.UrlEncode(Properties.Settings.Default.Username);

            string printerUtilityPath = supportFunctionsClass.PrinterUtilityPath();
            // Both the download and the utility run are skipped when the helper returns an empty
            // path or a folder that does not exist; the error dialog then shows that path.
            if (!string.IsNullOrEmpty(printerUtilityPath) && Directory.Exists(printerUtilityPath))
            {
                using (var client = new WebClient())
                {
                    // This sets the protocol for the whole process, so later WebClient and
                    // HttpClient connections also use TLS 1.2.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    // The file is saved under a relative name, so it goes into the current working
                    // directory. A failed download throws from DownloadFile, and nothing in this
                    // method catches it.
                    client.DownloadFile(argoxDownloadUrl, "argox-settings.xml");
                }

                if (File.Exists("argox-settings.xml"))
                {
                   Process printerUtilityProcess = new Process();
                   // The executable name is appended directly, so printerUtilityPath must already
                   // end with a directory separator.
                   printerUtilityProcess.StartInfo.FileName = printerUtilityPath + "PrinterUtility.exe";
                   printerUtilityProcess.StartInfo.Arguments = "\"-i=1,ALL\" -xml \"argox-settings.xml\"";
                   printerUtilityProcess.StartInfo.UseShellExecute = true;
                   // The "runas" verb with UseShellExecute asks Windows for elevation. If the user
                   // declines the prompt, Start throws a Win32Exception, which this method does
                   // not catch.
                   printerUtilityProcess.StartInfo.Verb = "runas";
                   printerUtilityProcess.Start();
                   // Waiting for the utility to exit lets it read the settings file before the
                   // next line deletes it.
                   printerUtilityProcess.WaitForExit();

                   File.Delete("argox-settings.xml");
                   MessageBox.Show("Configuration update completed", "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                } else
                {
                   MessageBox.Show("Settings file not found", "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } else
            {
                MessageBox.Show("PrinterUtility not found: " + printerUtilityPath, "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Logs in with a password grant, reads the access token, then posts to the versioned
        /// switch endpoint with a bearer header. Every failure becomes an exception that reaches
        /// the single catch at the end, so the user sees one generic error and the log holds the
        /// details.
        /// </summary>
        public async Task SwitchPrinters()
        {
            string apiBaseUrl = Properties.Settings.Default.ApiUrl;
            string apiVersion = "v2";

            try
            {
                bool credentialsCheck = true;

                // CheckForCredentials can only clear the flag, and it shows its own dialog first.
                // A missing credential therefore produces that dialog and then the generic failure
                // dialog from the catch.
                CheckForCredentials(ref credentialsCheck);
                if (!credentialsCheck)
                {
                    throw new Exception();
                }
 
                // The cookie container keeps any cookies set by the login response and sends them
                // with the later switch request on the same client.
                var handler = new HttpClientHandler()
                {
                    CookieContainer = new System.Net.CookieContainer()
                };

                using (var client = new HttpClient(handler))
                {
                    var loginUrl = apiBaseUrl + "/account/login";

                    var parameters = new Dictionary<string, string> { { "grant_type", "password" }, { "username", Properties.Settings.Default.Username}, { "password", Properties.Settings.Default.Password} };
                    var encodedContent = new FormUrlEncodedContent(parameters);

                    var loginResponse = client.PostAsync(loginUrl, encodedContent).Result;

                    if (loginResponse.IsSuccessStatusCode)
                    {
                        var responseContent = await loginResponse.Content.ReadAsStringAsync();

                        var tokenObject = JObject.Parse(responseContent);
                        // If the response has no access_token, the indexer yields null and
                        // ToString throws; the catch handles it like any other failure.
                        string token = tokenObject["access_token"].ToString();

                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);

                        var postUrl = apiBaseUrl + "/" + apiVersion + "/labels/printers/switch";

                        // A null body sends an empty POST; the endpoint is expected to answer with
                        // a plain true or false.
                        var switchResponse = client.PostAsync(postUrl, null).Result;
                        if (switchResponse.IsSuccessStatusCode)
                        {
                            var responseContentPost = await switchResponse.Content.ReadAsStringAsync();

                            // Boolean.Parse accepts "true" or "false" in any case, with
                            // surrounding whitespace. Any other body, such as a quoted JSON
                            // string, throws FormatException, which ends up in the catch.
                            if (!Boolean.Parse(responseContentPost))
                            {
                                throw new Exception();
                            }
                            else
                            {
                                MessageBox.Show("Printers successfully switched", "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    else
                    {
                        throw new Exception();
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                MessageBox.Show("Switching printers is not possible at the moment", "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Runs the full cleanup even when disk space is plentiful, then shows free space before
        /// and after in readable units.
        /// </summary>
        public void StartManualDiskCleanup()
        {
            var cleanupResult = ForceDiskCleanup();

            MessageBox.Show(
                "Cleanup completed" + Environment.NewLine + "Old free space: " + supportFunctionsClass.ReadableFileSize(cleanupResult.spaceBeforeCleanup) + Environment.NewLine +
                "New free space: " + supportFunctionsClass.ReadableFileSize(cleanupResult.postCleanupDiskSpace)
                , "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Measures free space, clears old temp files and logs, runs the Windows cleanup tool in
        /// its very-low-disk mode, waits for it, and measures again. Both measurements use the root
        /// of the current working directory, for example C:\ when the app runs from C:\App\bin.
        /// </summary>
        private static CleanupResult ForceDiskCleanup()
        {
            var driveWithOSInstalled = Path.GetPathRoot(Environment.CurrentDirectory);

            var totalSpaceBeforeCleanup = supportFunctionsClass.GetTotalFreeSpace(driveWithOSInstalled);
            ForceCleanupTemp();
            TryCleanUpAllOldLogFiles();

            Process cleanupCMD = new Process()
            {
                StartInfo = {
                         FileName = "cleanmgr.exe",
                         Arguments = "/verylowdisk"
                }
            };
            cleanupCMD.Start();
            // Waiting here makes the second measurement include what cleanmgr freed.
            cleanupCMD.WaitForExit();

            var totalSpaceAfterCleanup = supportFunctionsClass.GetTotalFreeSpace(driveWithOSInstalled);
            var result = new CleanupResult
            {
                postCleanupDiskSpace = totalSpaceAfterCleanup,
                spaceBeforeCleanup = totalSpaceBeforeCleanup
            };
            // freedUpSpace is after minus before; for example 2,000,000 free before and 5,000,000
            // after logs 3,000,000. It can be negative if other programs wrote to the disk in the
            // meantime.
            Logger.Info("Disk clenaup complete " + supportFunctionsClass.ReadableFileSize(result.freedUpSpace) + " freed up ");
            return result;
        }

        /// <summary>
        /// Targets entries whose last write is more than 24 hours ago, in UTC. deleteRoot is false,
        /// so the temp folder itself stays even when it ends up empty.
        /// </summary>
        private static void ForceCleanupTemp()
        {
            try
            {
                var tempDir = new DirectoryInfo(Path.GetTempPath());
                TryDeleteDirectoryRecursive(tempDir, DateTime.UtcNow.AddDays(-1), deleteRoot:false);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Deletes the top-level files older than notAfter, skipping read-only ones, then recurses
        /// into each subdirectory. Each call has its own catch, so a failure in one subdirectory is
        /// logged and the parent continues with the next one.
        /// </summary>
        private static void TryDeleteDirectoryRecursive(DirectoryInfo directory, DateTime notAfter, bool deleteRoot)
        {
            try
            {
            var files = directory.GetFiles();
            var dirs = directory.GetDirectories();
            
            foreach (var file in files)
            {
                if (file.IsReadOnly)
                    continue;
                if (file.LastWriteTimeUtc < notAfter)
                    TryDeleteFile(file);
            }
            
            foreach (var dir in dirs)
            {
                // Subdirectories are always passed deleteRoot true, so only the starting directory
                // is kept.
                TryDeleteDirectoryRecursive(dir, notAfter, deleteRoot: true);
            }
            
            // Delete with recursive true removes the whole directory with whatever is left in it,
            // including files newer than notAfter. It throws if something is locked, and the catch
            // logs that.
            if (deleteRoot)
                directory.Delete(recursive:true);
                }
            catch(Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Logs and swallows any deletion error, so one locked file does not stop the loops that
        /// call this.
        /// </summary>
        private static void TryDeleteFile(FileInfo file)
        {
            try
            {
                file.Delete();
            }
            catch(Exception ex)
            {
                Logger.Error(ex.ToString());
            } 
        }

        /// <summary>
        /// Cleans up only when free space is strictly below the configured threshold; for example a
        /// 1 GB threshold and 800 MB free triggers ForceDiskCleanup. Otherwise it returns equal
        /// before and after values, so freedUpSpace is 0.
        /// </summary>
        public CleanupResult ForceDiskCleanupIfLowOnDiskSpace()
        {
            var driveWithOSInstalled = Path.GetPathRoot(Environment.CurrentDirectory);
            var totalSpace = supportFunctionsClass.GetTotalFreeSpace(driveWithOSInstalled);

            if (totalSpace < Properties.Settings.Default.DiskCleanupOnStartupThreshholdInBytes)
            {
                Logger.Info("Low on disk space only starting forced clenaup " + supportFunctionsClass.ReadableFileSize(totalSpace) + " bytes left ");
                return ForceDiskCleanup();
            }
            return new CleanupResult
            {
                postCleanupDiskSpace = totalSpace,
                spaceBeforeCleanup = totalSpace
            };
        }

        /// <summary>
        /// Runs the calibration tool and blocks until it exits, then stores the local time in
        /// DEFAULT_DATE_FORMAT. CheckForCalibrate parses this value back with the same format, so
        /// the two must stay in step.
        /// </summary>
        public void CalibrateTouchscreen()
        {
            string galaxytoolPath = supportFunctionsClass.GetGalaxyTouchPath();
            if (!string.IsNullOrEmpty(galaxytoolPath))
            {
                Process toolProcess = new Process();

                toolProcess.StartInfo.FileName = galaxytoolPath;

                toolProcess.Start();
                toolProcess.WaitForExit();

                Properties.Settings.Default.LastCalibration = DateTime.Now.ToString(staticConfig.DEFAULT_DATE_FORMAT);
                // Save writes the settings store, so the new date is still there after the
                // application restarts.
                Properties.Settings.Default.Save();
            }
            else
            {
                MessageBox.Show("Galaxytouch driver not found", "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on a background task started by RunOperator and loops until the given process
        /// exits. It blocks its thread the whole time.
        /// </summary>
        public void KeepArgoxRunning(Process mainProcess)
        {
            // While the print service process is found, it polls once per second. After a start it
            // waits the same second, so the service has time to appear before the next check.
            while(mainProcess.HasExited == false)
            {
                if (supportFunctionsClass.FindArgoxPrintServiceProcess() == null)
                {
                    // RunOperator starts this loop only when this path is non-empty, so the start
                    // here has a file to launch.
                    string printServicePath = supportFunctionsClass.GetArgoxPrintServicePath();
                    Process startProcess = new Process();
                    startProcess.StartInfo.FileName = printServicePath;
                    startProcess.Start();
                    System.Threading.Thread.Sleep(1000);
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Uses the later of the last calibration date and the don't-ask date as the reference, and
        /// prompts once that date plus CALIBRATION_INTERVAL days has passed. For example, with an
        /// interval of 30, calibration on day 0 and don't-ask on day 20, the prompt comes after day
        /// 50.
        /// </summary>
        public void CheckForCalibrate()
        {
            if (Properties.Settings.Default.AutoCalibrate == true)
            {
                var currentDate = DateTime.Now;
                // If neither setting parses, the reference stays at DateTime.MinValue, so the
                // interval counts as passed and the prompt appears.
                var lastCalibrateDate = DateTime.MinValue;

                DateTime tempCalibrationDate;
                if (DateTime.TryParseExact(
                        Properties.Settings.Default.LastCalibration,
                        staticConfig.DEFAULT_DATE_FORMAT,
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out tempCalibrationDate
                    ))
                {
                    lastCalibrateDate = tempCalibrationDate;
                }

                DateTime tempDontAskDate;
                if (DateTime.TryParseExact(
                        Properties.Settings.Default.CalibrationDontAsk,
                        staticConfig.DEFAULT_DATE_FORMAT,
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out tempDontAskDate)
                    )
                {
                    if (tempDontAskDate > lastCalibrateDate)
                    {
                        lastCalibrateDate = tempDontAskDate;
                    }

                }

                if (currentDate > lastCalibrateDate.AddDays(staticConfig.CALIBRATION_INTERVAL))
                {
                    // The prompt appears only when the calibration tool can be found. A "no"
                    // answer writes nothing here, so the next call prompts again unless the
                    // don't-ask date was changed elsewhere.
                    if (!string.IsNullOrEmpty(supportFunctionsClass.GetGalaxyTouchPath()))
                    {
                        CustomMessageBox calibrateMessage = new CustomMessageBox();
                        Application.EnableVisualStyles();
                        calibrateMessage.ShowDialog();
                        if (calibrateMessage.responseMessage == true)
                        {
                            CalibrateTouchscreen();
                        }
                    }
                }
            }
        }

        public void ShowSettingsScreen()
        {
                //Show settings
                Application.EnableVisualStyles();
                // Application.Run runs a message loop on the calling thread and returns only after
                // the settings form closes.
                Application.Run(new SettingsForm());
        }

        /// <summary>
        /// Kills the browser, waits ten seconds, then starts a new session. RunOperator blocks
        /// until that session ends, so this call does too.
        /// </summary>
        public void CleanUpAfterUpdate()
        {
            supportFunctionsClass.KillChromeBrowser();
            Thread.Sleep(10*1000);
            RunOperator();
            return;
        }

        /// <summary>
        /// Runs one operator session: it checks requirements, starts the reader, one or two
        /// browsers and the print-service watchdog, then polls the browser windows until they exit,
        /// and finally stops the reader and deletes the temporary profile folders. Any exception
        /// outside the inner cleanup catch is logged, shown and rethrown to the caller.
        /// </summary>
        public void RunOperator()
        {
            Process chromeProcess;

            try
            {
                chromeProcess = new Process();
                Process secondChromeProcess = new Process();
                Process identityReaderProcess = new Process();
                List<Process> identityReaderParentProcesses = new List<Process>();

                var chromeCachePath = string.Empty;
                var chromeCacheSecondPath = string.Empty;

                // The flag is set by the browser-path check and can then only be cleared by
                // CheckForCredentials. Both checks must pass before anything is started.
                var requirementsCheck = false;

    
            String chromePath = supportFunctionsClass.FindChromePath();
            String identityReader = supportFunctionsClass.FindIdentityReaderPath();
            var combiAccount = Properties.Settings.Default.CombiAccount;

            if (string.IsNullOrEmpty(chromePath))
            {
                MessageBox.Show("No installation of Google Chrome detected.", "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Error);
                requirementsCheck = false;
            }
            else
            {
                requirementsCheck = true;
            }
            CheckForCredentials(ref requirementsCheck);

            if (requirementsCheck == true)
            {
                supportFunctionsClass.CleanUpLogger();
                chromeProcess.StartInfo.FileName = chromePath;

                // The reader gets the quoted username, the quoted password and a mode: "0" when
                // fingerprint is on, which wins when both flags are set, or "1" for RFID. For
                // example: "user" "pass" 0.
                if ((Properties.Settings.Default.RunFingerprint == true || Properties.Settings.Default.RunRfid == true) && !string.IsNullOrEmpty(identityReader))
                {
                    identityReaderProcess.StartInfo.FileName = identityReader;
                    identityReaderProcess.StartInfo.Arguments = QuoteArgument(Properties.Settings.Default.Username) + " " + QuoteArgument(Properties.Settings.Default.Password);
                    if (Properties.Settings.Default.RunFingerprint == true)
                    {
                        identityReaderProcess.StartInfo.Arguments = identityReaderProcess.StartInfo.Arguments + " 0";
                    }
                    else if (Properties.Settings.Default.RunRfid == true)
                    {
                        identityReaderProcess.StartInfo.Arguments = identityReaderProcess.StartInfo.Arguments + " 1";
                    }
                    identityReaderProcess.Start();
                }

                // Each browser gets a fresh random profile path, which is removed once the session
                // ends.
                chromeCachePath = supportFunctionsClass.CreateRandomPath();
                chromeProcess.StartInfo.Arguments = supportFunctionsClass.GetCommandArguments(false, chromeCachePath);
                chromeProcess.Start();

                if (combiAccount)
                {
                    chromeCacheSecondPath = supportFunctionsClass.CreateRandomPath();
                    secondChromeProcess.StartInfo.FileName = chromePath;
                    secondChromeProcess.StartInfo.Arguments = supportFunctionsClass.GetCommandArguments(true, chromeCacheSecondPath);
                    secondChromeProcess.Start();
                }

                if (!string.IsNullOrEmpty(supportFunctionsClass.GetArgoxPrintServicePath()))
                {
                    // The watchdog is tied to the first browser only, so it stops when that
                    // browser exits even if a second one is still open.
                    Task.Factory.StartNew(() => KeepArgoxRunning(chromeProcess));
                }

                // With CombiAccount off, the loop ends when the first browser exits; with it on,
                // both browsers must have exited.
                while (!(chromeProcess.HasExited && (!combiAccount || secondChromeProcess.HasExited)))
                {
                    // The list is filled on the first pass and never emptied afterwards, so later
                    // passes reuse the same process objects.
                    if (identityReaderParentProcesses.Count == 0)
                    {
                        identityReaderParentProcesses = new List<Process>
                        {
                            chromeProcess
                        };
                        if (combiAccount)
                        {
                            identityReaderParentProcesses.Add(secondChromeProcess);
                        }
                    }
                    if (identityReaderParentProcesses.Count > 0)
                    {
                        foreach (Process pp in identityReaderParentProcesses)
                        {
                            // Refresh drops the cached window title, so the StartsWith checks
                            // below see the title the page shows now.
                            pp.Refresh();
                            // A "#SHUTDOWN#" title kills every browser that is still running,
                            // pausing 500 ms after each. The break leaves this pass, and the while
                            // condition then sees the exits.
                            if (pp.HasExited == false && pp.MainWindowTitle.StartsWith("#SHUTDOWN#"))
                            {
                                foreach (Process ppp in identityReaderParentProcesses)
                                {
                                    if (ppp.HasExited == false)
                                    {
                                        ppp.Kill();
                                    }
                                    Thread.Sleep(500);
                                }
                                break;
                            }
                            else if (pp.HasExited == false && pp.MainWindowTitle.StartsWith("#SWITCH#"))
                            {
                                // The copy lets pp be removed without changing the list being
                                // iterated; changing that list inside the foreach would throw
                                // InvalidOperationException.
                                List<Process> identityReaderOtherParentProcesses = identityReaderParentProcesses.GetRange(0, identityReaderParentProcesses.Count);
                                identityReaderOtherParentProcesses.Remove(pp);

                                // The other window is brought forward only when exactly one other
                                // browser exists. In single-browser mode, the user is asked
                                // whether to close this window instead.
                                if (identityReaderOtherParentProcesses.Count == 1)
                                {
                                    Process realOtherProcess = identityReaderOtherParentProcesses[0];
                                    supportFunctionsClass.ForceForeground(realOtherProcess);
                                }
                                else
                                {
                                    if (MessageBox.Show("Can't find other Gallerio window. Do you want to close this window too and start again from desktop?", "Gallerio Operator", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                    {
                                        pp.Kill();
                                        Thread.Sleep(500);
                                    }
                                }

                                Thread.Sleep(500);
                            }
                            else if (pp.HasExited == true && combiAccount)
                            {
                                foreach (Process ppp in identityReaderParentProcesses)
                                {
                                    if (ppp.HasExited == false)
                                    {
                                        ppp.Kill();
                                    }
                                    Thread.Sleep(500);
                                }
                                continue;
                            }
                            else if (pp.MainWindowTitle.StartsWith("#SUPPORT#"))
                            {
                                StartTeamViewer();
                                continue;
                            }
                            else if (pp.MainWindowTitle.StartsWith("#CALIBRATE#"))
                            {
                                StartCalibrationIfNotRunning();
                                continue;
                            }
                        }
                        Thread.Sleep(100);
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                }

                // Once the loop ends the first browser has already exited, so this returns at
                // once.
                chromeProcess.WaitForExit();

                if ((Properties.Settings.Default.RunFingerprint == true || Properties.Settings.Default.RunRfid == true) && !string.IsNullOrEmpty(identityReader) && !identityReaderProcess.HasExited)
                {
                    identityReaderProcess.Kill();
                }

                // The pause gives the exiting browser processes time to release files in their
                // profile folders. A locked file makes Directory.Delete throw, and the catch below
                // only logs it.
                System.Threading.Thread.Sleep(1500);
                try
                {
                    if (!string.IsNullOrEmpty(chromeCachePath))
                    {
                        System.IO.Directory.Delete(chromeCachePath, true);
                    }
                    if (!string.IsNullOrEmpty(chromeCacheSecondPath))
                    {
                        System.IO.Directory.Delete(chromeCacheSecondPath, true);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString());
                }
            }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Gallerio Operator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Rethrowing after the dialog passes the exception on to the caller, for example
                // CleanUpAfterUpdate.
                throw;
            }
        }

        /// <summary>
        /// Quotes one value by the Windows command-line parsing rules: backslashes before a quote
        /// are doubled and the quote is escaped, and trailing backslashes are doubled because the
        /// closing quote follows them. For example a"b becomes "a\"b", c:\dir\ becomes "c:\dir\\",
        /// and null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null)
                return "\"\"";
            var escaped = Regex.Replace(value, "(\\\\*)\"", "$1$1\\\"");
            escaped = Regex.Replace(escaped, "(\\\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        /// <summary>
        /// Matches process names case-insensitively against the known tool names. When none is
        /// running, it runs calibration, which blocks until the tool exits, then waits five more
        /// seconds before returning to the polling loop.
        /// </summary>
        private void StartCalibrationIfNotRunning()
        {
            var processes = Process.GetProcesses();
            var galaxyProcessNames = Helpers.SupportFunctions.GalaxyTouchProcessNames();
            if (!processes.Where(process => galaxyProcessNames.Any(x => string.Equals(process.ProcessName, x, StringComparison.OrdinalIgnoreCase))).Any())
            {
                CalibrateTouchscreen();
                Thread.Sleep(5*1000);
            }
        }

        private void StartTeamViewer()
        {
            ProcessesHandler processesHandler = new ProcessesHandler();
            processesHandler.InitializeTeamViewer();
        }

        /// <summary>
        /// Passes the update URL, with the username URL-encoded, to the stub as its only argument,
        /// hides its window and blocks until the stub exits.
        /// </summary>
        public void CheckForUpdates()
        {
            string windowsUpdateStubPath = Properties.Settings.Default.UpdateUrl + "?username=" + HttpUtility.UrlEncode(Properties.Settings.Default.Username);

            Process windowsUpdateProcess = new Process
            {
                StartInfo =
                {
                    // Set the process's start information
                    FileName = "wuwstub.exe",
                    Arguments = windowsUpdateStubPath,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                }
            };

            windowsUpdateProcess.Start();
            windowsUpdateProcess.WaitForExit();
        }

        /// <summary>
        /// Can only set the flag to false, so the caller must start it at true or at the result of
        /// an earlier check. Empty primary credentials trigger one attempt to copy settings from
        /// another location, followed by a second check.
        /// </summary>
        private void CheckForCredentials(ref bool requirementsChecked)
        {
            if (Properties.Settings.Default.Username == string.Empty || Properties.Settings.Default.Password == string.Empty)
            {
                supportFunctionsClass.CopySettingsFromOtherLocation();
                if (Properties.Settings.Default.Username == string.Empty || Properties.Settings.Default.Password == string.Empty)
                {
                    MessageBox.Show("The username and/or password are missing.", "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    requirementsChecked = false;
                }
            }

            // The secondary pair is checked on its own, so both warning dialogs can appear in one
            // call.
            if (Properties.Settings.Default.CombiAccount == true)
            {
                if (Properties.Settings.Default.SecondaryUsername == string.Empty || Properties.Settings.Default.SecondaryPassword == string.Empty)
                {
                    MessageBox.Show("The secondary username and/or password are missing for Combi Account configuration.", "WelnoRa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    requirementsChecked = false;
                }
            }
        }

        /// <summary>
        /// Removes .log files older than 30 days, first from the Logger folder next to the identity
        /// reader executable and then from the launcher's own Logger folder. An exception in the
        /// first step, for example an empty reader path passed to FileInfo, also skips the second
        /// folder.
        /// </summary>
        public static void TryCleanUpAllOldLogFiles()
        {
            try
            {
                FileInfo identityReaderExecutable = new FileInfo(supportFunctionsClass.FindIdentityReaderPath());
                DirectoryInfo identityReaderDirectory = new DirectoryInfo(Path.Combine(identityReaderExecutable.Directory.FullName, @"Logger"));
                var deleteThreshold = DateTime.UtcNow.AddDays(-30);
                CleanUpLogFiles(identityReaderDirectory, deleteThreshold);

                DirectoryInfo launcherLogger = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Logger"));
                CleanUpLogFiles(launcherLogger, deleteThreshold);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Looks only at *.log files directly inside the folder, not in subfolders; a folder that
        /// does not exist is skipped without error.
        /// </summary>
        private static void CleanUpLogFiles(DirectoryInfo directoryInfo, DateTime deleteBefore)
        {
            if (directoryInfo.Exists)
            {
                foreach (FileInfo file in directoryInfo.GetFiles("*.log"))
                {
                    if (file.LastWriteTimeUtc < deleteBefore)
                        TryDeleteFile(file);
                }
            }
        }
    }

    /// <summary>
    /// Holds free-space readings in bytes taken before and after a cleanup; freedUpSpace is
    /// computed from them on each read.
    /// </summary>
    public class CleanupResult
    {
        public long spaceBeforeCleanup { get; set; }
        public long postCleanupDiskSpace { get; set; }
        public long freedUpSpace { get { return postCleanupDiskSpace - spaceBeforeCleanup; } }
    }
}
