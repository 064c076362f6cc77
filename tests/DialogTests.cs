using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BarcodePrinter_API.Comm;
using BarcodePrinter_API.Emulation.PPLB;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static DialogResult Run(CommonDialog dialog, Action<Form> answer)
        {
            using (new DialogWatcher(answer))
            {
                return dialog.ShowDialog();
            }
        }

        [Fact]
        public void TcpDialogSingleAddress()
        {
            TCPDialog dialog = new TCPDialog { Address = "10.0.0.1", Port = 9100, PortList = new[] { 2000, 8000, 9100 } };
            Assert.Equal(DialogResult.OK, Run(dialog, form =>
            {
                Find<Control>(form, "ipAddressControl").Text = "127.0.0.1";
                Find<ComboBox>(form, "comboBox_Port").Text = "8000";
                Find<Button>(form, "button_OK").PerformClick();
            }));
            Assert.Equal("127.0.0.1", dialog.Address);
            Assert.Equal(8000, dialog.Port);
            Assert.Equal(DialogResult.Cancel, Run(dialog, form => Find<Button>(form, "button_Cancel").PerformClick()));
            using (TCPSettingForm form = new TCPSettingForm())
            {
                // A digit typed after pasted text that is no number is refused.
                ComboBox port = Find<ComboBox>(form, "comboBox_Port");
                port.Text = "x1";
                KeyPressEventArgs key = new KeyPressEventArgs('5');
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(port, new object[] { key });
                Assert.True(key.Handled);
            }
        }

        [Fact]
        public void TcpDialogAddressList()
        {
            TCPDialog dialog = new TCPDialog { MultiSelect = true, AddressList = new TCPDialog.TCPListItem[0] };
            Assert.Equal(DialogResult.OK, Run(dialog, form =>
            {
                foreach (string address in new[] { "127.0.0.2", "127.0.0.1" })
                {
                    Find<Control>(form, "ipAddressControl").Text = address;
                    Find<ComboBox>(form, "comboBox_Port").Text = "9100";
                    Find<Button>(form, "button_Add").PerformClick();
                }
                Find<Button>(form, "button_OK").PerformClick();
            }));
            Assert.Equal(new[] { "127.0.0.1:9100", "127.0.0.2:9100" }, dialog.AddressList.Select(i => i.Address + ":" + i.Port));
        }

        [Fact]
        public void UsbDialogListsNoDeviceHere()
        {
            USBDialog dialog = new USBDialog();
            int items = -1;
            Assert.Equal(DialogResult.Cancel, Run(dialog, form =>
            {
                items = Find<ListView>(form, "listView_DeviceInfo").Items.Count;
                Find<Button>(form, "button_Cancel").PerformClick();
            }));
            Assert.Equal(0, items);
        }

        [Fact]
        public void SerialDialogReturnsTheChoices()
        {
            SerialDialog dialog = new SerialDialog
            {
                PortName = "/dev/ttyS0", BaudRate = 9600, BaudRateList = new[] { 2400, 9600, 115200 },
                DataBits = 8, DataBitsList = new[] { 7, 8 }, Parity = SerialParity.None, ParityList = new[] { SerialParity.None, SerialParity.Even },
                StopBits = SerialStopBits.One, StopBitsList = new[] { SerialStopBits.One, SerialStopBits.Two },
                Handshake = SerialHandshake.None, HandshakeList = new[] { SerialHandshake.XonXoff, SerialHandshake.None }
            };
            Assert.Equal(DialogResult.OK, Run(dialog, form =>
            {
                ComboBox[] boxes = form.Controls.OfType<ComboBox>().ToArray();
                boxes[0].Text = "/dev/ttyUSB1";
                boxes[1].SelectedItem = 115200;
                boxes[2].SelectedItem = 7;
                boxes[3].SelectedItem = SerialParity.Even;
                boxes[4].SelectedItem = SerialStopBits.Two;
                boxes[5].SelectedItem = SerialHandshake.XonXoff;
                Find<Button>(form, "button_OK").PerformClick();
            }));
            Assert.Equal("/dev/ttyUSB1", dialog.PortName);
            Assert.Equal(115200, dialog.BaudRate);
            Assert.Equal(7, dialog.DataBits);
            Assert.Equal(SerialParity.Even, dialog.Parity);
            Assert.Equal(SerialStopBits.Two, dialog.StopBits);
            Assert.Equal(SerialHandshake.XonXoff, dialog.Handshake);
            Assert.Equal(DialogResult.Cancel, Run(dialog, form => Find<Button>(form, "button_Cancel").PerformClick()));
            Assert.Equal("/dev/ttyUSB1", dialog.PortName);
        }

        [Fact]
        public void ParallelDialogKeepsAnLptPort()
        {
            ParallelDialog dialog = new ParallelDialog { PortName = "LPT2" };
            Assert.Equal(DialogResult.OK, Run(dialog, form => Find<Button>(form, "button_OK").PerformClick()));
            // No port is listed here, so the preset falls back to LPT1.
            Assert.Equal("LPT1", dialog.PortName);
            Assert.Equal(DialogResult.Cancel, Run(dialog, form => Find<Button>(form, "button_Cancel").PerformClick()));
        }

        [Fact]
        public void PplbAcceptsMaxiCodePostalCodesAndMultiByteText()
        {
            PPLB pplb = new PPLB();
            pplb.BarcodeUtil.PrintMaxiCode(10, 10, PPLBMaxiCodeMode.Mode_3, 999, 840, "AB12CD", Encoding.ASCII.GetBytes("data"));
            Assert.Throws<BarcodePrinter_API.BarcodePrinterIllegalArgumentException>(() =>
                pplb.BarcodeUtil.PrintMaxiCode(10, 10, PPLBMaxiCodeMode.Mode_3, 999, 840, "AB-2CD", Encoding.ASCII.GetBytes("data")));
            pplb.FormUtil.SetVariable("V00", 10, PPLBFieldJustification.Left, "Zürich");
            byte[] queued = pplb.queueBuf.Last();
            Assert.Equal("V00,10,L,\"Zürich\"\r\n", Encoding.Default.GetString(queued));
        }
    }
}
