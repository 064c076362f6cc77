/*
 * Connects to a printer over TCP and moves bytes in one of two modes chosen by IsAsync. In
 * synchronous mode Write and Read call the NetworkStream directly, bounded by the socket timeouts.
 * In asynchronous mode, the default for the two-argument constructors, Open starts a background
 * thread that keeps one BeginRead pending into a 2048-byte buffer. EndReadCallback passes each
 * received chunk to asyncReadState's queue, and Read waits on that state's DataEvent and then
 * takes bytes from the queue. Write starts BeginWrite and blocks on manualWriteEvent, which
 * EndWriteCallback sets. The expected order is construct or Init, then Open, then Write and Read,
 * then Close; the Init methods and Open call Close first, so calling them on a live connection
 * drops it.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace BarcodePrinter_API.Comm
{
    #region Comment
    /// <summary>Class for TCP Connection</summary>
    #endregion
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class TCPConnection : IPrinterConnection
    {
        #region Comment
        /// <summary>Infinite Timeout</summary>
        #endregion
        public const int InfiniteTimeout = -1;
        #region Comment
        /// <summary>IP address</summary>
        #endregion
        public const string DefaultAddress = "0.0.0.0";
        #region Comment
        /// <summary>Port number</summary>
        #endregion
        public const int DefaultPort = 9100;

        /// <summary>
        /// Null whenever no connection is open; IsConnected tests only this reference, and Close
        /// sets it back to null on every path.
        /// </summary>
        private TcpClient tcpClient;

        /// <summary>
        /// Timeouts in milliseconds, with InfiniteTimeout (-1) meaning no limit. They are kept here
        /// so they can be set before Open, which copies them onto the new socket.
        /// </summary>
        private int writeTimeout;
        private int readTimeout;
        /// <summary>
        /// Reset before each asynchronous write and set by EndWriteCallback; Open hands this same
        /// event to asyncWriteState through Init.
        /// </summary>
        private ManualResetEvent manualWriteEvent;
        private AsyncCallback asyncWriteCallback;
        /// <summary>
        /// Write state of the asynchronous mode: created by Open with a zero-size buffer, because
        /// BeginWrite sends straight from the caller's array.
        /// </summary>
        private ASyncStateEx asyncWriteState;
        private ManualResetEvent manualReadEvent;
        private AsyncCallback asyncReadCallback;
        /// <summary>
        /// Read state shared by ThreadProc, EndReadCallback and Read; it carries the 2048-byte
        /// receive buffer and the queue of received bytes.
        /// </summary>
        private ASyncStateEx asyncReadState;
        /// <summary>
        /// Background reader thread; it exists only while an asynchronous connection is open.
        /// </summary>
        private Thread thread;

        #region Comment
        /// <summary>Write Time Out Interval</summary>
        #endregion
        public int WriteTimeout
        {
            // Takes effect at once on an open socket; otherwise Open applies the stored value when
            // it creates the socket.
            set
            {
                writeTimeout = value;
                if (null != tcpClient)
                    tcpClient.Client.SendTimeout = value;
            }
            get { return writeTimeout; }
        }

        #region Comment
        /// <summary>Read Time Out Interval</summary>
        #endregion
        public int ReadTimeout
        {
            // Same pattern as WriteTimeout: applied now if connected, otherwise at the next Open.
            set
            {
                readTimeout = value;
                if (null != tcpClient)
                    tcpClient.Client.ReceiveTimeout = value;
            }
            get { return readTimeout; }
        }

        #region Comment
        /// <summary>Whether Writable or not</summary>
        #endregion
        public bool CanWrite { get { return true; } }

        #region Comment
        /// <summary>Whether Readable or not</summary>
        #endregion
        public bool CanRead { get { return true; } }

        #region Comment
        /// <summary>Whether the TcpConnection is connected or not</summary>
        #endregion
        public bool IsConnected { get { return (null == tcpClient) ? false : true; } }


        /// <summary>
        /// Read by Open to decide whether to create the reader thread and events, and by Write,
        /// Read and BytesAvailable to pick a path, so a change takes effect at the next Open.
        /// </summary>
        bool _isAsync;
        #region Comment
        /// <summary>Whether Async Connection or not</summary>
        /// <remarks>Ver1.1.6.20</remarks>
        #endregion
        public bool IsAsync
        {
            get { return _isAsync; }
            internal set { _isAsync = value; }
        }

        System.Net.IPAddress _Address;
        #region Comment
        /// <summary>IP Address</summary>
        #endregion
        public System.Net.IPAddress Address
        {
            get { return _Address; }
            internal set { _Address = value; }
        }

        int _Port;
        #region Comment
        /// <summary>Port number</summary>
        #endregion
        public int Port
        {
            get { return _Port; }
            internal set { _Port = value; }
        }
        /// <summary>
        /// Seconds that Close waits for the printer to close its side; Close multiplies this by
        /// 1000 for the receive timeout.
        /// </summary>
        int MaxLingerTime = 15;

        /// <summary>
        /// Stores the target and mode and sets both timeouts to infinite; no socket is created
        /// until Open.
        /// </summary>
        private void InitConstructors(IPAddress address, int port, bool useAsync)
        {
            Address = address;
            Port = port;
            IsAsync = useAsync;
            writeTimeout = InfiniteTimeout;
            readTimeout = InfiniteTimeout;
        }
        private void InitConstructors(string hostnameOrAddress, int port, bool useAsync)
        {
            try
            {
                InitConstructors(IPAddress.Parse(hostnameOrAddress), port, useAsync);
            }
            catch
            {
                try
                {
                    IPHostEntry hinfo = Dns.GetHostEntry(hostnameOrAddress);
                    // A name that resolves to no addresses counts as a bad argument rather than a
                    // connection failure.
                    if (0 == hinfo.AddressList.Count())
                    {
                        throw new BarcodePrinterIllegalArgumentException();
                    }
                    // Only the first resolved address is used; its family, IPv4 or IPv6, decides
                    // the socket family in Open.
                    InitConstructors(hinfo.AddressList[0], port, useAsync);
                }
                catch (BarcodePrinterIllegalArgumentException)
                {
                    throw;
                }
                catch (SocketException)
                {
                    // DNS lookup failures (host not found, no server) surface as a connection
                    // error.
                    throw new BarcodePrinterConnectionException();
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Dns.GetHostEntry raises this for a name that is too long, so it is reported
                    // as a bad argument.
                    throw new BarcodePrinterIllegalArgumentException();
                }
                catch
                {
                    throw new BarcodePrinterGeneralException();
                }
            }
        }

        #region Comment
        /// <summary>Constructor of class TcpConnection
        /// </summary>
        /// <param name="address"> IP Address</param>
        /// <param name="port">Port number</param>
        #endregion
        public TCPConnection(IPAddress address, int port)
        {
            // Both two-argument constructors select the asynchronous mode.
            InitConstructors(address, port, true);
        }

        #region Comment
        /// <summary>Constructor of class TcpConnection
        /// </summary>
        /// <param name="hostnameOrAddress">IP address name</param>
        /// <param name="port">The number of ports</param>
        #endregion
        public TCPConnection(string hostnameOrAddress, int port)
        {
            InitConstructors(hostnameOrAddress, port, true);
        }

        #region Comment
        /// <summary>Constructor of class TcpConnection
        /// </summary>
        /// <param name="hostnameOrAddress">IP address name</param>
        /// <param name="port">The number of ports</param>
        /// <param name="useAsync">Use Async Connection</param>
        /// <remarks>Ver1.1.6.20</remarks>
        #endregion
        public TCPConnection(string hostnameOrAddress, int port, bool useAsync)
        {
            InitConstructors(hostnameOrAddress, port, useAsync);
        }

        #region Comment
        /// <summary>Release of resources used by the TcpConnection class object</summary>
        #endregion
        ~TCPConnection()
        {
            // The finalizer runs the full Close path, including its linger wait. Close can throw,
            // and an exception must not leave a finalizer.
            try
            {
                Dispose();
            }
            catch
            {
            }
        }

        #region Comment
        /// <summary>Release of resources used by the TcpConnection class object</summary>
        #endregion
        public void Dispose()
        {
            // Dispose is simply Close; Close checks each resource for null, so repeated calls do
            // no harm.
            Close();
        }

        #region Comment
        /// <summary>Get the IP address string.</summary>
        /// <param name="isLower">whether or not Lower Characrters</param>
        /// <param name="address">IP Address</param>
        #endregion
        public static string IPAddressNonTransitional(bool isLower, IPAddress address)
        {
            // IPv4 addresses are returned in their usual dotted form, in either case of isLower.
            string strAddress = address.ToString();
            if (address.AddressFamily == AddressFamily.InterNetwork)
                return strAddress;
            // Families other than IPv4 and IPv6 give an empty string.
            strAddress = "";
            if (address.AddressFamily != AddressFamily.InterNetworkV6)
            {
                return strAddress;
            }
            // IPv6 is written out in full, eight groups of four hex digits with no zero
            // compression. For example, ::1 becomes "0000:0000:0000:0000:0000:0000:0000:0001", and
            // the case of the hex digits follows isLower.
            byte[] byte_Address = address.GetAddressBytes();
            for (int i = 0; i < 16; i += 2)
            {
                if (0 != i)
                    strAddress += ":";
                strAddress += String.Format(isLower ? "{0:x2}{1:x2}" : "{0:X2}{1:X2}",
                    Convert.ToInt16(byte_Address[i]),Convert.ToInt16(byte_Address[i + 1]));
            }
            // Link-local addresses keep their scope, so fe80::1 with scope 3 ends in "...:0001%3".
            if (address.IsIPv6LinkLocal)
            {
                strAddress += String.Format("%{0}", address.ScopeId);
            }
            return strAddress;
        }
        /// <summary>
        /// Runs on the background thread started by Open, which passes the connection itself as
        /// data. It keeps exactly one read pending and waits for its callback before starting the
        /// next.
        /// </summary>
        private void ThreadProc(object data)
        {
            TCPConnection con = data as TCPConnection;
            int TimeoutMilliseconds = InfiniteTimeout;
            try
            {
                // Gives the read state the stream and manualReadEvent; EndReadCallback later takes
                // the stream from state.Stream and sets state.ManualEvent.
                con.asyncReadState.Init(con.tcpClient.GetStream(), con.manualReadEvent);
                bool flag;
                IAsyncResult asyncReault;
                NetworkStream netStream = con.tcpClient.GetStream();
                while (true)
                {
                    // Reset before each read so that the wait below returns only for this read's
                    // callback, not an earlier one.
                    con.manualReadEvent.Reset();
                    // ActiveEx comes before BeginRead, and the callback calls InactiveEx in its
                    // finally block; Close polls IsInactiveEx to wait for a pending read to
                    // finish.
                    con.asyncReadState.ActiveEx();
                    asyncReault = netStream.BeginRead(con.asyncReadState.Buffer, 0,
                        con.asyncReadState.Buffer.Length, con.asyncReadCallback, con.asyncReadState);
                    // With the infinite timeout, this returns only once EndReadCallback sets the
                    // event. The loop then starts the next read, unless the printer closed the connection.
                    flag = con.manualReadEvent.WaitOne(TimeoutMilliseconds, true);
                    // Debug.Assert checks only in debug builds; with an infinite timeout the wait
                    // cannot return false.
                    Debug.Assert(flag);
                    // Counter holds the byte count stored by EndReadCallback, so a count of 0 (the
                    // printer closed its side) ends the loop.
                    if (!asyncReault.IsCompleted || 0 == con.asyncReadState.Counter)
                    {
                        break;
                    }
                }
            }
            #region catch
            catch (Exception exception)
            {
                // Any failure of the reader, including the ThreadAbortException raised by Close's
                // thread.Abort, is recorded here; Read checks ExceptionInfo after its wait and
                // turns it into a connection exception.
                con.asyncReadState.InactiveEx();
                con.asyncReadState.ExceptionInfo = exception;
            }
            #endregion
        }

        /// <summary>
        /// Completion callback for BeginWrite, run on a thread-pool thread. It ends and flushes the
        /// write, records any error in the state, and always signals, so Write's wait is never left
        /// hanging.
        /// </summary>
        private void EndWriteCallback(IAsyncResult asyncResult)
        {
            ASyncStateEx state = asyncResult.AsyncState as ASyncStateEx;
            Debug.Assert(null != state);
            try
            {
                try
                {
                    NetworkStream netStream = state.Stream as NetworkStream;
                    // If the stream can no longer write, EndWrite is skipped, but the finally
                    // block still marks the state inactive and signals.
                    if (netStream.CanWrite)
                    {
                        netStream.EndWrite(asyncResult);
                        netStream.Flush();
                    }
                }
                #region catch
                catch (Exception exception)
                {
                    // Write checks ExceptionInfo after its wait and turns it into a connection
                    // exception.
                    state.ExceptionInfo = exception;
                }
                #endregion
            }
            #region finallly
            finally
            {
                // The state is marked inactive before the event is set, so once Write wakes, the
                // next Write's IsInactiveEx check passes.
                state.InactiveEx();
                state.ManualEvent.Set();
            }
            #endregion
        }

        /// <summary>
        /// Completion callback for each BeginRead issued by ThreadProc; state and asyncReadState
        /// are the same object, because ThreadProc passes the field as the async state.
        /// </summary>
        private void EndReadCallback(IAsyncResult asyncResult)
        {
            ASyncStateEx state = asyncResult.AsyncState as ASyncStateEx;
            Debug.Assert(null != state);
            try
            {
                try
                {
                    NetworkStream netStream = state.Stream as NetworkStream;
                    if (netStream.CanRead)
                    {
                            int count = netStream.EndRead(asyncResult);
                        // 0 bytes: the printer closed its side. Nothing is queued, so Read times
                        // out, and ThreadProc stops reading.
                        state.Counter = count;
                        // Only positive counts are queued. The null check covers Close having
                        // already cleared asyncReadState while this callback was still running.
                        if (null != asyncReadState && 0 < count)
                        {
                            asyncReadState.SendDataToQueue(state.Buffer, 0, count);
                        }
                    }
                }
                #region catch
                catch (Exception exception)
                {
                    state.ExceptionInfo = exception;
                }
                #endregion
            }
            #region finallly
            finally
            {
                // Marks the read as finished for Close, then wakes ThreadProc so that it starts
                // the next read or stops.
                state.InactiveEx();
                state.ManualEvent.Set();
            }
            #endregion
        }

        #region Comment
        /// <summary>Initialize class object TcpConnection</summary>
        /// <param name="address">IP address name</param>
        /// <param name="port">The number of ports</param>
        #endregion
        public void Init(IPAddress address, int port)
        {
            // Drops any open connection; the new target is used by the next Open, and IsAsync and
            // the timeouts are left as they are.
            Close();
            Address = address;
            Port = port;
        }

        #region Comment
        /// <summary>Initialize class object TcpConnection</summary>
        /// <param name="hostnameOrAddress">IP address name</param>
        /// <param name="port">The number of ports</param>
        #endregion
        public void Init(string hostnameOrAddress, int port)
        {
            // The connection is closed before resolving, so a failed resolution leaves it closed
            // and keeps the previous Address and Port.
            Close();
            try
            {
                // Address and Port are assigned only after a successful parse, so a failed parse
                // changes neither.
                Address = IPAddress.Parse(hostnameOrAddress);
                Port = port;
            }
            catch
            {
                try
                {
                    // Same fallback and exception mapping as the string constructor: DNS lookup,
                    // first address, errors mapped to the library's exceptions.
                    IPHostEntry hinfo = Dns.GetHostEntry(hostnameOrAddress);
                    if (0 == hinfo.AddressList.Count())
                    {
                        throw new BarcodePrinterIllegalArgumentException();
                    }
                    Address = hinfo.AddressList[0];
                    Port = port;
                }
                catch (BarcodePrinterIllegalArgumentException)
                {
                    throw;
                }
                catch (SocketException)
                {
                    throw new BarcodePrinterConnectionException();
                }
                catch (ArgumentOutOfRangeException)
                {
                    throw new BarcodePrinterIllegalArgumentException();
                }
                catch
                {
                    throw new BarcodePrinterGeneralException();
                }
            }
        }

        #region Comment
        /// <summary>Initialize class object TcpConnection</summary>
        /// <param name="hostnameOrAddress">IP address name</param>
        /// <param name="port">The number of ports</param>
        /// <param name="useAsync">Use the Async connection</param>
        /// <remarks>Ver1.1.6.20</remarks>
        #endregion
        public void Init(string hostnameOrAddress, int port, bool useAsync)
        {
            // The mode is set only after Init succeeds, so a failed resolution throws before
            // IsAsync changes.
            Init(hostnameOrAddress, port);
            IsAsync = useAsync;
        }

        #region Comment
        /// <summary>Convert to a string value representing the object TcpConnection</summary>
        /// <returns>Convert to a string [TCP:IPaddress:Port-No]</returns>
        #endregion
        public override string ToString()
        {
            if (Address.AddressFamily == AddressFamily.InterNetworkV6)
                return "TCP:[" + IPAddressNonTransitional(true, Address) + "]:" + Port.ToString();
            return "TCP:" + IPAddressNonTransitional(true, Address) + ":" + Port.ToString();
        }

        #region Comment
        /// <summary>TcpConnection Connection Process</summary>
        #endregion
        public void Open()
        {
            // Becomes true only after every step has passed; the finally block closes the
            // half-built connection on any failure.
            bool succeeded = false;
            // Closing first means a second Open replaces the old connection instead of leaking it.
            Close();
            try
            {
                try
                {
                    // The socket family must match the target address, or the connect fails.
                    tcpClient = new TcpClient(Address.AddressFamily);
                    tcpClient.Client.SendTimeout = WriteTimeout;
                    tcpClient.Client.ReceiveTimeout = ReadTimeout;
                    // Disables Nagle's algorithm, so short printer commands are sent at once
                    // instead of being held back to be merged.
                    tcpClient.Client.NoDelay = true;
                    IAsyncResult connectAsyncResult = tcpClient.BeginConnect(Address, Port, null, null);
                    //wait for connecting for max 3 s.
                    bool isOpen = connectAsyncResult.AsyncWaitHandle.WaitOne(3000, true);
                    // If the connect has not completed within 3000 ms, the attempt fails as a
                    // connection error, and the finally block closes the socket.
                    if (!isOpen)
                    {
                        throw new BarcodePrinterConnectionException();
                    }
                    // EndConnect raises a refused or failed connect as a SocketException, which is
                    // mapped below to a connection exception.
                    tcpClient.EndConnect(connectAsyncResult);

                    if (IsAsync == true) //Async Connection
                    {
                        // The write event and state are created before the reader thread starts,
                        // so both are ready before Open returns.
                        manualWriteEvent = new ManualResetEvent(false);
                        {
                            asyncWriteCallback = new AsyncCallback(EndWriteCallback);
                            asyncWriteState = new ASyncStateEx(0);
                            asyncWriteState.Init(tcpClient.GetStream(), manualWriteEvent);
                        }
                        manualReadEvent = new ManualResetEvent(false);
                        {
                            asyncReadCallback = new AsyncCallback(EndReadCallback);
                            // Each BeginRead fills at most 2048 bytes, so a longer reply arrives
                            // in several callbacks and several queued chunks.
                            asyncReadState = new ASyncStateEx(2048);
                            thread = new Thread(ThreadProc);
                            Debug.Assert(null != thread);
                            // A background thread does not keep the process alive if Close is
                            // never called.
                            thread.IsBackground = true;
                            thread.Start(this);
                        }
                    }
                    succeeded = true;
                }
                catch (BarcodePrinterConnectionException)
                {
                    // Connection exceptions pass through unchanged. Socket errors become
                    // connection exceptions, out-of-range arguments (for example a port outside 0
                    // to 65535) become illegal-argument exceptions, and anything else becomes a
                    // general exception.
                    throw;
                }
                catch (SocketException)
                {
                    throw new BarcodePrinterConnectionException();
                }
                catch (ArgumentOutOfRangeException)
                {
                    throw new BarcodePrinterIllegalArgumentException();
                }
                catch
                {
                    throw new BarcodePrinterGeneralException();
                }
            }
            finally
            {
                // On failure, Close releases the socket, the thread and the events that were
                // already created.
                if (!succeeded)
                {
                    Close();
                }
            }
        }

        #region Comment
        /// <summary>Close the connection of TcpConnection</summary>
        #endregion
        public void Close()
        {
            // Closes gracefully: it stops sending, drains anything the printer still sends until
            // the printer closes its side, waits for the asynchronous callbacks, then stops the
            // thread and releases the events and states.
            try
            {
                try
                {
                    // A socket that never connected (a failed Open) has nothing to shut down;
                    // the finally below closes it, so Open's own exception stands.
                    if (null != tcpClient && tcpClient.Connected)
                    {
                        // Shutting down only the send direction tells the printer that no more
                        // data follows while still letting its last bytes be received.
                        tcpClient.Client.Shutdown(SocketShutdown.Send);
                        byte[] buffer = new byte[128];
                        // Limits each receive during the drain to MaxLingerTime, 15 000 ms by
                        // default.
                        tcpClient.ReceiveTimeout = MaxLingerTime * 1000;

                        int readLength;
                        SocketError errorCode;
                        Stopwatch stopWatch = new Stopwatch();
                        stopWatch.Reset();
                        stopWatch.Start();
                        do
                        {
                            // This Receive overload reports socket errors through errorCode
                            // instead of throwing, and returns 0 for them, so a timeout or reset
                            // also ends the loop.
                            readLength = tcpClient.Client.Receive(buffer, 0, buffer.Length,
                                SocketFlags.None, out errorCode);
                        } while (readLength != 0);
                        stopWatch.Stop();
                        // Closing the socket completes any pending BeginRead or BeginWrite, so
                        // their callbacks run and mark the states inactive.
                        tcpClient.Client.Close();
                        //As long as Windows 7 does not move to receive the data of "write wait" 
                        //tcpClient.Client.Shutdown force interrupt communication, it is confirmed to affect.
                        if (2000 <= stopWatch.ElapsedMilliseconds)
                        {
                            // For example, a drain of 2500 ms adds a 500 ms pause, while 1999 ms
                            // adds none.
                            Thread.Sleep(500);
                        }

                        if (null != asyncReadState)
                        {
                            // Polls every 10 ms, with no upper limit, until the read callback has
                            // run InactiveEx; the states are disposed only after that.
                            while (!asyncReadState.IsInactiveEx())
                                Thread.Sleep(10);
                        }
                        if (null != asyncWriteState)
                        {
                            while (!asyncWriteState.IsInactiveEx())
                                Thread.Sleep(10);
                        }
                        // Cleared here so that the finally block finds nothing left to close.
                        tcpClient = null;

                    }
                    if (null != thread)
                    {
                        // The thread may already have ended by itself after a zero-length read or
                        // an error; only a live thread is aborted, and Join waits for it to stop.
                        if (thread.IsAlive)
                        {
                            thread.Abort();
                            thread.Join();
                        }
                        thread = null;
                    }
                    if (null != manualWriteEvent)
                    {
                        // Setting the event releases any thread still waiting on it before the
                        // reference is dropped.
                        manualWriteEvent.Set();
                        manualWriteEvent = null;
                    }
                    if (null != asyncWriteState)
                    {
                        // Disposed only after the wait above, so no callback is still using the
                        // state.
                        asyncWriteState.Dispose();
                        asyncWriteState = null;
                        asyncWriteCallback = null;
                    }
                    if (null != manualReadEvent)
                    {
                        manualReadEvent.Set();
                        manualReadEvent = null;
                    }
                    if (null != asyncReadState)
                    {
                        Debug.Assert(null != asyncReadState.DataEvent);
                        asyncReadState.Dispose();
                        asyncReadState = null;
                        asyncReadCallback = null;
                    }
                }
                #region catch specific
                catch (System.IO.IOException)
                {
                    // Input/output failures during shutdown surface as connection errors, and any
                    // other failure as a general error; the finally block still runs first.
                    throw new BarcodePrinterConnectionException();
                }
                #endregion
                #region catch
                catch
                {
                    throw new BarcodePrinterGeneralException();
                }
                #endregion
            }
            #region finallly
            finally
            {
                try
                {
                    // Runs even when the try block threw or the socket never connected, so the
                    // socket is always closed and the reference cleared; errors here are ignored.
                    if (null != tcpClient)
                    {
                        tcpClient.Client.Close();
                        tcpClient = null;
                    }
                }
                catch
                {
                    tcpClient = null;
                }
                try
                {
                    // Stops the reader thread if the try block threw before reaching its own
                    // thread handling.
                    if (null != thread)
                    {
                        thread.Abort();
                        thread.Join();
                        thread = null;
                    }
                }
                catch
                {
                    thread = null;
                }
            }
            #endregion
        }

        #region Comment
        /// <summary>To write a single byte array</summary>
        /// <param name="array">the byte array to write</param>
        #endregion
        public void Write(byte[] array)
        {
            // Sends the whole array.
            Write(array, 0, array.Length);
        }
        #region Comment
        /// <summary>Write the byte array</summary>
        /// <param name="array">the byte array to write</param>
        /// <param name="offset">Offset from the beginning of the actual write the byte array</param>
        /// <param name="count">The number to write</param>
        #endregion
        public void Write(byte[] array, int offset, int count)
        {
            // Fails before any input or output if Open has not succeeded or Close has run.
            if (!IsConnected)
            {
                throw new BarcodePrinterConnectionException();
            }
            try
            {
                NetworkStream networkStream = tcpClient.GetStream();
                if (IsAsync == true)
                {
                    // Only one asynchronous write may be in flight. If an earlier write is still
                    // pending, for example after it timed out, this write fails at once as a
                    // timeout.
                    if (!asyncWriteState.IsInactiveEx())
                    {
                        throw new BarcodePrinterWriteTimeoutException();
                    }
                    // Reset before BeginWrite so that the wait below sees only this write's
                    // completion.
                    asyncWriteState.ManualEvent.Reset();
                    asyncWriteState.ActiveEx();
                    bool flag;
                    IAsyncResult asyncResult = networkStream.BeginWrite(array, offset, count,
                        asyncWriteCallback, asyncWriteState);
                    // Waits WriteTimeout milliseconds, or without limit for -1. On a timeout the
                    // write may still be pending, and the next Write fails at the check above.
                    flag = manualWriteEvent.WaitOne(WriteTimeout, true);
                    // An error recorded by EndWriteCallback takes precedence over the timeout
                    // flag.
                    if (null != asyncWriteState.ExceptionInfo)
                    {
                        throw new BarcodePrinterConnectionException();
                    }
                    if (!flag)
                    {
                        throw new BarcodePrinterWriteTimeoutException();
                    }
                }
                else
                {
                    // In synchronous mode the socket's SendTimeout applies; a NetworkStream
                    // timeout appears as an IOException and so becomes a connection exception
                    // below.
                    networkStream.Write(array, offset, count);
                    networkStream.Flush();
                }
            }
            #region catch specific
            #region throw
            catch (BarcodePrinterConnectionException)
            {
                // The library's own exceptions are rethrown unchanged; the catches that follow map
                // framework exceptions to library exceptions.
                throw;
            }
            catch (BarcodePrinterWriteTimeoutException)
            {
                throw;
            }
            #endregion
            #region catch
            catch (TimeoutException)
            {
                // A TimeoutException is reported as a write timeout.
                throw new BarcodePrinterWriteTimeoutException();
            }
            catch (System.IO.IOException)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch (ArgumentOutOfRangeException)
            {
                // Raised by the stream for an offset or count that falls outside the array.
                throw new BarcodePrinterIllegalArgumentException();
            }
            #endregion
            #endregion
            #region catch
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
            #endregion
        }

        #region Comment
        /// <summary>Receive a byte array </summary>
        /// <param name="array">the byte array to read</param>
        /// <param name="offset">Offset from the beginning of the actual read into the byte array</param>
        /// <param name="count">The number to be read into the byte array</param>
        /// <returns>The number of bytes that were read</returns>
        #endregion
        public int Read(byte[] array, int offset, int count)
        {
            int readLength = 0;
            if (!IsConnected)
            {
                throw new BarcodePrinterConnectionException();
            }
            try
            {
                // Taken before the mode check; in synchronous mode this stream is the one read
                // below.
                NetworkStream networkStream = tcpClient.GetStream();
                if (IsAsync == true)  //Async Receive
                {
                    // Blocks until the read state's DataEvent is signalled or ReadTimeout
                    // milliseconds pass; -1 waits without limit.
                    bool flag = asyncReadState.DataEvent.WaitOne(ReadTimeout, true);
                    if (!flag)
                    {
                        // No data within ReadTimeout, which includes the case where the printer
                        // closed its side and nothing was queued, is reported as a read timeout.
                        throw new BarcodePrinterReadTimeoutException();
                    }
                    // An error recorded by the reader thread makes the read fail as a connection
                    // error, even if some data was queued.
                    if (null != asyncReadState.ExceptionInfo)
                    {
                        throw new BarcodePrinterConnectionException();
                    }
                    // Returns the number of bytes actually copied, which can be fewer than count.
                    readLength = asyncReadState.GetDataFromQueue(array, offset, count);
                }
                else
                {
                    // In synchronous mode this blocks up to ReceiveTimeout and returns 0 once the
                    // printer has closed the connection.
                    readLength = networkStream.Read(array, offset, count);
                }
            }
            #region catch specific
            #region throw
            catch (BarcodePrinterConnectionException)
            {
                throw;
            }
            catch (BarcodePrinterReadTimeoutException)
            {
                throw;
            }
            #endregion
            #region catch
            catch (TimeoutException)
            {
                throw new BarcodePrinterReadTimeoutException();
            }
            catch (System.IO.IOException)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            #endregion
            #endregion
            #region catch
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
            #endregion
            return readLength;
        }

        #region Comment
        /// <summary>Check for the remaining of the receive buffer</summary>
        /// <returns> Number of bytes</returns>
        #endregion
        public int BytesAvailable()
        {
            // In asynchronous mode this counts bytes queued by the reader but not yet taken by
            // Read; in synchronous mode it counts bytes waiting in the socket. A closed connection
            // gives 0.
            if (IsConnected)
            {
                if (IsAsync == true)
                {
                    return asyncReadState.Available;
                }
                return tcpClient.Client.Available;
            }
            return 0;
        }

        #region Comment
        /// <summary>Waiting for the receive of data, then update the Available.</summary>
        /// <param name="maxTimeout">Waiting time by mSec</param>
        /// <remarks>Ver1.1.6.20</remarks>
        #endregion
        public void WaitForData(int maxTimeout)
        {
            // Polls in 10 ms steps and returns as soon as data is available or the time is used
            // up, without throwing. For example, maxTimeout 25 sleeps 10, 10, then 5 ms. A value
            // of 0, or a negative value other than -1, returns at once without checking.
            while (InfiniteTimeout == maxTimeout || 0 < maxTimeout)
            {
                if (0 != BytesAvailable()) return;
                if (InfiniteTimeout == maxTimeout)
                {
                    Thread.Sleep(10);
                }
                else
                {
                    // The last step is shortened so the total wait does not exceed maxTimeout.
                    int sleepTime = Math.Min(10, maxTimeout);
                    Thread.Sleep(sleepTime);
                    maxTimeout -= sleepTime;
                }
            }
        }
    }
}
