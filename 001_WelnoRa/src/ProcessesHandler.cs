using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelnoRa.Helpers;
using WelnoRa.Properties;

namespace WelnoRa
{
    /// <summary>
    /// The process handler class.
    /// </summary>
    public class ProcessesHandler
    {
        /// <summary>
        /// Only SW_RESTORE is passed to ShowWindow, which brings the window back to its previous
        /// size and position.
        /// </summary>
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_RESTORE = 9;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Handles the multiple instances.
        /// </summary>
        /// <param name="runningProcess">The running process.</param>
        public void HandleMultipleInstances(Process runningProcess)
        {
            // Brings the first instance forward rather than starting a second one; a process
            // without a visible main window has a zero handle, and both calls then have no window
            // to act on.
            SetForegroundWindow(runningProcess.MainWindowHandle);
            ShowWindow(runningProcess.MainWindowHandle, SW_RESTORE);
        }

        /// <summary>
        /// Gets another app process if it already exists.
        /// </summary>
        /// <returns></returns>
        public Process GetAnotherAppInstanceIfExists()
        {
            // Instances are matched by process name only, so any other process with this
            // executable name counts as a running instance.
            var currentProcess = Process.GetCurrentProcess();
            var allProcesses = Process.GetProcessesByName(currentProcess.ProcessName);
            return allProcesses
                .Where(process => process.Id != currentProcess.Id)
                .FirstOrDefault();
        }

        /// <summary>
        /// Initializes the TeamViewer process.
        /// </summary>
        public void InitializeTeamViewer()
        {
            var allProcesses = Process.GetProcesses();
            // Any process whose name contains the text "teamviewer", ignoring case, counts as
            // running, so nothing is started while such a process exists.
            var teamViewerProcess = allProcesses.Where(process => process.ProcessName.ToLower().Contains("teamviewer")).FirstOrDefault();

            if (teamViewerProcess == null)
            {
                // The Version9 install folder is tried first and the unversioned folder second; if
                // neither file exists, nothing is started and no error is raised.
                var teamviewer9Path = Path.Combine(Environment.GetEnvironmentVariable("PROGRAMFILES"), "TeamViewer", "Version9", "TeamViewer.exe");

                if (File.Exists(teamviewer9Path))
                {
                    Process.Start(teamviewer9Path);
                }
                else
                {
                    var teamviewerNewPath = Path.Combine(Environment.GetEnvironmentVariable("PROGRAMFILES"), "TeamViewer", "TeamViewer.exe");

                    if (File.Exists(teamviewerNewPath))
                    {
                        Process.Start(teamviewerNewPath);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the app.
        /// </summary>
        public void ReloadApp()
        {
            // The new copy starts before this one exits, so for a short time both processes are
            // alive and the new one may see this one as another instance.
            Process.Start(Application.ExecutablePath);
            Application.Exit();
        }
    }
}
