using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BarcodePrinter_API;
using BarcodePrinter_API.Comm;
using Printer_Utility;
using Xunit;

namespace Tests
{
    public class CommandLineTests
    {
        private static string WriteSettings(Action<XML> change)
        {
            string path = Path.GetTempFileName();
            Setting setting = new Setting(Path.GetDirectoryName(path), Path.GetFileName(path));
            change(setting.AppInfo);
            setting.Save("test");
            return path;
        }

        private static string Run(params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.True(OutputXML.TryParse(args));
                OutputXML.Send(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        private static string SendToFile(string xml, params string[] more)
        {
            string file = Path.GetTempFileName();
            string console = Run(new[] { "-xml", xml, "-i=0," + file }.Concat(more).ToArray());
            Assert.Contains("File:" + file, console);
            return File.ReadAllText(file, Encoding.ASCII);
        }

        [Fact]
        public void FileTargetGetsFramedSettingsCommands()
        {
            string xml = WriteSettings(x => x.Parameter_Bluetooth_DeviceName = "BT ONE");
            string text = SendToFile(xml);
            Match header = Regex.Match(text, "^\u001BArg\u001B\u001Bsetnvrs (\\d+)\r\n");
            Assert.True(header.Success, text);
            string entries = text.Substring(header.Length, text.IndexOf("\u001B\u001Breboot 1\r\n") - header.Length);
            // The header's count is the number of code,length,value; entries that follow.
            Assert.Equal(int.Parse(header.Groups[1].Value), Regex.Matches(entries, "(\\d+),(\\d+),").Count);
            Assert.EndsWith("\u001B\u001Breboot 1\r\n\u001B\u001Bexit\r\n", text);
            Assert.Contains("3102,6,BT ONE;", entries);
            // WLAN authentication "Disable" is -1: two characters.
            Assert.Contains(";509,2,-1;", entries);
        }

        [Fact]
        public void PageMaskSelectsPages()
        {
            string xml = WriteSettings(x => { });
            string bluetoothOnly = SendToFile(xml, "-p=20");
            Assert.StartsWith("\u001BArg\u001B\u001Bsetnvrs 3\r\n3101,4,0000;", bluetoothOnly);
            string pplzAndCom = SendToFile(xml, "-p=3");
            Assert.Contains("40,1,1;", pplzAndCom);
            Assert.Contains("300,4,9600;", pplzAndCom);
            Assert.DoesNotContain("3101,", pplzAndCom);
        }

        [Fact]
        public void MissingSettingsFileIsNotAccepted()
        {
            Assert.False(OutputXML.TryParse(new[] { "-xml", "/nonexistent/settings.xml", "-i=0,out.prn" }));
            Assert.False(OutputXML.TryParse(new[] { "-x" }));
        }

        [Fact]
        public void LanTargetGetsTheSameBytesAsAFile()
        {
            string xml = WriteSettings(x => { });
            using (StubPrinter printer = new StubPrinter())
            {
                string console = Run("-xml", xml, "-i=4,127.0.0.1:" + printer.Port);
                Assert.Contains("TCP:127.0.0.1:" + printer.Port, console);
                Assert.Equal(SendToFile(xml), Encoding.ASCII.GetString(printer.Record()));
            }
        }

        [Fact]
        public void PrinterThatIsOffGivesTheConnectionErrorAndTheRunEnds()
        {
            string xml = WriteSettings(x => { });
            string console = Run("-xml", xml, "-i=4,127.0.0.1:" + StubPrinter.FreePort());
            Assert.Contains(new BarcodePrinterConnectionException().Message, console);
            Assert.Contains("After Send", console);
        }

        [Fact]
        public void MultiLanSendsToEveryAddressOfTheList()
        {
            using (StubPrinter first = new StubPrinter())
            using (StubPrinter second = new StubPrinter())
            {
                string xml = WriteSettings(x => x.Main_MultiLAN_AddressList = new[]
                {
                    new TCPDialog.TCPListItem { Address = "127.0.0.1", Port = first.Port, Checked = true },
                    new TCPDialog.TCPListItem { Address = "127.0.0.1", Port = second.Port, Checked = true }
                });
                Run("-xml", xml, "-i=5");
                string expected = SendToFile(xml);
                Assert.Equal(expected, Encoding.ASCII.GetString(first.Record()));
                Assert.Equal(expected, Encoding.ASCII.GetString(second.Record()));
            }
        }

        [Fact]
        public void SerialTargetGetsTheSameBytesAsAFile()
        {
            string xml = WriteSettings(x => { });
            using (SerialPrinter printer = new SerialPrinter())
            {
                Assert.Contains("COM:" + printer.PortName, Run("-xml", xml, "-i=2," + printer.PortName));
                Assert.Equal(SendToFile(xml), Encoding.ASCII.GetString(printer.Printer.Record()));
            }
        }

        [Fact]
        public void TargetThatCannotBeBuiltEndsTheRunWithItsMessageOnce()
        {
            string xml = WriteSettings(x => { });
            Func<string, bool, string[]> utility = (target, deviceLayer) =>
            {
                ProcessStartInfo start = new ProcessStartInfo("mono", string.Join(" ", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinterUtility.exe"), "-xml", xml, target))
                { UseShellExecute = false, RedirectStandardOutput = true };
                if (!deviceLayer) start.EnvironmentVariables.Remove("LD_LIBRARY_PATH");
                using (Process process = Process.Start(start))
                {
                    System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                    bool ended = process.WaitForExit(20000);
                    if (!ended) process.Kill();
                    Assert.True(ended, target);
                    return output.Result.Split('\n');
                }
            };
            Assert.Single(utility("-i=4,127.0.0.1:notaport", true), "Input string was not in a correct format.");
            // Without the device layer the USB list cannot be read.
            string[] usb = utility("-i=1,ALL", false);
            Assert.Single(usb, new BarcodePrinterGeneralException().Message);
            Assert.StartsWith("After Send", usb[usb.Length - 2]);
        }

        [Fact]
        public void UsbWithNoPrinterEndsAtOnce()
        {
            string xml = WriteSettings(x => { });
            Assert.Contains("After Send", Run("-xml", xml, "-i=1,ALL"));
            Assert.Contains("After Send", Run("-xml", xml, "-i=1"));
        }
    }
}
