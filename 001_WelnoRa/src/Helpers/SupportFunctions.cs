/*
 * Groups host-side helpers for a browser-based operator session: locating executables under
 * Program Files and the application folder, building the browser command line from user settings,
 * finding and foregrounding processes, importing settings from older user.config files, pruning
 * old logs, and date and size arithmetic. The methods keep no instance state of their own. They
 * share only the static logger and a static StaticConfig, which supplies the default viewer URL.
 * Path builders rely on CheckTrailingSlash so that joined segments get exactly one separator. The
 * foreground helpers call into user32 and kernel32 to attach thread input before raising a window.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using WelnoRa.Properties;
using log4net;
using System.Threading;
using System.Globalization;

namespace WelnoRa.Helpers
{
    public class SupportFunctions
    {
        /// <summary>
        /// These Win32 imports serve the foreground helpers below, which combine
        /// GetForegroundWindow, GetWindowThreadProcessId and GetCurrentThreadId to find the two
        /// threads whose input they join.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);

        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentThreadId();

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern Boolean AttachThreadInput(UInt32 idAttach, UInt32 idAttachTo, Boolean fAttach);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern Boolean BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern Boolean ShowWindow(IntPtr hWnd, UInt32 nCmdShow);

        private static readonly ILog
            Logger = LogManager.GetLogger(typeof(CoreFunctions));
        /// <summary>
        /// Static, so every instance shares it; GetOperatorUrl reads DEFAULT_VIEWER_URL from it
        /// when no alternative URL is set.
        /// </summary>
        private static StaticConfig staticConfig = new StaticConfig();

        /// <summary>
        /// Chooses the unit for DateDiff. Day and DayOfYear give the same result there, and Weekday
        /// counts whole seven-day spans.
        /// </summary>
        public enum DateInterval
        {
            Day,
            DayOfYear,
            Hour,
            Minute,
            Month,
            Quarter,
            Second,
            Weekday,
            WeekOfYear,
            Year
        }

        /// <summary>
        /// Checks the trailing slash (\)
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public string CheckTrailingSlash(string value)
        {
            // Null and empty both give an empty string rather than a lone backslash, so a caller
            // that appends a relative segment ends up with a relative path.
            if (String.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // Appends one only when the value does not already end with one. For example,
            // "C:\Temp" gives "C:\Temp\", and "\\srv\share\" stays as it is.
            return value.EndsWith(@"\") ? value : value + @"\";
        }
        
        /// <summary>
        /// Moves the process to foreground.
        /// </summary>
        /// <param name="processToFocus">The process to focus.</param>
        public void MoveProcessToForeground(Process processToFocus)
        {
            // Move the process to foreground
            if (processToFocus != null)
            {
                // WaitForInputIdle blocks until the process's message loop is idle, so
                // MainWindowHandle is read after the window exists; it throws for a process that
                // has no graphical interface.
                processToFocus.WaitForInputIdle();
                SetForegroundWindow(processToFocus.MainWindowHandle);
            }
        }

        /// <summary>
        /// Finds the argox print service process.
        /// </summary>
        /// <returns></returns>
        public Process FindArgoxPrintServiceProcess()
        {
            // Returns the first match when several are running, or null when none is.
            Process[] printProcessList = Process.GetProcessesByName("ArgoxPrintService");
            return printProcessList.FirstOrDefault();
        }

        /// <summary>
        /// Finds the process by its id.
        /// </summary>
        /// <param name="processId">The process id.</param>
        /// <returns></returns>
        public Process FindProcessById(Int32 processId)
        {
            // Process.GetProcessById throws ArgumentException when no process has that id, so this
            // returns a process or throws, never null.
            return Process.GetProcessById(processId);
        }

        /// <summary>
        /// Finds the gallerio chrome processes.
        /// </summary>
        /// <returns></returns>
        public List<Process> FindGallerioChromeProcesses()
        {
            Process[] chromeInstances = Process.GetProcessesByName("chrome");
            // Selects only the Chrome windows whose title contains "Gallerio Operator"; background
            // Chrome processes have an empty title and are left out.
            return chromeInstances.Where(x => x.MainWindowTitle.Contains("Gallerio Operator")).ToList();
        }

        /// <summary>
        /// Kills the chrome browser.
        /// </summary>
        public void KillChromeBrowser()
        {
            // Every process named chrome is killed, not only the ones FindGallerioChromeProcesses
            // would select.
            Process[] chromeInstances = Process.GetProcessesByName("chrome");
            foreach (var chromeProcess in chromeInstances)
            {
                try
                {
                    // Each process has its own try, so one that has already exited or cannot be
                    // killed is logged and the loop goes on; WaitForExit gives each one up to two
                    // seconds.
                    chromeProcess.Kill();
                    chromeProcess.WaitForExit(2000);
                }
                catch (Exception e)
                {
                    Logger.Error(e.ToString());
                }
            }
        }

        /// <summary>
        /// Gets the total free space.
        /// </summary>
        /// <param name="driveName">Name of the drive.</param>
        /// <returns></returns>
        public long GetTotalFreeSpace(String driveName)
        {
            // -1 means no ready drive matched, which callers can tell apart from a drive with zero
            // free bytes.
            long freeBytesAvailable = -1;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // DriveInfo.Name has the form "C:\" and == compares ordinally, so "C:" or "c:\"
                // would not match and the result stays -1; drives that are not ready are skipped.
                if (drive.IsReady && drive.Name == driveName)
                {
                    freeBytesAvailable = drive.TotalFreeSpace;
                    break;
                }
            }

            return freeBytesAvailable;
        }

        /// <summary>
        /// Gets the operator URL.
        /// </summary>
        /// <returns></returns>
        private string GetOperatorUrl()
        {
            // A non-empty AlternativeUrl replaces the default. No slash is added, so
            // GetCommandArguments appends "/Account/..." directly to whichever URL is returned.
            if (!String.IsNullOrEmpty(Properties.Settings.Default.AlternativeUrl))
            {
                return Properties.Settings.Default.AlternativeUrl;
            }

            return staticConfig.DEFAULT_VIEWER_URL;
        }

        /// <summary>
        /// Creates the random path.
        /// </summary>
        /// <returns></returns>
        public string CreateRandomPath()
        {
            // Path.GetRandomFileName gives a new random name on each call, so every call creates a
            // fresh folder under TEMP. If TEMP is unset, CheckTrailingSlash yields an empty string
            // and the folder is created relative to the current directory.
            String tempRootPath = CheckTrailingSlash(Environment.GetEnvironmentVariable("TEMP")) + Path.GetRandomFileName();
            Directory.CreateDirectory(tempRootPath);
            // The returned path ends with a backslash, and GetCommandArguments trims it off again
            // before quoting.
            return CheckTrailingSlash(tempRootPath);
        }

        /// <summary>
        /// Gets the command arguments.
        /// </summary>
        /// <param name="secondaryCredentials">if set to <c>true</c> [secondary credentials].</param>
        /// <returns></returns>
        public string GetCommandArguments(bool secondaryCredentials, string randomPath)
        {
            // Builds the command line as: an optional profile folder, the fixed switches, optional
            // switches from settings, and finally the logon URL. The random path's trailing
            // backslash is trimmed before it is quoted, because under Windows command-line parsing
            // a backslash directly before a closing quote escapes that quote. The two credential
            // branches differ only in which username and password settings they read.
            var extraOptions = string.Empty;

            // If the user has enabled extra profiles
            if (Properties.Settings.Default.NewProfile)
            {
                // Create new chrome profile
                extraOptions = " --user-data-dir=\"" + randomPath.TrimEnd('\\') + "\"";
            }

            // The fixed list ends with a space, and each optional switch adds its own trailing
            // space, so the URL appended last is always separated from the switch before it.
            extraOptions += " --disable-dev-tools --disable-extensions --no-default-browser-check --bwsi " +
                "--disable-sync --suppress-first_run-bubble --disable-logging --disable-metrics " +
                "--disable-translate --disable-metrics-reporting --disable-prompt-on-repost --new-window " +
                "--always-authorize-plugins --allow-running-insecure-content --disable-notifications " + 
                "--allow-outdated-plugins --no-first-run ";

            if (Properties.Settings.Default.PrinterWorkaround)
            {
                extraOptions += "--allow-insecure-localhost ";
            }

            if (Properties.Settings.Default.Kiosk)
            {
                extraOptions += "-kiosk ";
            }

            String searchString;

            // Username and password are percent-encoded so that characters such as & or = cannot
            // split the query; for example "a&b" becomes "a%26b". A null setting becomes an empty
            // string first, because Uri.EscapeDataString throws on null.
            if (secondaryCredentials)
            {
                // Setup search string with server options
                searchString = extraOptions + GetOperatorUrl() + "/Account/LogOnURL?username="
                    + Uri.EscapeDataString(Properties.Settings.Default.SecondaryUsername ?? string.Empty)
                    + "&password=" + Uri.EscapeDataString(Properties.Settings.Default.SecondaryPassword ?? string.Empty) + "&viewerStarterVersion=" + Application.ProductVersion;
            }
            else
            {
                // Setup search string with server options
                searchString = extraOptions + GetOperatorUrl() + "/Account/LogOnURL?username="
                     + Uri.EscapeDataString(Properties.Settings.Default.Username ?? string.Empty)
                    + "&password=" + Uri.EscapeDataString(Properties.Settings.Default.Password ?? string.Empty) + "&viewerStarterVersion=" + Application.ProductVersion;
            }

            // With only Kiosk enabled, the string ends "--no-first-run -kiosk ", followed by the
            // operator URL, the logon path, and a query of username, password and the product
            // version.
            return searchString;
        }

        /// <summary>
        /// Gets the program files path.
        /// </summary>
        /// <returns></returns>
        private string GetProgramFilesPath()
        {
            // PROGRAMFILES(X86) is set only on 64-bit Windows. When it is unset or its folder is
            // missing, Directory.Exists returns false and the native Program Files folder is used
            // instead, so on 64-bit systems only the 32-bit location is searched.
            String programFilesX86 = Environment.GetEnvironmentVariable("PROGRAMFILES(X86)");
            if (Directory.Exists(programFilesX86))
            {
                return programFilesX86;
            }

            return  Environment.GetEnvironmentVariable("PROGRAMFILES");
        }

        /// <summary>
        /// Gets the argox print service path.
        /// </summary>
        /// <returns></returns>
        public string GetArgoxPrintServicePath()
        {
            // Gives an empty string rather than null when the executable is absent.
            String argoxPrintPath = Path.Combine(GetProgramFilesPath(), "ARGOX\\Argox Print Service", "ArgoxPrintService.exe");
            if (File.Exists(argoxPrintPath))
            {
                return argoxPrintPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Galaxy Touch process names.
        /// </summary>
        /// <returns></returns>
        public static string[] GalaxyTouchProcessNames()
        {
            // These are names without the .exe extension, matching the two executables that
            // GetGalaxyTouchPath looks for.
            return new string[] { "xAuto4ptscal", "xHidAutoCal" };
        }

        /// <summary>
        /// Gets the galaxy touch path.
        /// </summary>
        /// <returns></returns>
        public string GetGalaxyTouchPath()
        {
            String programFilesPath = GetProgramFilesPath();

            // The first tool is checked before the second, and the first file that exists wins; an
            // empty string means neither is installed.
            String galaxyTouchPath = Path.Combine(programFilesPath, "eGalaxTouch", "xAuto4ptscal.exe");
            if (File.Exists(galaxyTouchPath))
            {
                return galaxyTouchPath;
            }

            galaxyTouchPath = Path.Combine(programFilesPath, "HIDeGalaxTouch", "xHidAutoCal.exe");
            if (File.Exists(galaxyTouchPath))
            {
                return galaxyTouchPath;
            }

            return string.Empty;
        }
        
        /// <summary>
        /// Copies the settings from other location.
        /// </summary>
        public void CopySettingsFromOtherLocation()
        {
            // Find the local user settings
            String localAppData = Environment.GetEnvironmentVariable("LOCALAPPDATA");

            // The LOCALAPPDATA location is searched first, and the older per-profile Local
            // Settings path is tried only when that folder does not exist.
            String operatorApplicationSettings = CheckTrailingSlash(localAppData) + "MELVETOR_Solutions_B.V";

            if (Directory.Exists(operatorApplicationSettings))
            {
                // Find user.config file in all subfolders
                String[] configFiles = Directory.GetFiles(operatorApplicationSettings, "user.config", SearchOption.AllDirectories);
                // Every user.config found is read in enumeration order, so a later file overwrites
                // values set by an earlier one, and each file that yields a username saves the
                // settings again.
                foreach (String configFile in configFiles)
                {
                    // Read the file
                    ReadXMLData(configFile);               
                }
            }
            else
            {
                // Find the local user settings
                String userProfile = Environment.GetEnvironmentVariable("USERPROFILE");
                operatorApplicationSettings = CheckTrailingSlash(userProfile) + @"\Local Settings\Application Data\MELVETOR_Solutions_B.V";

                if (Directory.Exists(operatorApplicationSettings))
                {
                    // Find user.config file in all subfolders
                    String[] configFiles = Directory.GetFiles(operatorApplicationSettings, "user.config", SearchOption.AllDirectories);
                    foreach (String configFile in configFiles)
                    {
                        // Read the file
                        ReadXMLData(configFile);
                    }
                }             
            }
        }
        
        /// <summary>
        /// Printers the utility path.
        /// </summary>
        /// <returns></returns>
        public String PrinterUtilityPath()
        {
            // Points to the PrinterUtility folder beside the executable, with a trailing
            // backslash; whether the folder exists is not checked.
            return CheckTrailingSlash(AppDomain.CurrentDomain.BaseDirectory) + @"PrinterUtility\";
        }

        /// <summary>
        /// Finds the identity reader path.
        /// </summary>
        /// <returns></returns>
        public string FindIdentityReaderPath()
        {
            // Check for fingerprint service
            String identityReaderPath = CheckTrailingSlash(AppDomain.CurrentDomain.BaseDirectory) + @"Gallerio.IdentityReader\Gallerio.IdentityReader.exe";
            // When both executables exist, the identity reader is preferred over the fingerprint
            // service; an empty string means neither exists.
            String fingerPrintPath = CheckTrailingSlash(AppDomain.CurrentDomain.BaseDirectory) + @"FingerPrintService\FingerprintService.exe";

            if (File.Exists(identityReaderPath))
            {
                return identityReaderPath;
            }

            if (File.Exists(fingerPrintPath))
            {
                return fingerPrintPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Finds the chrome executable.
        /// </summary>
        /// <returns></returns>
        public String FindChromePath()
        {
            String chromePath = string.Empty;

            // The bundled browser under the application folder is tried first, but only when the
            // OS check passes and the printer workaround is on. The search then goes through the
            // 64-bit and 32-bit Program Files installs, then per-user installs under LOCALAPPDATA,
            // then the older profile layout.
            if (CheckIfWin7() && Properties.Settings.Default.PrinterWorkaround)
            {
                chromePath = CheckTrailingSlash(AppDomain.CurrentDomain.BaseDirectory) + @"Browser\chrome.exe";
                if (File.Exists(chromePath))
                {
                    return chromePath;
                }
            }

            chromePath = @"C:\Program Files\Google\Chrome\Application\chrome.exe";
            if (File.Exists(chromePath))
            {
                return chromePath;
            }

            chromePath = @"C:\Program Files (x86)\Google\Chrome\Application\chrome.exe";
            if (File.Exists(chromePath))
            {
                return chromePath;
            }

            String localAppdata = Environment.GetEnvironmentVariable("LOCALAPPDATA");
            chromePath = CheckTrailingSlash(localAppdata) + @"Google\Chrome\Application\chrome.exe";
            if (File.Exists(chromePath))
            {
                return chromePath;
            }

            String userProfile = Environment.GetEnvironmentVariable("USERPROFILE");
            chromePath = CheckTrailingSlash(userProfile) + @"Local Settings\Application Data\Google\Chrome\Application\chrome.exe";
            if (File.Exists(chromePath))
            {
                return chromePath;
            }

            // An empty string means no candidate was found.
            return string.Empty;
        }

        /// <summary>
        /// Reads the XML data.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        private void ReadXMLData(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With a null XmlResolver, Load does not fetch DTDs or external entities that the file
            // references.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);

            XmlNodeList elementsByTagName = xmlDoc.GetElementsByTagName("setting");
            // This is set only when a non-empty Username is read, and it decides whether any
            // imported values are saved.
            bool loadData = false;

            // Loop all elements
            foreach (XmlNode xmlNode in elementsByTagName)
            {
                // Each setting element carries its name in the name attribute and its value as the
                // text of its first child node.
                var nodeName = xmlNode.Attributes["name"].InnerXml;

                // Get value from the xml file
                var nodeValue = xmlNode.FirstChild.InnerText;

                // Unknown names are ignored. Boolean.Parse accepts only "True" or "False",
                // ignoring case and surrounding whitespace, and throws on anything else; the
                // exception leaves CopySettingsFromOtherLocation and stops the import.
                switch (nodeName)
                {
                    case "Username":
                        {
                            if (!String.IsNullOrEmpty(nodeValue))
                            {
                                Properties.Settings.Default.Username = nodeValue;
                                loadData = true;
                            }
                            break;
                        }
                    case "Password":
                        {
                            // Unlike Username, Password is copied even when it is empty.
                            Properties.Settings.Default.Password = nodeValue;
                            break;
                        }
                    case "Kiosk":
                        {
                            Properties.Settings.Default.Kiosk = Boolean.Parse(nodeValue);
                            break;
                        }
                    case "NewProfile":
                        {
                            Properties.Settings.Default.NewProfile = Boolean.Parse(nodeValue);
                            break;
                        }
                    case "RunFingerprint":
                        {
                            Properties.Settings.Default.RunFingerprint = Boolean.Parse(nodeValue);
                            break;
                        }
                }
            }
            // Save the settings
            if (loadData)
            {
                // This runs after all elements are read, so finding an identity reader or
                // fingerprint service turns RunFingerprint on even when the file set it to false.
                if (!String.IsNullOrEmpty(FindIdentityReaderPath()))
                {
                    // I if i find a fingerprint scanner, enable it
                    Properties.Settings.Default.RunFingerprint = true;
                }
                // Save persists the values in memory and Reload rereads them from storage. When no
                // Username was found nothing is saved, but the values assigned above stay in
                // memory for this run.
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            }
        }

        /// <summary>
        /// Cleans up logger.
        /// </summary>
        public void CleanUpLogger()
        {
            // Any failure, such as a locked file, is logged and ends the pass, leaving the
            // remaining files for a later run.
            try
            {
                // Remove all old logs, lets say files older than 1 month
                // Files are judged by creation time, so a log that is still being appended to is
                // deleted once it was created more than a month ago.
                DateTime filterDate = DateTime.Now.AddMonths(-1);

                if (Directory.Exists(CheckTrailingSlash(AppDomain.CurrentDomain.BaseDirectory) + "Logger"))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(CheckTrailingSlash(AppDomain.CurrentDomain.BaseDirectory) + "Logger");
                    // Find all files older than filterDate
                    foreach (FileInfo file in dirInfo.GetFiles().Where(x => x.CreationTime < filterDate).ToArray())
                    {
                        // Remove the file
                        file.Delete();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString());
            }
        }

        /// <summary>
        /// Readables the size of the file.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public string ReadableFileSize(double size, int unit = 0)
        {
            // Size is divided by 1024 until it is below 1024, moving up one unit each time; the
            // optional unit says which unit size is already in. For example, 1536 gives "1.5 KB",
            // 2048 with unit 1 gives "2 MB", and because the format 0.# shows at most one decimal,
            // 1024 gives "1 KB".
            string[] units = new string[] { "B", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
            while (size >= 1024) { size /= 1024; ++unit; }
            return string.Format("{0:0.#} {1}", size, units[unit]);
        }

        /// <summary>
        /// Checks if win7.
        /// </summary>
        /// <returns></returns>
        private static bool CheckIfWin7()
        {
            // Returns true for major version 6 with minor 1 or higher, so versions 6.2 and 6.3
            // also count.
            OperatingSystem os = Environment.OSVersion;
            return os.Version.Major == 6 && os.Version.Minor >= 1;
        }

        /// <summary>
        /// Dates the difference.
        /// </summary>
        /// <param name="intervalType">Type of the interval.</param>
        /// <param name="dateOne">The date one.</param>
        /// <param name="dateTwo">The date two.</param>
        /// <returns></returns>
        public long DateDiff(DateInterval intervalType, DateTime dateOne, DateTime dateTwo)
        {
            // Day, Hour, Minute and Second take the TimeSpan dateTwo − dateOne and cast its total
            // to long, which truncates toward zero: 1.9 days gives 1 and −1.9 days gives −1. When
            // dateTwo is earlier than dateOne, the results are negative.
            switch (intervalType)
            {
                case DateInterval.Day:
                case DateInterval.DayOfYear:
                    TimeSpan spanForDays = dateTwo - dateOne;
                    return (long)spanForDays.TotalDays;
                case DateInterval.Hour:
                    TimeSpan spanForHours = dateTwo - dateOne;
                    return (long)spanForHours.TotalHours;
                case DateInterval.Minute:
                    TimeSpan spanForMinutes = dateTwo - dateOne;
                    return (long)spanForMinutes.TotalMinutes;
                case DateInterval.Month:
                    // Only calendar months count here, ignoring day and time: month 11 of one year
                    // to month 1 of the next gives 12 + (1 − 11) = 2.
                    return ((dateTwo.Year - dateOne.Year) * 12) + (dateTwo.Month - dateOne.Month);
                case DateInterval.Quarter:
                    // A month's quarter is ceiling(month / 3), so month 3 gives 1 and month 5
                    // gives ceiling(1.67) = 2.
                    long dateOneQuarter = (long)System.Math.Ceiling(dateOne.Month / 3.0);
                    long dateTwoQuarter = (long)System.Math.Ceiling(dateTwo.Month / 3.0);
                    return (4 * (dateTwo.Year - dateOne.Year)) + dateTwoQuarter - dateOneQuarter;
                case DateInterval.Second:
                    TimeSpan spanForSeconds = dateTwo - dateOne;
                    return (long)spanForSeconds.TotalSeconds;
                case DateInterval.Weekday:
                    TimeSpan spanForWeekdays = dateTwo - dateOne;
                    // This counts whole seven-day spans, not days of the week; a 20-day span gives
                    // 2.
                    return (long)(spanForWeekdays.TotalDays / 7.0);
                case DateInterval.WeekOfYear:
                    DateTime dateOneModified = dateOne;
                    DateTime dateTwoModified = dateTwo;
                    // Both dates step back day by day to the current culture's FirstDayOfWeek, and
                    // the result is the number of whole weeks between those two week starts.
                    while (dateTwoModified.DayOfWeek != DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek)
                    {
                        dateTwoModified = dateTwoModified.AddDays(-1);
                    }
                    while (dateOneModified.DayOfWeek != DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek)
                    {
                        dateOneModified = dateOneModified.AddDays(-1);
                    }

                    TimeSpan spanForWeekOfYear = dateTwoModified - dateOneModified;
                    return (long)(spanForWeekOfYear.TotalDays / 7.0);
                case DateInterval.Year:
                    return dateTwo.Year - dateOne.Year;
                default:
                    // Only an integer cast to DateInterval outside the defined values reaches this
                    // case.
                    return 0;
            }
        }

        /// <summary>
        /// Forces the foreground.
        /// </summary>
        /// <param name="processToFocus">The process to focus.</param>
        public void ForceForeground(Process processToFocus)
        {
            // Unlike MoveProcessToForeground, there is no null check here, so a null process
            // throws.
            processToFocus.WaitForInputIdle();
            ForceForegroundWindow(processToFocus.MainWindowHandle);
        }

        /// <summary>
        /// Forces the foreground window.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        private static void ForceForegroundWindow(IntPtr hWnd)
        {
            // Windows limits which thread may bring a window to the front. Attaching this thread's
            // input to the foreground window's thread lets BringWindowToTop and ShowWindow take
            // effect, and SW_SHOW activates the window at its current size and position.
            UInt32 foreThread = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);
            UInt32 appThread = GetCurrentThreadId();
            const UInt32 SW_SHOW = 5;

            // When this thread already owns the foreground window, no attach is needed.
            if (foreThread != appThread)
            {
                AttachThreadInput(foreThread, appThread, true);
                BringWindowToTop(hWnd);
                ShowWindow(hWnd, SW_SHOW);
                // Detaching afterwards stops the two threads from sharing input state beyond this
                // call.
                AttachThreadInput(foreThread, appThread, false);
            }
            else
            {
                BringWindowToTop(hWnd);
                ShowWindow(hWnd, SW_SHOW);
            }
        }

        /// <summary>
        /// Attachs the thread input action.
        /// </summary>
        /// <param name="action">The action.</param>
        public static void AttachedThreadInputAction(Action action)
        {
            // Runs the action while attached to the foreground thread's input. If the attach
            // fails, it throws ThreadStateException without running the action. The finally block
            // detaches only when attached is true, so an exception from the action still releases
            // the link.
            UInt32 foreThread = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);
            UInt32 appThread = GetCurrentThreadId();
            bool attached = false;
            try
            {
                attached = foreThread == appThread || AttachThreadInput(foreThread, appThread, true);
                if (attached)
                {
                    action();
                }
                else
                    throw new ThreadStateException("AttachThreadInput failed.");
            }
            finally
            {
                if (attached) AttachThreadInput(foreThread, appThread, false);
            }
        }

    }
}
