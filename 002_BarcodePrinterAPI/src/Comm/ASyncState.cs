using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using BarcodePrinter_API.Util;

namespace BarcodePrinter_API.Comm
{
    #region Comment
    /// <summary>Class internal working</summary>
    #endregion
    internal class ASyncState
    {
        /// <summary>
        /// Holds one stream, one buffer and a byte queue shared between a completion callback and
        /// the reading caller. mut guards the queue together with its byte count.
        /// </summary>
        private FileStream fStream;
        private NetworkStream netStream;
        private byte[] buffer;
        private int counter;
        private ManualResetEvent manualEvent;
        /// <summary>
        /// dataEvent is set whenever data is queued or ExceptionInfo is assigned. It is reset only
        /// when the queued count reaches zero, so a waiter wakes for either data or an error.
        /// </summary>
        private ManualResetEvent dataEvent;
        private Exception ex = null;
        private Mutex mut;
        private Queue<byte[]> queueBuf;
        /// <summary>
        /// Kept across GetDataFromQueue calls and updated by __ReadFromQueue through ref.
        /// </summary>
        private int queueBufLastIndex;
        /// <summary>
        /// Equals bytes queued minus bytes taken, and decides when dataEvent is cleared.
        /// </summary>
        private int queueBuftotalAvailable;


        #region Comment
        /// <summary>Property of network stream</summary>
        #endregion
        public NetworkStream NetStream { get { return netStream; } }

        #region Comment
        /// <summary>Property of file stream</summary>
        #endregion
        public FileStream FStream { get { return fStream; } }

        #region Comment
        /// <summary>Property of buffer</summary>
        #endregion
        public byte[] Buffer { get { return buffer; } }

        #region Comment
        /// <summary>Available</summary>
        #endregion
        public int Available { get { return queueBuftotalAvailable; } }

        #region Comment
        /// <summary>Property of manual event</summary>
        #endregion
        public ManualResetEvent ManualEvent { get { return manualEvent; } }

        #region Comment
        /// <summary>Property of data event</summary>
        #endregion
        public ManualResetEvent DataEvent { get { return dataEvent; } }
        #region Comment
        /// <summary>Property of exceptinal infomation</summary>
        #endregion
        public Exception ExceptionInfo { get { return ex; } set { ex = value; dataEvent.Set(); } }
        #region Comment
        /// <summary>Property of counter</summary>
        #endregion
        public int Counter { get { return counter; } set { counter = value; } }
        #region Comment
        /// <summary>Adds to counter atomically, for changes made from two threads</summary>
        /// <param name="value">value to add</param>
        #endregion
        public int AddCounter(int value) { return Interlocked.Add(ref counter, value); }

        #region Comment
        /// <summary>Constructor for class ASyncState</summary>
        /// <param name="bufferSize">buffer size</param>
        #endregion
        public ASyncState(int bufferSize)
        {
            buffer = new byte[bufferSize];
            fStream = null;
            // manualEvent stays null until one of the Init overloads supplies it.
            manualEvent = null;
            dataEvent = new ManualResetEvent(false);
            mut = new Mutex();
            queueBuf = new Queue<byte[]>();
            queueBufLastIndex = 0;
            queueBuftotalAvailable = 0;
            counter = 0;
        }
        #region Comment
        /// <summary>Destructor</summary>
        #endregion
        ~ASyncState()
        {
            Dispose();
        }
        #region Comment
        /// <summary>Release unmannaged resource</summary>
        #endregion
        public void Dispose()
        {
            mut.Close();
            dataEvent.Close();
            queueBuf.Clear();
        }
        #region Comment
        /// <summary>Initialization with file stream</summary>
        /// <param name="fStream">file stream</param>
        /// <param name="manualEvent">manual event</param>
        #endregion
        public void Init(FileStream fStream, ManualResetEvent manualEvent)
        {
            this.fStream = fStream;
            this.manualEvent = manualEvent;
        }
        #region Comment
        /// <summary>Initialization with network stream</summary>
        /// <param name="netStream">network stream</param>
        /// <param name="manualEvent">manual event</param>
        #endregion
        public void Init(NetworkStream netStream, ManualResetEvent manualEvent)
        {
            // Only the network stream is set here. FStream keeps whatever value it already had.
            this.netStream = netStream;
            this.manualEvent = manualEvent;
        }
        #region Comment
        /// <summary>Send Received Data to The Queue</summary>
        /// <param name="array">buffer array</param>
        /// <param name="offset">buffer offset</param>
        /// <param name="count">buffer count</param>
        #endregion
        public void SendDataToQueue(byte[] array, int offset, int count)
        {
            // Uses the same mutex as GetDataFromQueue, so the queue and its count always change
            // together.
            mut.WaitOne();
            {
                Out.__CopyToBuffer(array, 0, count, queueBuf);
                queueBuftotalAvailable += count;
                dataEvent.Set();
            }
            mut.ReleaseMutex();
        }
        #region Comment
        /// <summary>Get Received Data from The Queue</summary>
        /// <param name="array">buffer array</param>
        /// <param name="offset">buffer offset</param>
        /// <param name="count">buffer count</param>
        #endregion
        public int GetDataFromQueue(byte[] array, int offset, int count)
        {
            int ret = 0;
            mut.WaitOne();
            {
                ret = Out.__ReadFromQueue(array, offset, count, queueBuf, ref queueBufLastIndex);
                queueBuftotalAvailable -= ret;
                // The signal is cleared only when no bytes remain, so a partial read leaves it set
                // for the next caller.
                if (0 == queueBuftotalAvailable) dataEvent.Reset();
            }
            mut.ReleaseMutex();
            return ret;
        }
    }
}
