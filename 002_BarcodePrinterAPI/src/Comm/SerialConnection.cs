using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace BarcodePrinter_API.Comm
{
    #region Comment
    /// <summary>Parity of a serial connection, numbered as System.IO.Ports.Parity</summary>
    #endregion
    public enum SerialParity
    {
        None = 0,
        Odd = 1,
        Even = 2
    }

    #region Comment
    /// <summary>Stop bits of a serial connection, numbered as System.IO.Ports.StopBits</summary>
    #endregion
    public enum SerialStopBits
    {
        One = 1,
        Two = 2
    }

    #region Comment
    /// <summary>Handshake of a serial connection, numbered as System.IO.Ports.Handshake</summary>
    #endregion
    public enum SerialHandshake
    {
        None = 0,
        XonXoff = 1,
        RequestToSend = 2
    }

    #region Comment
    /// <summary>Baud rates of a serial connection, each valued at its rate</summary>
    #endregion
    public enum BaudRate
    {
        Baud2400 = 2400,
        Baud4800 = 4800,
        Baud9600 = 9600,
        Baud19200 = 19200,
        Baud38400 = 38400,
        Baud57600 = 57600,
        Baud115200 = 115200
    }

    #region Comment
    /// <summary>Connection to a printer on a serial port</summary>
    #endregion
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SerialConnection : IPrinterConnection, IDisposable
    {
        public const int InfiniteTimeout = -1;
        private SerialPort serialPort;

        public string PortName { get { return serialPort.PortName; } }

        public int WriteTimeout
        {
            get { return serialPort.WriteTimeout; }
            set { serialPort.WriteTimeout = value; }
        }

        public int ReadTimeout
        {
            get { return serialPort.ReadTimeout; }
            set { serialPort.ReadTimeout = value; }
        }

        public bool CanWrite { get { return true; } }
        public bool CanRead { get { return true; } }
        public bool IsConnected { get { return serialPort.IsOpen; } }
        public bool IsAsync { get { return false; } }

        public SerialConnection(string portName, int baudRate, SerialParity parity, int dataBits, SerialStopBits stopBits, SerialHandshake handshake)
        {
            try
            {
                serialPort = new SerialPort(portName, baudRate, (Parity)parity, dataBits, (StopBits)stopBits);
                serialPort.Handshake = (Handshake)handshake;
                serialPort.WriteTimeout = InfiniteTimeout;
                serialPort.ReadTimeout = InfiniteTimeout;
            }
            catch (ArgumentException)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
        }

        ~SerialConnection()
        {
            this.Dispose();
        }

        public void Dispose()
        {
            this.Close();
        }

        public override string ToString()
        {
            return "COM:" + serialPort.PortName;
        }

        public void Open()
        {
            Close();
            try
            {
                serialPort.Open();
            }
            catch (UnauthorizedAccessException)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch (IOException)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch (ArgumentException)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public void Close()
        {
            try
            {
                if (null != serialPort && serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
            catch (IOException)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public void Write(byte[] array)
        {
            Write(array, 0, array.Length);
        }

        public void Write(byte[] array, int offset, int count)
        {
            if (!IsConnected)
            {
                throw new BarcodePrinterConnectionException();
            }
            try
            {
                serialPort.Write(array, offset, count);
            }
            catch (TimeoutException)
            {
                throw new BarcodePrinterWriteTimeoutException();
            }
            catch (IOException)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch (ArgumentException)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public int Read(byte[] array, int offset, int count)
        {
            if (!IsConnected)
            {
                throw new BarcodePrinterConnectionException();
            }
            try
            {
                return serialPort.Read(array, offset, count);
            }
            catch (TimeoutException)
            {
                throw new BarcodePrinterReadTimeoutException();
            }
            catch (IOException)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch (ArgumentException)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        public int BytesAvailable()
        {
            if (IsConnected)
            {
                return serialPort.BytesToRead;
            }
            return 0;
        }

        public void WaitForData(int maxTimeout)
        {
            // Polls every 10 ms as TCPConnection does: -1 waits without limit, 0 returns at once.
            while (InfiniteTimeout == maxTimeout || 0 < maxTimeout)
            {
                if (0 != BytesAvailable()) return;
                int sleepTime = (InfiniteTimeout == maxTimeout) ? 10 : Math.Min(10, maxTimeout);
                Thread.Sleep(sleepTime);
                if (InfiniteTimeout != maxTimeout) maxTimeout -= sleepTime;
            }
        }
    }
}
