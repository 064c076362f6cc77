using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace BarcodePrinter_API.Comm
{
    /// <summary>
    /// This class implements the IPrinterConnection interface.  The reason this implementation
    /// is not that of a base class is that the implementation may change dependant upon the target platform.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class USBConnection : IPrinterConnection, IDisposable
    {
        /// <summary>
        /// Passed to WriteTimeout or ReadTimeout, the waits never time out. WaitForData treats -1
        /// the same way.
        /// </summary>
        public const int InfiniteTimeout = -1;
        /// <summary>
        /// Device interface class GUID that GetDevicePaths hands to SetupAPI to list the USB device
        /// interfaces.
        /// </summary>
        internal const String USBDeviceUUID = "a5dcbf10-6530-11d2-901f-00c04fb951ed";
        private IntPtr handle;
        private IntPtr handleRead;
        private FileStream fStream;
        private FileStream fStreamRead;
        private String devicePath;
        /// <summary>
        /// Filled in by InitConstructors and passed to every CreateFile call in Open.
        /// </summary>
        private Kernel32Declarations.SECURITY_ATTRIBUTES security;
        private ManualResetEvent manualWriteEvent;
        private ManualResetEvent manualReadEvent;
        private AsyncCallback asyncWriteCallback;
        private AsyncCallback asyncReadCallback;
        private ASyncState asyncWriteState;
        private ASyncState asyncReadState;
        private Thread thread;

        private int mWriteTimeout;
        public int WriteTimeout { get { return mWriteTimeout; } set { mWriteTimeout = value; } }

        private int mReadTimeout;
        public int ReadTimeout { get { return mReadTimeout; } set { mReadTimeout = value; } }

        public bool CanWrite { get { return true; } }

        public bool CanRead { get { return true; } }

        /// <summary>
        /// Only the write handle is checked. In async mode the separate read handle is not part of
        /// this test.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return (Kernel32Declarations.INVALID_HANDLE_VALUE != handle);
            }
        }

        private bool pIsAsync;
        public bool IsAsync { get { return pIsAsync; } internal set { pIsAsync = value; } }

        public string DevicePath { get { return devicePath; } }

        /// <summary>
        /// Shared setup for all constructors. A non-empty path is upper-cased and accepted only
        /// when "USB" begins at index 4. For example, a path starting with the 4-character prefix
        /// "\\?\" followed by "USB#" passes. Any other non-empty path throws
        /// BarcodePrinterIllegalArgumentException.
        /// </summary>
        private void InitConstructors(String devicePath, bool useAsync)
        {
            // Both handles start invalid, so IsConnected is false and Close skips them until Open
            // succeeds.
            handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
            handleRead = Kernel32Declarations.INVALID_HANDLE_VALUE;
            fStream = null;
            fStreamRead = null;
            // This upper-cases the parameter, not the field. The field is assigned only after the
            // check passes.
            devicePath = devicePath.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
            if ((0 == devicePath.Length) || (4 == devicePath.IndexOf("USB")))
                this.devicePath = devicePath;
            else
                throw new BarcodePrinterIllegalArgumentException();
            IsAsync = useAsync;

            WriteTimeout = InfiniteTimeout;
            ReadTimeout = InfiniteTimeout;

            security.lpSecurityDescriptor = System.IntPtr.Zero;
            // Handles from CreateFile are made inheritable. A null descriptor gives them the
            // default security.
            security.bInheritHandle = true;
            // nLength must hold the marshalled size of the structure, so it is set from
            // Marshal.SizeOf.
            security.nLength = (uint)Marshal.SizeOf(security);
        }

        /// <summary>
        /// An empty path is accepted here. Init must give a real path before Open can reach a
        /// device.
        /// </summary>
        public USBConnection()
        {
            InitConstructors("", true);
        }

        public USBConnection(String devicePath)
        {
            InitConstructors(devicePath, true);
        }

        public USBConnection(String devicePath, bool useAsync)
        {
            InitConstructors(devicePath, useAsync);
        }

        /// <summary>
        /// The finalizer runs the full Close, which may abort the reader thread and close native
        /// handles. Close can throw, and an exception must not leave a finalizer.
        /// </summary>
        ~USBConnection()
        {
            try
            {
                Dispose();
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// This routine returns the device attributes (device path, HardwareID, and LocationsInfo)
        /// of all USBPrint devices in the system
        /// </summary>
        public static string[] GetDevicePaths()
        {
            string[] hardwareid = new string[0];
            string[] locationinfo = new string[0];

            return GetDevicePaths(ref hardwareid, ref locationinfo);
        }

        /// <summary>
        /// This routine returns the device attributes (device path, HardwardID, and LocationsInfo)
        /// attributes of all USBPrint devices in the system
        /// </summary>
        /// <param name="hardwareID">This is the HardwareID of the USBPrint device.</param>
        /// <param name="modelName">This is the Model Name of the USBPrint device.</param>
        public static string[] GetDevicePaths(ref string[] hardwareID, ref string[] modelName)
        {
            try
            {
                string[] devicepath = new string[0];
                DeviceManagement deviceManagement = new DeviceManagement();
                Guid myGuid = new Guid(USBDeviceUUID);
                bool usbFound = deviceManagement.FindDeviceFromGuid(myGuid, ref devicepath, ref hardwareID, ref modelName);
                return devicepath;
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        /// <summary>
        /// GetLastError must be read before any other Win32 call overwrites it. ERROR_IO_DEVICE
        /// maps to a connection error and every other code to a general error.
        /// </summary>
        private void ThrowException()
        {
            // 1117 = ERROR_IO_DEVICE
            if (1117 == Kernel32Declarations.GetLastError())
            {
                throw new BarcodePrinterConnectionException();
            }
            throw new BarcodePrinterGeneralException();
        }

        /// <summary>
        /// Background reader for async mode. It keeps one BeginRead pending at a time and waits for
        /// its callback before issuing the next.
        /// </summary>
        private void ThreadProc(Object data)
        {
            USBConnection conn = ((USBConnection)data);
            int milliseconds = -1; // Infinite wait time for thread.
            bool isset;
            IAsyncResult result = null;
            // The read state is bound to the read-only stream and the read event before the loop
            // starts.
            conn.asyncReadState.Init(conn.fStreamRead, conn.manualReadEvent);
            try
            {
                while (true)
                {
                    // The event is reset before each BeginRead, so a signal left over from the
                    // previous read cannot end this wait early.
                    conn.manualReadEvent.Reset();
                    System.Diagnostics.Debug.WriteLine("ThreadProc : FStream.BeginRead");
                    result = conn.asyncReadState.FStream.BeginRead(conn.asyncReadState.Buffer, 0, conn.asyncReadState.Buffer.Length,
                        conn.asyncReadCallback, conn.asyncReadState);
                    // Counter counts reads in flight. EndReadCallback decrements it, and Close
                    // polls it until it reaches zero.
                    conn.asyncReadState.AddCounter(1);
                    isset = conn.manualReadEvent.WaitOne(milliseconds, true);
                    System.Diagnostics.Debug.Assert(isset);
                    // The event was set but the read is not complete, so the signal came from
                    // Close. The loop ends.
                    if (!result.IsCompleted || null != conn.asyncReadState.ExceptionInfo) break;
                }
            }
            catch (Exception e) { conn.asyncReadState.ExceptionInfo = e; }
        }

        /// <summary>
        /// Runs when a write completes. The event is set in finally, so Write wakes even when
        /// EndWrite or Flush throws.
        /// </summary>
        private void EndWriteCallback(IAsyncResult asyncResult)
        {
            ASyncState state = (ASyncState)asyncResult.AsyncState;
            System.Diagnostics.Debug.Assert(null != state);
            try
            {
                state.FStream.EndWrite(asyncResult);
                state.FStream.Flush();
            }
            catch (Exception e)
            {
                state.ExceptionInfo = e;
            }
            finally
            {
                state.ManualEvent.Set();
            }
        }

        /// <summary>
        /// Queues the received bytes, then decrements Counter before setting the event. Close can
        /// then stop waiting before ThreadProc issues another read.
        /// </summary>
        private void EndReadCallback(IAsyncResult asyncResult)
        {
            ASyncState state = (ASyncState)asyncResult.AsyncState;
            System.Diagnostics.Debug.Assert(null != state);
            try
            {
                int bytes = state.FStream.EndRead(asyncResult);
                // 0 bytes: the device is gone. The reader stops and Read reports it.
                if (0 == bytes) throw new EndOfStreamException();
                asyncReadState.SendDataToQueue(state.Buffer, 0, bytes);
            }
            catch (Exception e)
            {
                state.ExceptionInfo = e;
            }
            finally
            {
                state.AddCounter(-1);
                state.ManualEvent.Set();
            }
        }

        /// <summary>
        /// Initializes a USBConnection object to the specified values.
        /// </summary>
        /// <param name="devicePath">The devicepath describes the USB device, the file location is a byproduct
        /// of the USB system.</param>
        public void Init(String devicePath)
        {
            // Any open connection is closed first, so the new path only takes effect on the next
            // Open.
            Close();
            devicePath = devicePath.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
            if ((0 == devicePath.Length) || (4 == devicePath.IndexOf("USB")))
                this.devicePath = devicePath;
            else
                throw new BarcodePrinterIllegalArgumentException();
        }

        /// <summary>
        /// Initializes a USBConnection object to the specified values.
        /// </summary>
        /// <param name="devicePath">The devicepath describes the USB device, the file location is 
        /// a byproduct of the USB system.</param>
        /// <param name="useAsync">This variable is used to indicate that the Async functions should be used instead
        /// of a more traditional read/write operations.</param>
        public void Init(String devicePath, bool useAsync)
        {
            // Setting the async flag after Init means Open picks it up. Changing it while open has
            // no effect on the existing streams.
            Init(devicePath);
            IsAsync = useAsync;
        }

        /// <summary>
        /// Converts this USBConnection object to an equivalent string.
        /// </summary>
        /// <returns>The String equivalent of the USBConnection.</returns>
        public override String ToString()
        {
            return "USB:" + devicePath;
        }

        /// <summary>
        /// This function is called to open the USBConnection object.
        /// </summary>
        /// <remarks>If the object used was not constructed properly, this method may
        /// throw an exception.</remarks>
        public void Open()
        {
            bool connected = false;

            Close();

            System.Diagnostics.Debug.WriteLine("+USB:Open");
            // 0x02000000 = FILE_FLAG_BACKUP_SEMANTICS
            uint flags = Kernel32Declarations.FILE_ATTRIBUTE_NORMAL | 0x02000000u;
            uint desiredaccess;
            FileAccess faccess;
            if (IsAsync)
            {
                // Overlapped I/O is required because the FileStreams below are created with
                // isAsync true.
                flags |= Kernel32Declarations.FILE_FLAG_OVERLAPPED;
                desiredaccess = Kernel32Declarations.GENERIC_WRITE;
                faccess = FileAccess.Write;
            }
            else
            {
                desiredaccess = Kernel32Declarations.GENERIC_READ | Kernel32Declarations.GENERIC_WRITE;
                faccess = FileAccess.ReadWrite;
            }


            handle = Kernel32Declarations.CreateFile(devicePath, desiredaccess, Kernel32Declarations.FILE_SHARE_READ | Kernel32Declarations.FILE_SHARE_WRITE,
                ref security, Kernel32Declarations.OPEN_EXISTING, flags, IntPtr.Zero);
            if (Kernel32Declarations.INVALID_HANDLE_VALUE == handle)
            {
                // Close runs before ThrowException inspects the error code.
                Close();
                ThrowException();
            }

            if (IsAsync)
            {
                handleRead = Kernel32Declarations.CreateFile(devicePath, Kernel32Declarations.GENERIC_READ, Kernel32Declarations.FILE_SHARE_READ | Kernel32Declarations.FILE_SHARE_WRITE,
                    ref security, Kernel32Declarations.OPEN_EXISTING, flags, System.IntPtr.Zero);
                if (Kernel32Declarations.INVALID_HANDLE_VALUE == handleRead)
                {
                    // The write handle is open, so Close's own calls would overwrite the error;
                    // it is read first.
                    try
                    {
                        ThrowException();
                    }
                    finally
                    {
                        Close();
                    }
                }
            }

            try
            {

                // SafeFileHandle owns the handle, so closing the stream also closes it. The 2048
                // here is the FileStream buffer size.
                fStream = new FileStream(new SafeFileHandle(handle, true), faccess, 2048, IsAsync);

                if (IsAsync)
                {
                    fStreamRead = new FileStream(new SafeFileHandle(handleRead, true), FileAccess.Read, 2048, IsAsync);

                    manualWriteEvent = new ManualResetEvent(false);
                    asyncWriteCallback = new AsyncCallback(EndWriteCallback);
                    asyncWriteState = new ASyncState(0);

                    manualReadEvent = new ManualResetEvent(false);
                    asyncReadCallback = new AsyncCallback(EndReadCallback);
                    // The read state buffer is 2048 bytes. That caps how much one BeginRead can
                    // return.
                    asyncReadState = new ASyncState(2048);

                    thread = new Thread(ThreadProc);
                    System.Diagnostics.Debug.Assert(null != thread);
                    // As a background thread, the reader does not keep the process alive.
                    thread.IsBackground = true;
                    // The reader thread starts only after the streams, events and callbacks exist,
                    // because ThreadProc uses all of them at once.
                    thread.Start(this);

                }
                connected = true;
            }
            catch (IOException ioex)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch (ArgumentOutOfRangeException argex)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            catch (ArgumentException argex)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
            finally
            {
                // Any failure after CreateFile leaves connected false, and the handles and thread
                // are torn down here.
                if (!connected)
                {
                    Close();
                }
                System.Diagnostics.Debug.WriteLine("-USB:Open");
            }
        }

        /// <summary>
        /// This function is called to close the USBConnection object.
        /// </summary>
        public void Close()
        {
            bool closed = false;

            System.Diagnostics.Debug.WriteLine("+USB:Close");

            try
            {
                // thread stays set, so the events below are still set for waiting readers.
                if (null != thread)
                {
                    if (thread.IsAlive)
                    {
                        thread.Abort();
                        thread.Join();
                    }
                }

                // A handle that a stream owns is closed with its stream below.
                if (Kernel32Declarations.INVALID_HANDLE_VALUE != handle && null == fStream)
                {
                    Kernel32Declarations.FlushFileBuffers(handle);
                    if (false == Kernel32Declarations.CloseHandle(handle))
                    {
                        ThrowException();
                    }
                    else
                        handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
                    // closed records that something was released, which triggers the 50 ms pause
                    // at the end.
                    closed = true;
                }
                if (null != fStream)
                {
                    fStream.Flush();
                    fStream.Close();
                    fStream = null;
                    // Closing the stream also releases the handle it owns, so the field is marked
                    // invalid.
                    handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
                    closed = true;
                }

                if (Kernel32Declarations.INVALID_HANDLE_VALUE != handleRead && null == fStreamRead)
                {
                    Kernel32Declarations.FlushFileBuffers(handleRead);
                    if (false == Kernel32Declarations.CloseHandle(handleRead))
                    {
                        ThrowException();
                    }
                    else
                        handleRead = Kernel32Declarations.INVALID_HANDLE_VALUE;
                    closed = true;
                }
                if (null != fStreamRead)
                {
                    System.Diagnostics.Debug.WriteLine("Close : Release this.fStreamRead");
                    fStreamRead.Flush();
                    fStreamRead.Close();
                    while(0 < asyncReadState.Counter) Thread.Sleep(10);
                    fStreamRead = null;
                    handleRead = Kernel32Declarations.INVALID_HANDLE_VALUE;
                    closed = true;
                }

                if (null != thread)
                {
                    // The events are set to release any waiter before the references are dropped.
                    if (null != manualReadEvent)
                    {
                        manualReadEvent.Set();
                        manualReadEvent.WaitOne(100, true);
                        manualReadEvent = null;
                    }
                    if (null != manualWriteEvent)
                    {
                        manualWriteEvent.Set();
                        manualWriteEvent.WaitOne(100, true);
                        manualWriteEvent = null;
                    }
                    if (null != asyncReadState.DataEvent)
                    {
                        asyncReadState.DataEvent.Set();
                        asyncReadState.DataEvent.WaitOne(100, true);
                    }
                    if (thread.IsAlive)
                    {
                        thread.Abort();
                        thread.Join();
                    }
                    thread = null;
                }
            }
            catch (BarcodePrinterConnectionException) { throw; }
            catch (BarcodePrinterGeneralException) { throw; }
            catch (IOException ioex)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
            finally
            {
                try
                {
                    if (null != thread)
                    {
                        if (thread.IsAlive)
                        {
                            thread.Abort();
                            thread.Join();
                        }
                        thread = null;
                    }
                }
                catch
                {
                    thread = null;
                }
                try
                {
                    if (Kernel32Declarations.INVALID_HANDLE_VALUE != handle && null == fStream)
                    {
                        Kernel32Declarations.CloseHandle(handle);
                        handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
                    }
                }
                catch
                {
                    handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
                }
                try
                {
                    if (null != fStream)
                    {
                        fStream.Close();
                        fStream = null;
                        handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
                    }
                }
                catch
                {
                    fStream = null;
                    handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
                }

                try
                {
                    if (Kernel32Declarations.INVALID_HANDLE_VALUE != handleRead && null == fStreamRead)
                    {
                        Kernel32Declarations.CloseHandle(handleRead);
                        handleRead = Kernel32Declarations.INVALID_HANDLE_VALUE;
                    }
                }
                catch
                {
                    handleRead = Kernel32Declarations.INVALID_HANDLE_VALUE;
                }
                try
                {
                    if (null != fStreamRead)
                    {
                        fStreamRead.Close();
                        fStreamRead = null;
                        handleRead = Kernel32Declarations.INVALID_HANDLE_VALUE;
                    }
                }
                catch
                {
                    fStreamRead = null;
                    handleRead = Kernel32Declarations.INVALID_HANDLE_VALUE;
                }
                if (closed)
                {
                    // This short pause after releasing a device gives it time before a following
                    // Open reuses the path.
                    Thread.Sleep(50);
                }
            }
            System.Diagnostics.Debug.WriteLine("-USB:Close");

        }

        ///<summary>This is a helper function, it is used to send an array
        /// of bytes to the printer without requiring it be dissected or
        /// any other parameters, it will be written in its entirety.
        ///</summary>
        ///<remarks>Upon successful write, this method returns, and the byte array 'belongs' to the printer.
        /// There are no guarantees that the printer has processed the array.
        ///</remarks>
        public void Write(Byte[] array)
        {
            Write(array, 0, array.Length);
        }

        ///<summary>This is the function used to write an array of data to the printer.
        ///</summary>
        ///<remarks> This method does not dispose of or free the 'array' object in any way.
        /// The purpose of passing an array is to avoid copy overhead during the write operation
        /// to the printer.
        ///We make not guarantee that a write will not block, and will make a best effort attempt
        /// to time out if the write operation cannot complete.
        /// Upon success of this method, the array may be safely modified or freed.
        ///</remarks>
        public void Write(Byte[] array, int offset, int count)
        {
            if (!IsConnected)
            {
                throw new BarcodePrinterConnectionException();
            }

            IAsyncResult result = null;
            try
            {
                if (IsAsync)
                {
                    // The shared write state is re-bound and its event reset before BeginWrite, so
                    // a signal from an earlier write cannot satisfy this wait.
                    asyncWriteState.Init(fStream, manualWriteEvent);
                    manualWriteEvent.Reset();

                    result = fStream.BeginWrite(array, offset, count, asyncWriteCallback, asyncWriteState);

                    bool isset = manualWriteEvent.WaitOne(WriteTimeout, true);
                    if (null != asyncWriteState.ExceptionInfo) throw new BarcodePrinterConnectionException();
                    if (!isset) throw new BarcodePrinterWriteTimeoutException();
                }
                else
                {
                    fStream.Write(array, offset, count);
                    fStream.Flush();
                }

            }
            catch (BarcodePrinterConnectionException) { throw; }
            catch(BarcodePrinterWriteTimeoutException) { throw; }
            catch(TimeoutException tex) { throw new BarcodePrinterWriteTimeoutException();}
            catch (IOException ioex) { throw new BarcodePrinterConnectionException(); }
            catch (ArgumentOutOfRangeException argex) { throw new BarcodePrinterIllegalArgumentException(); }
            catch { throw new BarcodePrinterGeneralException(); }
        }

        ///<summary>Reads at least [count] number of bytes and places up to [count] bytes in the provided 'array' object, starting at the
        /// 'offset' bytes.
        ///</summary>
        ///<returns>Method returns the number of bytes read.  Upon success of the method, the caller can retrieve
        /// the data by accessing the 'array' at the starting offset, for at least the number of bytes returned.
        ///</returns>
        ///<remarks>Does not guarantee 'count' number of bytes, returns number of bytes actually returned.
        /// Will attempt to time out if more data is not available.
        /// Will either read from the communications stream, or if available copy the received data
        /// that is asynchronously read and placed in the queue for that type of read.
        ///</remarks>
        ///
        public int Read(Byte[] array, int offset, int count)
        {
            int bytes = 0;
            try
            {
                if (IsAsync)
                {
                    bool isset = asyncReadState.DataEvent.WaitOne(ReadTimeout, true);
                    if (!isset) throw new BarcodePrinterReadTimeoutException();
                    if (null != asyncReadState.ExceptionInfo) throw new BarcodePrinterConnectionException();
                    bytes = asyncReadState.GetDataFromQueue(array, offset, count);
                }
                else
                {
                    bytes = fStream.Read(array, offset, count);
                }
            }
            catch (BarcodePrinterConnectionException) { throw; }
            catch (BarcodePrinterReadTimeoutException) { throw; }
            catch (TimeoutException tex) { throw new BarcodePrinterReadTimeoutException(); }
            catch (IOException ioex) { throw new BarcodePrinterConnectionException(); }
            catch (ArgumentOutOfRangeException argex) { throw new BarcodePrinterIllegalArgumentException(); }
            catch { throw new BarcodePrinterGeneralException(); }
            return bytes;
        }

        ///<summary>Provides the number of bytes that are pending in the host-printer buffer which are
        /// available to be read.
        ///</summary>
        ///<remarks>This is only applicable to the asynchronous operation of the USBConnection, where
        /// the receive 'queue' is a feature.  In the case of a non-asynchronous connection this method
        /// will always return '0'.
        ///</remarks>
        public int BytesAvailable()
        {
            if (IsConnected)
            {
                if (IsAsync)
                {
                    return asyncReadState.Available;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Polls BytesAvailable every 10 ms. -1 waits until data arrives. 0 or any other negative
        /// value returns at once. For example, 25 sleeps 10, 10 and 5 ms before giving up. Nothing
        /// signals a timeout; the caller must check BytesAvailable.
        /// </summary>
        public void WaitForData(int maxTimeout)
        {
            while (-1 == maxTimeout || 0 < maxTimeout)
            {
                if(0 != BytesAvailable()) return;
                if (-1 == maxTimeout)
                {
                    Thread.Sleep(10);
                }
                else
                {
                    int time = Math.Min(10, maxTimeout);
                    Thread.Sleep(time);
                    maxTimeout -= time;
                }
            }
        }
    }

}
