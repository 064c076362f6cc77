namespace BarcodePrinter_API.Comm
{
    #region Comment
    /// <summary>Connection to a barcode printer, implemented by every connection class</summary>
    #endregion
    public interface IPrinterConnection
    {
        #region Comment
        /// <summary>Write timeout in milliseconds (-1 is infinite)</summary>
        #endregion
        int WriteTimeout { get; set; }

        #region Comment
        /// <summary>Read timeout in milliseconds (-1 is infinite)</summary>
        #endregion
        int ReadTimeout { get; set; }

        #region Comment
        /// <summary>Whether the connection can be read</summary>
        #endregion
        bool CanRead { get; }

        #region Comment
        /// <summary>Whether the connection can be written</summary>
        #endregion
        bool CanWrite { get; }

        #region Comment
        /// <summary>Whether the connection is open</summary>
        #endregion
        bool IsConnected { get; }

        #region Comment
        /// <summary>Whether the connection uses asynchronous I/O</summary>
        #endregion
        bool IsAsync { get; }

        #region Comment
        /// <summary>Open the connection</summary>
        #endregion
        void Open();

        #region Comment
        /// <summary>Close the connection</summary>
        #endregion
        void Close();

        #region Comment
        /// <summary>Write a whole byte array</summary>
        #endregion
        void Write(byte[] array);

        #region Comment
        /// <summary>Write part of a byte array</summary>
        #endregion
        void Write(byte[] array, int offset, int count);

        #region Comment
        /// <summary>Read into part of a byte array; returns the number of bytes read</summary>
        #endregion
        int Read(byte[] array, int offset, int count);

        #region Comment
        /// <summary>Number of bytes that can be read without waiting</summary>
        #endregion
        int BytesAvailable();

        #region Comment
        /// <summary>Wait up to maxTimeout milliseconds for data to read</summary>
        #endregion
        void WaitForData(int maxTimeout);
    }
}
