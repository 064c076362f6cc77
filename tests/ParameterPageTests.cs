/*
 * Exercises the printer utility's parameter page end to end. Each test opens a fresh main window
 * and reaches the page's controls by field name. Where a printer is needed, the test points the
 * LAN port at a StubPrinter, clicks Get or Send, and compares the controls, the stored AppInfo and
 * the bytes the stub recorded. Progress windows opened by those clicks are closed by RunProgress,
 * whose returned log lines carry the error messages.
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
    public class ParameterPageTests
    {
        /// <summary>
        /// Clicks the button while a DialogWatcher answers the progress form through
        /// CloseProgressWhenDone, and returns that form's log lines in list order.
        /// </summary>
        private static List<string> RunProgress(Button button)
        {
            List<string> lines = new List<string>();
            using (new DialogWatcher(CloseProgressWhenDone(lines)))
            {
                button.PerformClick();
            }
            return lines;
        }

        /// <summary>
        /// Points the window at the stub, then selects the Bluetooth tab and pumps messages so
        /// anything handling the selection runs before the test reads or clicks.
        /// </summary>
        private static PageParameter OnBluetoothTab(FormMain form, StubPrinter printer)
        {
            UseLan(form, printer.Port);
            PageParameter page = Get<PageParameter>(form, "pageParameter");
            Get<TabControl>(page, "tabControl_Parameter").SelectedTab = Get<TabPage>(page, "tabPage_Bluetooth");
            Application.DoEvents();
            return page;
        }

        /// <summary>
        /// Returns what follows the first ESC ESC word count CRLF header in a recorded session,
        /// such as the entry list after setnvrs 3. With no such header the failed Match has Index
        /// and Length 0, so the whole record comes back.
        /// </summary>
        private static string Entries(string record, string word)
        {
            Match header = Regex.Match(record, "\u001B\u001B" + word + " (\\d+)\r\n");
            return record.Substring(header.Index + header.Length);
        }

        [Fact]
        public void PageShowsStoredSettingsAndConvertsUnits()
        {
            FormMain form = Open();
            PageParameter page = Get<PageParameter>(form, "pageParameter");
            TabControl tabs = Get<TabControl>(page, "tabControl_Parameter");
            Assert.Equal("SZPL", form.Emulation);
            Assert.Same(Get<TabPage>(page, "tabPage_PPLZ_General"), tabs.SelectedTab);
            // Open deleted the settings file, so the page shows defaults; 50.0 is the label width
            // in millimetres.
            Assert.Equal(50.0M, Get<NumericUpDown>(page, "numericUpDown_PPLZ_LabelWidth").Value);
            Assert.Equal(form.setting.AppInfo.Parameter_Bluetooth_Pincode, Get<TextBox>(page, "textBox_BT_Pincode").Text);

            // Unit index 1 rescales the shown sizes: 50 / 25.4 = 1.9685, which the control shows
            // as 1.97.
            Get<ComboBox>(page, "comboBox_PPLZ_Label_Unit").SelectedIndex = 1;
            Assert.Equal(1.97M, Get<NumericUpDown>(page, "numericUpDown_PPLZ_LabelWidth").Value);

            NumericUpDown x = Get<NumericUpDown>(page, "numericUpDown_PPLZ_Position_X");
            x.Value = 2.5M;
            // Calls the private Leave handler as leaving the field would, so 2.5 is taken in
            // before the DPI change rescales it.
            page.GetType().GetMethod("numericUpDown_PPLZ_Position_Leave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { null, null });
            Get<ToolStripComboBox>(form, "toolStripComboBox_DPI").Text = "300 DPI";
            // 2.5 mm is 20 dots at 203 DPI, which are 1.7 mm at 300 DPI.
            Assert.Equal(1.7M, Math.Round(x.Value, 1));

            // Under SDPL the PPLZ General tab is taken out of the tab control, and switching back
            // to SZPL must put it back.
            Get<ToolStripComboBox>(form, "toolStripComboBox_Emulation").Text = "SDPL";
            Assert.DoesNotContain(Get<TabPage>(page, "tabPage_PPLZ_General"), tabs.TabPages.Cast<TabPage>());
            Get<ToolStripComboBox>(form, "toolStripComboBox_Emulation").Text = "SZPL";
            Application.DoEvents();
            // The General tab comes back selected and shows its controls.
            Assert.True(Get<TabPage>(page, "tabPage_PPLZ_General").Visible);
            form.Close();
        }

        [Fact]
        public void PplzGeneralGetPutsThePrintersValuesIntoTheControls()
        {
            // These are the values the Get reads back; the assertions below show 181 as the
            // darkness and 161 as the speed.
            using (StubPrinter printer = new StubPrinter("--value 40=1 --value 181=99 --value 161=5 --value 110=1 --value 100=4000 --value 101=250 --value 41=-16"))
            {
                FormMain form = Open();
                UseLan(form, printer.Port);
                PageParameter page = Get<PageParameter>(form, "pageParameter");
                List<string> lines = RunProgress(Get<Button>(page, "button_PPLZ_General_Get"));
                Assert.Equal(5M, Get<NumericUpDown>(page, "numericUpDown_PPLZ_PrintSpeed").Value);
                Assert.Equal(1, Get<ComboBox>(page, "comboBox_PPLZ_Action_Cut").SelectedIndex);
                // The stub's 4000 and 250 are expected to show as 40.0 and 25.0 in the label size
                // controls.
                Assert.Equal(40.0M, Get<NumericUpDown>(page, "numericUpDown_PPLZ_LabelWidth").Value);
                Assert.Equal(25.0M, Get<NumericUpDown>(page, "numericUpDown_PPLZ_LabelHeight").Value);
                // -16 dots at the default 203 DPI is -16 / 203 * 25.4 = -2.0019 mm, rounded here
                // to -2.0.
                Assert.Equal(-2.0M, Math.Round(Get<NumericUpDown>(page, "numericUpDown_PPLZ_Position_X").Value, 1));
                // Darkness 99 is out of range: an error line, and the control keeps its value.
                Assert.Contains(lines, l => l.EndsWith("Print darkness has an invalid value: 99"));
                Assert.Equal(15M, Get<NumericUpDown>(page, "numericUpDown_PPLZ_PrintDarkness").Value);
                // The read request asks for 17 entries, and its list starts with 40, 43 and 24.
                Assert.StartsWith("\u001BArg\u001B\u001Bsetnvrr 17\r\n40;43;24;", Encoding.ASCII.GetString(printer.Record()));
                form.Close();
            }
        }

        [Fact]
        public void PplzGeneralSetSendsWhatTheCommandLineSends()
        {
            using (StubPrinter printer = new StubPrinter())
            {
                FormMain form = Open();
                UseLan(form, printer.Port);
                PageParameter page = Get<PageParameter>(form, "pageParameter");
                Get<NumericUpDown>(page, "numericUpDown_PPLZ_PrintDarkness").Value = 22;
                RunProgress(Get<Button>(page, "button_PPLZ_General_Send"));
                Assert.Equal(22, form.setting.AppInfo.Parameter_PPLZGeneral_PrintDarkness);
                int count = 0;
                // The expected entries come from the command line's builder, fed the same AppInfo.
                // In 181,2,22 and in the Bluetooth entries below, the middle field equals the
                // value's character count.
                string expected = OutputXML.GetData_Page_PPLZGeneral(form.setting.AppInfo, false, ref count);
                Assert.Contains("181,2,22;", expected);
                string record = Encoding.ASCII.GetString(printer.Record());
                // The session must carry exactly those entries after the setnvrs header and end
                // with the exit command.
                Assert.Equal(expected + "\u001B\u001Bexit\r\n", Entries(record, "setnvrs"));
                form.Close();
            }
        }

        [Fact]
        public void BluetoothGetAndSet()
        {
            // 3100=1 lets the Get go ahead; the next test shows that 3100=0 is reported as having
            // no Bluetooth.
            using (StubPrinter printer = new StubPrinter("--value 3100=1 --value 3101=87654321 --value 3102=Shop-2 --value 3103=0011223344AA --value 60=1"))
            {
                FormMain form = Open();
                PageParameter page = OnBluetoothTab(form, printer);
                RunProgress(Get<Button>(page, "button_BT_Get"));
                Assert.Equal("87654321", Get<TextBox>(page, "textBox_BT_Pincode").Text);
                Assert.Equal("Shop-2", Get<TextBox>(page, "textBox_BT_DeviceName").Text);
                // The twelve hex digits from 3103 come back grouped in pairs with colons.
                Assert.Equal("00:11:22:33:44:AA", Get<TextBox>(page, "macAddressControl_BD_Address").Text);
                Assert.Equal(1, Get<ComboBox>(page, "comboBox_BT_Inquiry_Control").SelectedIndex);

                TextBox pin = Get<TextBox>(page, "textBox_BT_Pincode");
                KeyPressEventArgs letter = new KeyPressEventArgs('a');
                // The pin field's private KeyPress handler is called directly; marking the letter
                // as handled keeps it out of the text.
                page.GetType().GetMethod("textBox_BT_Pincode_KeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { pin, letter });
                Assert.True(letter.Handled);
                pin.Text = "12";
                RunProgress(Get<Button>(page, "button_BT_Send"));
                // A two-digit pin 12 is stored and sent as 1200. The send carries three entries
                // (pin, name and 60) but not the device address.
                Assert.Equal("1200", form.setting.AppInfo.Parameter_Bluetooth_Pincode);
                Assert.EndsWith("\u001B\u001Bsetnvrs 3\r\n3101,4,1200;3102,6,Shop-2;60,1,1;\u001B\u001Bexit\r\n", Encoding.ASCII.GetString(printer.Record()));

                pin.Text = "12x4";
                RunProgress(Get<Button>(page, "button_BT_Send"));
                // A pin with a letter in it leaves the stored pin equal to the default that a
                // fresh XML object holds.
                Assert.Equal(new XML().Parameter_Bluetooth_Pincode, form.setting.AppInfo.Parameter_Bluetooth_Pincode);
                form.Close();
            }
        }

        [Fact]
        public void BluetoothLessPrinterIsReported()
        {
            using (StubPrinter printer = new StubPrinter("--value 3100=0"))
            {
                FormMain form = Open();
                PageParameter page = OnBluetoothTab(form, printer);
                List<string> lines = RunProgress(Get<Button>(page, "button_BT_Get"));
                Assert.Contains(lines, l => l.EndsWith("This printer has no Bluetooth."));
                form.Close();
            }
        }

        [Fact]
        public void ClosingTheWindowSavesThePage()
        {
            FormMain form = Open();
            PageParameter page = Get<PageParameter>(form, "pageParameter");
            Get<TextBox>(page, "textBox_BT_DeviceName").Text = "Counter 3";
            Get<NumericUpDown>(page, "numericUpDown_PPLZ_PrintSpeed").Value = 6;
            form.Close();
            // Closing the window writes the settings file, so a Setting loaded afresh from that
            // folder shows both page edits.
            Setting saved = new Setting(SettingFolder, Setting.SettingFile);
            saved.Load();
            Assert.Equal("Counter 3", saved.AppInfo.Parameter_Bluetooth_DeviceName);
            Assert.Equal(6, saved.AppInfo.Parameter_PPLZGeneral_PrintSpeed);
        }
    }
}
