using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BarcodePrinter_API;
using BarcodePrinter_API.Comm;
using Xunit;

namespace Tests
{
    public class ConnectionTests
    {
        private static string ReadLine(IPrinterConnection connection)
        {
            byte[] buffer = new byte[256];
            int total = 0;
            while (total == 0 || buffer[total - 1] != '\n')
                total += connection.Read(buffer, total, buffer.Length - total);
            return Encoding.ASCII.GetString(buffer, 0, total);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TcpWritesReadsAndCloses(bool useAsync)
        {
            using (StubPrinter printer = new StubPrinter("--model WS208 --emulation Z --dpi 300"))
            {
                TCPConnection connection = new TCPConnection("127.0.0.1", printer.Port, useAsync);
                connection.Open();
                Assert.True(connection.IsConnected);
                connection.Write(Encoding.ASCII.GetBytes("\u001B\u001Binfo\r\n"));
                connection.WaitForData(3000);
                Assert.NotEqual(0, connection.BytesAvailable());
                Assert.Equal("WS208,Z,300\r\n", ReadLine(connection));
                if (useAsync)
                {
                    connection.ReadTimeout = 300;
                    Assert.Throws<BarcodePrinterReadTimeoutException>(() => connection.Read(new byte[8], 0, 8));
                }
                connection.Write(Encoding.ASCII.GetBytes("label"));
                connection.Close();
                Assert.False(connection.IsConnected);
                Assert.Equal("\u001B\u001Binfo\r\nlabel", Encoding.ASCII.GetString(printer.Record()));
            }
        }

        [Fact]
        public void TcpReaderStopsWhenThePrinterCloses()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            TCPConnection connection = new TCPConnection("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, true);
            connection.Open();
            listener.AcceptTcpClient().Close();
            listener.Stop();
            Thread.Sleep(200);
            connection.ReadTimeout = 300;
            Assert.Throws<BarcodePrinterReadTimeoutException>(() => connection.Read(new byte[8], 0, 8));
            TimeSpan cpu = Process.GetCurrentProcess().TotalProcessorTime;
            Thread.Sleep(500);
            Assert.True((Process.GetCurrentProcess().TotalProcessorTime - cpu).TotalMilliseconds < 250);
            connection.Close();
        }

        [Fact]
        public void TcpToAPrinterThatIsOffGivesTheConnectionError()
        {
            TCPConnection connection = new TCPConnection("127.0.0.1", StubPrinter.FreePort(), false);
            Assert.Throws<BarcodePrinterConnectionException>(() => connection.Open());
            Assert.False(connection.IsConnected);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FileStreamWritesAFile(bool useAsync)
        {
            string path = Path.GetTempFileName();
            FileStreamConnection connection = new FileStreamConnection(path, useAsync);
            connection.Open();
            connection.Write(Encoding.ASCII.GetBytes("abc"));
            connection.Write(Encoding.ASCII.GetBytes("xdefx"), 1, 3);
            connection.Close();
            Assert.Equal("abcdef", File.ReadAllText(path));
            File.Delete(path);
            FileStreamConnection missing = new FileStreamConnection("/nonexistent-folder/out.prn", useAsync);
            Assert.Throws<BarcodePrinterConnectionException>(() => missing.Open());
        }

        [Fact]
        public void SerialPortOnAPseudoTerminal()
        {
            using (SerialPrinter printer = new SerialPrinter())
            {
                SerialConnection connection = new SerialConnection(printer.PortName, 9600, SerialParity.None, 8, SerialStopBits.One, SerialHandshake.None);
                connection.ReadTimeout = 3000;
                connection.Open();
                connection.Write(Encoding.ASCII.GetBytes("\u001B\u001Binfo\r\n"));
                Assert.Equal("OS-2140,Z,203\r\n", ReadLine(connection));
                connection.Close();
                Assert.False(connection.IsConnected);
                Assert.Equal("\u001B\u001Binfo\r\n", Encoding.ASCII.GetString(printer.Printer.Record()));
            }
        }

        [Fact]
        public void UsbAndParallelListingsAreEmptyWithoutDevices()
        {
            Assert.Empty(USBConnection.GetDevicePaths());
            Assert.Empty(ParallelConnection.GetPortNames());
        }

        [Fact]
        public void DeviceNotificationsRegisterAndMatchTheDeviceName()
        {
            DeviceManagement management = new DeviceManagement();
            using (Form form = new Form())
            {
                IntPtr handle = IntPtr.Zero;
                Assert.True(management.RegisterForDeviceNotifications("USB", form.Handle, Guid.NewGuid(), ref handle));
                Assert.True(management.UnregisterDeviceNotifications(handle));
            }
            // A broadcast for a device handle, not a device interface, never matches. (The interface
            // name itself cannot be read under Mono, which marshals a char array one byte a char.)
            IntPtr buffer = Marshal.AllocHGlobal(64);
            try
            {
                Marshal.Copy(new byte[64], 0, buffer, 64);
                Marshal.WriteInt32(buffer, 0, 64);
                Marshal.WriteInt32(buffer, 4, 6);
                Message message = Message.Create(IntPtr.Zero, 0x0219, (IntPtr)0x8004, buffer);
                Assert.False(management.DeviceNameMatch(message, ""));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
