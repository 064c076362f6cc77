using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace BarcodePrinter_API.Comm
{
    #region Comment
    /// <summary>ASyncState with the stream it was initialised with and an active flag</summary>
    #endregion
    internal class ASyncStateEx : ASyncState
    {
        private Stream stream;
        /// <summary>
        /// 1 while an operation is in flight, 0 otherwise; it starts inactive.
        /// </summary>
        private int active;

        #region Comment
        /// <summary>The NetworkStream or FileStream given to Init</summary>
        #endregion
        public Stream Stream { get { return stream; } }

        #region Comment
        /// <summary>Constructor for class ASyncStateEx</summary>
        /// <param name="bufferSize">buffer size</param>
        #endregion
        public ASyncStateEx(int bufferSize) : base(bufferSize)
        {
            stream = null;
            active = 0;
        }

        #region Comment
        /// <summary>Initialization with file stream</summary>
        #endregion
        public new void Init(FileStream fStream, ManualResetEvent manualEvent)
        {
            base.Init(fStream, manualEvent);
            stream = fStream;
        }

        #region Comment
        /// <summary>Initialization with network stream</summary>
        #endregion
        public new void Init(NetworkStream netStream, ManualResetEvent manualEvent)
        {
            base.Init(netStream, manualEvent);
            stream = netStream;
        }

        #region Comment
        /// <summary>Mark an operation as in flight</summary>
        #endregion
        public void ActiveEx()
        {
            Interlocked.Exchange(ref active, 1);
        }

        #region Comment
        /// <summary>Mark the operation as finished</summary>
        #endregion
        public void InactiveEx()
        {
            Interlocked.Exchange(ref active, 0);
        }

        #region Comment
        /// <summary>Whether no operation is in flight</summary>
        #endregion
        public bool IsInactiveEx()
        {
            return 0 == Interlocked.CompareExchange(ref active, 0, 0);
        }
    }
}
