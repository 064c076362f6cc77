/*
 * Tests the printer utility's main window as a user drives it: page switching, the -f start
 * argument, printer sync and status, port dialogs, settings import and export, menu options, help
 * and the tool page. Each test opens a fresh window through PrinterWindow and uses a StubPrinter
 * over LAN when it needs a printer. Dialogs are answered with a DialogWatcher. The tests check
 * control text, AppInfo fields, the saved settings file or the bytes the stub recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Printer_Utility;
using Xunit;
using static Tests.PrinterWindow;

namespace Tests
{
    public class PrinterWindowTests
    {
        [Fact]
        public void OpensWithItsSettingsFileAndSwitchesPages()
        {
            FormMain form = Open();
            Assert.True(File.Exists(Path.Combine(SettingFolder, Setting.SettingFile)));
            ListView list = Get<ListView>(form, "listView_Main");
            // The main list has four pages, and item 2 is the tool page; selecting it only takes
            // effect after DoEvents lets the selection events run.
            Assert.Equal(4, list.Items.Count);
            list.Items[2].Focused = true;
            list.Items[2].Selected = true;
            Application.DoEvents();
            Assert.True(form.CurrentPage is PageTool && form.CurrentPage.Visible);
            form.Close();
        }

        [Fact]
        public void DashFOpensTheDownloadPageWithTheFile()
        {
            string file = Path.GetTempFileName();
            // A file's bytes from 0x80 up reach the printer as they are.
            byte[] bytes = Encoding.ASCII.GetBytes("^XA^FDlabel^FS^XZ").Concat(Enumerable.Range(0x80, 0x80).Select(b => (byte)b)).ToArray();
            File.WriteAllBytes(file, bytes);
            // -f with a path opens the download page, selected as list item 1, with the file
            // already in its list.
            FormMain form = Open("-f", file);
            PageDownload page = Get<PageDownload>(form, "pageDownload");
            Assert.Contains(file, Get<ListBox>(page, "listBox_File").Items.Cast<string>());
            Assert.True(Get<ListView>(form, "listView_Main").Items[1].Selected);
            using (StubPrinter printer = new StubPrinter())
            {
                UseLan(form, printer.Port);
                using (new DialogWatcher(CloseProgressWhenDone(new List<string>())))
                {
                    Get<Button>(page, "button_Download").PerformClick();
                }
                Assert.Equal(bytes, printer.Record());
            }
            form.Close();
        }

        [Fact]
        public void SyncPrinterTakesModelEmulationAndDpiFromThePrinter()
        {
            // The stub answers as model WS212, emulation Z and 300 DPI, and the window is expected
            // to show Z as SEPL.
            using (StubPrinter printer = new StubPrinter("--model WS212 --emulation Z --dpi 300 --value 33=66"))
            {
                FormMain form = Open();
                UseLan(form, printer.Port);
                Get<ToolStripButton>(form, "toolStripButton_SyncPrinter").PerformClick();
                Assert.Equal("WS212", form.ModelName);
                Assert.Equal("SEPL", form.Emulation);
                Assert.Equal("300 DPI", form.DPI);
                form.Close();
            }
        }

        [Fact]
        public void GetStatusNamesTheErrorBits()
        {
            using (StubPrinter printer = new StubPrinter("--status 0 --error e"))
            {
                FormMain form = Open();
                UseLan(form, printer.Port);
                // With the status worker still running, the click is retried from the timer; the
                // worker's completion comes through the UI thread, as under Application.Run, and
                // runs between two ticks.
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // This first request keeps the status worker busy, with callbacks that do nothing,
                // so the toolbar click meets the busy case.
                form.GetStatusData("~!T\r\n", data => { }, () => { });
                Get<ToolStripButton>(form, "toolStripButton_GetStatus").PerformClick();
                // The tick handler is invoked directly to run the retry, rather than waiting for
                // the window's timer.
                typeof(FormMain).GetMethod("timer_Main_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                ToolStripLabel status = Get<ToolStripLabel>(form, "toolStripLabel_Status");
                // Pumps messages for up to ten seconds so the worker's posted completion can set
                // the label.
                for (DateTime end = DateTime.Now.AddSeconds(10); status.Text != "Communication error, Paper jam, Cutter error" && DateTime.Now < end; )
                    Application.DoEvents();
                Assert.Equal("Communication error, Paper jam, Cutter error", status.Text);
                form.Close();
            }
        }

        [Fact]
        public void PortSettingTakesTheLanDialogsChoice()
        {
            FormMain form = Open();
            form.SetComboBoxPortName("LAN");
            // The handler fills the LAN dialog's address and port and presses OK; PortInfo then
            // shows them as address:port.
            using (new DialogWatcher(dialog =>
            {
                dialog.Controls.Find("ipAddressControl", true)[0].Text = "127.0.0.9";
                dialog.Controls.Find("comboBox_Port", true)[0].Text = "2000";
                ((Button)dialog.Controls.Find("button_OK", true)[0]).PerformClick();
            }))
            {
                Get<ToolStripButton>(form, "toolStripButton_PortSetting").PerformClick();
            }
            Assert.Equal("127.0.0.9:2000", form.PortInfo);
            Assert.Equal("127.0.0.9", form.setting.AppInfo.Main_LAN_Address);
            form.SetComboBoxPortName("COM");
            using (new DialogWatcher(dialog =>
            {
                // In COM mode the dialog's first combo box takes the device path, which is stored
                // as given.
                dialog.Controls.OfType<ComboBox>().First().Text = "/dev/ttyUSB3";
                ((Button)dialog.Controls.Find("button_OK", true)[0]).PerformClick();
            }))
            {
                Get<ToolStripButton>(form, "toolStripButton_PortSetting").PerformClick();
            }
            Assert.Equal("/dev/ttyUSB3", form.setting.AppInfo.Main_COMName);
            form.Close();
        }

        [Fact]
        public void ImportOfABadFileIsRefusedAndExportReadsBack()
        {
            FormMain form = Open();
            form.setting.AppInfo.Main_LAN_PortNumber = 6101;
            string export = Path.GetTempFileName();
            form.setting.ExportFile(export, "1");
            // Changing the port after the export means 6101 can only come back from the file.
            form.setting.AppInfo.Main_LAN_PortNumber = 9100;
            // The private loader is picked by its (string, string, bool) signature and is given
            // the folder and file name separately.
            var load = typeof(FormMain).GetMethod("FormLoadSetting", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(string), typeof(string), typeof(bool) }, null);
            load.Invoke(form, new object[] { Path.GetDirectoryName(export), Path.GetFileName(export), false });
            Assert.Equal(6101, form.setting.AppInfo.Main_LAN_PortNumber);
            File.WriteAllText(export, "not a settings file");
            // The watcher's Messages must end up holding exactly one text, the refusal naming the
            // file.
            using (DialogWatcher dialogs = new DialogWatcher())
            {
                load.Invoke(form, new object[] { Path.GetDirectoryName(export), Path.GetFileName(export), false });
                Assert.Equal(new[] { string.Format("The file {0} is not a valid settings file.", Path.GetFileName(export)) }, dialogs.Messages);
            }
            form.Close();
        }

        [Fact]
        public void MenuSettingsTimeoutsDateTimeAndLanguage()
        {
            FormMain form = Open();
            ToolStripComboBox read = Get<ToolStripComboBox>(form, "toolStripComboBox_Read");
            // The read combo box index is stored as the timeout, so 7 gives 7, while write index 0
            // maps to -1.
            read.SelectedIndex = 7;
            Assert.Equal(7, form.setting.AppInfo.Menu_ReadTimeout);
            Assert.Same(Get<ToolStripMenuItem>(form, "readTimeoutToolStripMenuItem"), read.OwnerItem);
            Get<ToolStripComboBox>(form, "toolStripComboBox_Write").SelectedIndex = 0;
            Assert.Equal(-1, form.setting.AppInfo.Menu_WriteTimeout);
            Get<ToolStripMenuItem>(form, "addDateTimeInformationToolStripMenuItem").PerformClick();
            Assert.True(form.setting.AppInfo.Menu_EnabledAddDateTimeInfo);
            // A stored device path is set first so that its removal by auto-detect can be seen.
            form.setting.AppInfo.Main_USBDevicePath = "gone";
            Get<ToolStripMenuItem>(form, "autoDetectUSBToolStripMenuItem").PerformClick();
            // With no USB printer present the stored device is dropped.
            Assert.True(form.setting.AppInfo.Menu_EnabledAutoDetectUSB);
            Assert.Equal("", form.setting.AppInfo.Main_USBDevicePath);
            // Choosing a language stores it and relabels the menus and combo box items at once;
            // switching back restores the English text.
            Get<ToolStripMenuItem>(form, "zh_CN_ToolStripMenuItem").PerformClick();
            Assert.Equal("zh-CN", form.setting.AppInfo.Menu_Language);
            Assert.Equal("文件(&F)", Get<ToolStripMenuItem>(form, "fileToolStripMenuItem").Text);
            Assert.Equal("7 秒", Get<ToolStripComboBox>(form, "toolStripComboBox_Read").Text);
            Get<ToolStripMenuItem>(form, "en_US_ToolStripMenuItem").PerformClick();
            Assert.Equal("&File", Get<ToolStripMenuItem>(form, "fileToolStripMenuItem").Text);
            form.Close();
            // Read from the file on disk after Close, so it shows that closing saved the last
            // language chosen.
            Assert.Equal("en-US", new XmlSettings().Language);
        }

        /// <summary>
        /// Reads the saved language afresh from the settings file on every access, apart from any
        /// open window.
        /// </summary>
        private class XmlSettings
        {
            public string Language
            {
                get
                {
                    Setting setting = new Setting(SettingFolder, Setting.SettingFile);
                    setting.Load();
                    return setting.AppInfo.Menu_Language;
                }
            }
        }

        [Fact]
        public void HelpContentsAndAbout()
        {
            string record = Path.GetTempFileName();
            // After Contents is clicked, the record file named by STUB_RECORD is expected to hold
            // the manual's path in brackets. MONO_HELP_VIEWER names a program under the stub
            // folder, and the half-second sleep gives it time to write.
            Environment.SetEnvironmentVariable("STUB_RECORD", record);
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(StubPrinter.Root, "stubs", "lib", "program"));
            FormMain form = Open();
            Get<ToolStripMenuItem>(form, "contentsToolStripMenuItem").PerformClick();
            System.Threading.Thread.Sleep(500);
            Assert.Contains("[" + Path.Combine(Application.StartupPath, "Manual.chm") + "]", File.ReadAllText(record));
            string title = null;
            // The About window is answered by taking its title and closing it.
            using (new DialogWatcher(about => { title = about.Text; about.Close(); }))
            {
                Get<ToolStripMenuItem>(form, "aboutToolStripMenuItem").PerformClick();
            }
            Assert.Equal("PrinterUtility", title);
            form.Close();
        }

        [Fact]
        public void ToolPageSendsTheChosenQuery()
        {
            using (StubPrinter printer = new StubPrinter())
            {
                FormMain form = Open();
                UseLan(form, printer.Port);
                ListView list = Get<ListView>(form, "listView_Main");
                list.Items[2].Focused = true;
                list.Items[2].Selected = true;
                PageTool tool = Get<PageTool>(form, "pageTool");
                // Command index 2 is expected to send ESC ESC ver 1 CRLF.
                Get<ComboBox>(tool, "comboBox_Command").SelectedIndex = 2;
                // Date-time stamping is turned on, so every progress line should begin with a
                // yyyy-MM-dd HH:mm:ss.fff stamp.
                form.setting.AppInfo.Menu_EnabledAddDateTimeInfo = true;
                List<string> lines = new List<string>();
                using (new DialogWatcher(CloseProgressWhenDone(lines)))
                {
                    ((Button)tool.Controls.Find("button_Send", true)[0]).PerformClick();
                }
                Assert.Equal("\u001B\u001Bver 1\r\n", Encoding.ASCII.GetString(printer.Record()));
                // Each line is stamped with the date and time.
                Assert.Contains(lines, l => l.EndsWith("Finished") && Regex.IsMatch(l, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} "));
                form.Close();
            }
        }
    }
}
