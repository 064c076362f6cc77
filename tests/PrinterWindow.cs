/*
 * Helpers shared by the main-window tests. Open starts each window from a deleted settings file,
 * and Get reads a control from its field by name. UseLan points the port at a local stub, and
 * CloseProgressWhenDone supplies the handler run on each progress form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Printer_Utility;

namespace Tests
{
    /// <summary>
    /// Opens PrinterUtility's main window as Program.Main does, with fresh settings, and reaches its
    /// controls by name.
    /// </summary>
    public static class PrinterWindow
    {
        public static string SettingFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELRIVIA", "PrinterUtility"); }
        }

        public static FormMain Open(params string[] args)
        {
            File.Delete(Path.Combine(SettingFolder, Setting.SettingFile));
            FormMain form = new FormMain(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object owner, string name)
        {
            // GetField returns null for an unknown name, so a misspelled control name fails here
            // with a NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void UseLan(FormMain form, int port)
        {
            form.setting.AppInfo.Main_LAN_Address = "127.0.0.1";
            form.setting.AppInfo.Main_LAN_PortNumber = port;
            form.SetComboBoxPortName("LAN");
        }

        /// <summary>
        /// Answers a progress form: waits until its work ended, keeps its lines and closes it.
        /// </summary>
        public static Action<Form> CloseProgressWhenDone(List<string> lines)
        {
            return form =>
            {
                Button button = form.Controls.OfType<Button>().Single();
                // A Windows Forms timer ticks on the UI thread every 100 ms; the button reading
                // Close is taken as the sign that the work ended.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    if ("Close" != button.Text) return;
                    // Stopped first so no later tick touches the closed form; the lines are copied
                    // before the click closes it.
                    timer.Stop();
                    lines.AddRange(form.Controls.OfType<ListBox>().Single().Items.Cast<string>());
                    button.PerformClick();
                };
                timer.Start();
            };
        }
    }
}
