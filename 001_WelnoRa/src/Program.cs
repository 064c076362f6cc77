/*
 * Entry point. It first carries user settings forward and prunes old logs. Then it either handles
 * one recognized startup argument (the settings screen or post-update cleanup), or, with no
 * arguments and when the multi-instance check returns true, runs disk cleanup, update and
 * calibration checks before starting the operator session.
 */
using WelnoRa.Helpers;
using log4net;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace WelnoRa
{
    class Program
    {
        private static readonly ILog
            Logger = LogManager.GetLogger(typeof(CoreFunctions));
        private static StaticConfig staticConfig = new StaticConfig();

        static void Main(string[] startupArguments)
        {
            try
            {
                EnsureSettingsFileIsUpdated();
                CoreFunctions.TryCleanUpAllOldLogFiles();
                var coreFunctions = new CoreFunctions();

                // Only the first argument is examined and any others are ignored; an unrecognized
                // one shows an error box, after which Main returns.
                if (startupArguments.Length != 0)
                {
                    if (startupArguments[0] == staticConfig.STARTUP_PARAMETER_SETTINGS)
                    {
                        coreFunctions.ShowSettingsScreen();
                    }
                    else if (startupArguments[0] == staticConfig.STARTUP_PARAMETER_AFTERUPDATE)
                    {
                        coreFunctions.CleanUpAfterUpdate();
                    }
                    else
                    {
                        MessageBox.Show("Invalid startup parameter is sent. The application will shut down.", "Gallerio Operator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if(coreFunctions.HandleMultiInstance())
                {
                    // A disk-cleanup failure is logged and swallowed, so the update check,
                    // calibration and operator still run.
                    try
                    {
                        coreFunctions.ForceDiskCleanupIfLowOnDiskSpace();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                    }
                    coreFunctions.CheckForUpdates();
                    coreFunctions.CheckForCalibrate();
                    coreFunctions.RunOperator();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString());
                // Flush waits up to 10000 ms for buffered log output before the rethrow ends the
                // process.
                LogManager.Flush(10000);
                throw;
            }
        }

        private static void EnsureSettingsFileIsUpdated()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            // When no per-user config file exists, Upgrade copies values from the previous
            // version's settings, and Reload then refreshes the values held in memory.
            if (!config.HasFile)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.Reload();
            }
        }

    }
}
