/*
 * Test helpers that start a python3 script listening on a loopback TCP port, and optionally a
 * socat process that bridges a pseudo-terminal link to that port. StubPrinter picks a free port,
 * starts the script with that port and a temp record file, and waits until the port accepts
 * connections. Record then reads that file back. SerialPrinter wraps its own StubPrinter, and
 * disposing it stops socat before the script.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Starts stubs/printer.py on a free port of this machine and reads back what it recorded.
    /// </summary>
    public sealed class StubPrinter : IDisposable
    {
        public readonly int Port;
        public readonly string RecordPath = Path.GetTempFileName();
        private readonly Process process;

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Trims a trailing slash first so GetDirectoryName drops the last folder rather
                // than only the slash, climbing one level per pass.
                while (!File.Exists(Path.Combine(dir, "stubs", "printer.py")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the OS pick an unused port; the listener is stopped before returning so
            // the script can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public StubPrinter(string arguments = "")
        {
            Port = FreePort();
            process = Process.Start(new ProcessStartInfo("python3",
                Path.Combine(Root, "stubs", "printer.py") + " --port " + Port + " --record " + RecordPath + " " + arguments)
            { UseShellExecute = false });
            // Polls up to 100 times at 50 ms, about 5 seconds, for a successful connection; if
            // none succeeds, the constructor returns anyway.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient probe = new TcpClient("127.0.0.1", Port)) { }
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(50);
                }
            }
        }

        public byte[] Record()
        {
            // Gives the script 200 ms to write recorded data before the file is read.
            Thread.Sleep(200);
            return File.ReadAllBytes(RecordPath);
        }

        public void Dispose()
        {
            // WaitForExit ensures the process has ended before its record file is deleted.
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            File.Delete(RecordPath);
        }
    }

    /// <summary>
    /// The stand-in printer behind a pseudo-terminal (socat), opened as a serial port with
    /// stubs/serialpty.c preloaded.
    /// </summary>
    public sealed class SerialPrinter : IDisposable
    {
        public readonly StubPrinter Printer = new StubPrinter();
        public readonly string PortName = Path.Combine(Path.GetTempPath(), "pty-" + Guid.NewGuid().ToString("N"));
        private readonly Process socat;

        public SerialPrinter()
        {
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + PortName + " tcp:127.0.0.1:" + Printer.Port) { UseShellExecute = false });
            // Waits up to about 5 seconds for socat to create the link; continues even if it never
            // appears.
            for (int i = 0; i < 100 && !File.Exists(PortName); i++) Thread.Sleep(50);
        }

        public void Dispose()
        {
            // socat is stopped before the printer it connects to.
            socat.Kill();
            socat.WaitForExit();
            Printer.Dispose();
        }
    }
}
