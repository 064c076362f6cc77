using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

using BarcodePrinter_API.Comm;
using BarcodePrinter_API.Util;


namespace BarcodePrinter_API.Comm
{
	/// <summary>
	/// Provides parallel port connections for barcode printers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class ParallelConnection : IPrinterConnection, IDisposable
	{
		/// <summary>
		/// Value used in all read and write methods to represent an Infinite amount of time for timeout.
		/// </summary>
		public const Int32		InfiniteTimeout	= -1;

		/// <summary>
		/// The default port name is "LPT1".
		/// </summary>
		public const string		DefaultPortName	= "LPT1";

		/// <summary>
		/// INVALID_HANDLE_VALUE marks the closed state; IsConnected and Close test for it.
		/// </summary>
		private IntPtr			handle		= Kernel32Declarations.INVALID_HANDLE_VALUE;
		private FileStream		fStream		= null;
		private String			portName;
		private Kernel32Declarations.SECURITY_ATTRIBUTES security;

		#region Write Timeout and Function Support Used
		/// <summary>
		/// Async write support, created only by Open when IsAsync is true.
		/// </summary>
		private ManualResetEvent manualWriteEvent = null;
		private AsyncCallback asyncWriteCallback = null;
		private ASyncState asyncWriteState = null;

		private Int32 _writeTimeout;
		private Int32 _readTimeout;
		/// <summary>
		/// The amount of time that the underlying Parallel Port will wait for a
		/// write with synchronous writes (IsAsync equals false).
		/// A value of InfiniteTimeout represents infinite time.
		/// </summary>
		public Int32 WriteTimeout
		{
			get { return _writeTimeout; }
			set { _writeTimeout = value; }
		}

		/// <summary>
		/// The amount of time that the underlying Parallel Port will wait for a
		/// read.
		/// A value of InfiniteTimeout represents infinite time.
		/// </summary>
		public Int32 ReadTimeout
		{
			get { return _readTimeout; }
			set { _readTimeout = value; }
		}

		/// <summary>
		/// Always true; the Parallel Port can be written.
		/// </summary>
		public bool CanWrite
		{
			get { return true; }
		}

		/// <summary>
		/// Always false; the Parallel Port cannot be read.
		/// </summary>
		public bool CanRead
		{
			get { return false; }
		}
		#endregion

		/// <summary>
		/// Returns true or false depending if the connection is active or not.
		/// </summary>
		public Boolean IsConnected
		{
			get
			{
				return ((IntPtr)Kernel32Declarations.INVALID_HANDLE_VALUE == this.handle)
						? false : true;
			}
		}
		
		private bool _isAsync;
		/// <summary>
		/// Gets/Sets the this class will use Asynchronous I/O for all read
		/// and write operations.
		/// </summary>
		public bool IsAsync
		{
			get { return _isAsync; }
			internal set { _isAsync = value; }
		}

		/// <summary>
		/// Gets the Parallel Port name.
		/// </summary>
		public String PortName
		{ get { return this.portName; } }

		private void InitConstructors(String path, bool useAsync)
		{
			handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
			// The name must start with "LPT", otherwise the constructor throws. Init does not
			// repeat this check.
			if (0 == path.IndexOf("LPT")) portName = path; else throw new BarcodePrinterIllegalArgumentException();
			IsAsync = useAsync;
			WriteTimeout = -1; ReadTimeout = -1;

			//Setup the Security Attributes Struct for opening the line.
			security.lpSecurityDescriptor = IntPtr.Zero;
			// Handle is marked inheritable by child processes.
			security.bInheritHandle = true;
			security.nLength = Convert.ToUInt32(Marshal.SizeOf(security));
		}

		/// <summary>
		/// Initializes a new instance of the ParallelConnection class.
		/// </summary>
		public ParallelConnection()
		{
			InitConstructors(ParallelConnection.DefaultPortName, true);
		}

		/// <summary>
		/// Initializes a new instance of the ParallelConnection class, using the specified port.
		/// </summary>
		/// <param name="portName">The port to use (for example, "LPT1").</param>
		public ParallelConnection(String portName)
		{
			InitConstructors(portName, true);
		}

		/// <summary>
		/// Initializes a new instance of the ParallelConnection class, using the specified port,
		/// union with a sync or async operation.
		/// </summary>
		/// <param name="portName">The port to use (for example, "LPT1").</param>
		/// <param name="useAsync">true for async; false for sync.</param>
		public ParallelConnection(String portName, bool useAsync)
		{
			InitConstructors(portName, useAsync);
		}

		/// <summary>
		/// Destructor to release parallel port resources.
		/// </summary>
		~ParallelConnection()
		{
			// Close can throw, for example if CloseHandle fails or the stream was finalized first;
			// an exception must not leave a finalizer.
			try
			{
				Dispose();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, 
		/// or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Gets an array of parallel port names for the current computer.
		/// </summary>
		/// <returns>An array of parallel port names for the current computer.</returns>
		public static String[] GetPortNames()
		{
			try
			{
				String[] foundPorts = new String[0];
				String[] matched = new String[0];

				return EnumPort.GetPortNames(EnumPort.SearchType.Parallel, ref foundPorts, ref matched);
			}
			catch
			{
				return new String[0];
			}
		}

		private void ThrowException()
		{
			// Only ERROR_IO_DEVICE maps to a connection error; every other last error is general.
			if ((UInt32)Kernel32Declarations.Win32Err.ERROR_IO_DEVICE == Kernel32Declarations.GetLastError())
			{
				throw new BarcodePrinterConnectionException();
			}

			throw new BarcodePrinterGeneralException();
		}

		/// <summary>
		/// Runs on a pool thread. The finally block always signals the event so Write never waits
		/// on a lost completion.
		/// </summary>
		private void EndWriteCallback(IAsyncResult asyncResult)
		{
			ASyncState state = (ASyncState)asyncResult.AsyncState;
			try
			{
				//Complete the write
				state.FStream.EndWrite(asyncResult);

				//Flush the file buffers.
				state.FStream.Flush();
			}
			catch (Exception ex)
			{
				//Save any information required in the state object
				state.ExceptionInfo = ex;
			}
			finally
			{
				//One less async read/write operation pending
				state.AddCounter(-1);

				//Signal that the async operation has completed
				state.ManualEvent.Set();
			}
		}

		/// <summary>
		/// Initializes a new instance of the ParallelConnection class, using the specified port.
		/// This will close any currently active Parallel Port connections.
		/// </summary>
		/// <param name="portName">The port to use (for example, "LPT1").</param>
		public void Init(String portName)
		{
			// Closes first so the old handle is not leaked when the port changes.
			Close();
			this.portName = portName;
		}

		/// <summary>
		/// Initializes a new instance of the ParallelConnection class, using the specified port,
		/// union with a sync or async operation.
		/// This will close any currently active Parallel Port connections.
		/// </summary>
		/// <param name="portName">The port to use (for example, "LPT1").</param>
		/// <param name="useAsync">true for async; false for sync.</param>
		public void Init(String portName, bool useAsync)
		{
			Close();
			this.portName = portName;
			this.IsAsync = useAsync;
		}

		/// <summary>
		/// Returns the name of the connection type.
		/// </summary>
		/// <returns>"Parallel:" + portName</returns>
		public override string ToString()
		{
			return "Parallel:" + portName;
		}

		/// <summary>
		/// Establishes a new Parallel Port connection.
		/// </summary>
		public void Open()
		{
			// Tracks success so the finally block closes a half-opened port.
			bool opened = false;

			//if already open, close the port
			Close();

			UInt32 flagsAndAttributes = (UInt32)(Kernel32Declarations.FileFlags.FILE_ATTRIBUTE_NORMAL
											   | Kernel32Declarations.FileFlags.FILE_FLAG_BACKUP_SEMANTICS);
			if (IsAsync)
			{
				// Overlapped mode is required for FileStream to run true async I/O on this handle.
				flagsAndAttributes |= (UInt32)Kernel32Declarations.FileFlags.FILE_FLAG_OVERLAPPED;
			}

			handle = Kernel32Declarations.CreateFile(
												this.portName,
												(UInt32)(Kernel32Declarations.FileAccess.GENERIC_READ | Kernel32Declarations.FileAccess.GENERIC_WRITE),
												(UInt32)(Kernel32Declarations.FileShare.FILE_SHARE_READ | Kernel32Declarations.FileShare.FILE_SHARE_WRITE),
												ref security,
												(UInt32)Kernel32Declarations.CreationDisposition.OPEN_EXISTING,
												flagsAndAttributes,
												IntPtr.Zero);
			if ((IntPtr)Kernel32Declarations.INVALID_HANDLE_VALUE == handle)
			{
				Close();
				this.ThrowException();
			}

			try
			{
				// The SafeFileHandle owns the raw handle, so closing the stream also closes it.
				// Close resets handle after closing the stream for that reason.
				fStream = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, true), FileAccess.Write, 2048, IsAsync);

				//Create the manual reset event and registered wait handle for asynchronous read/write operations.
				if (IsAsync)
				{
					manualWriteEvent= new ManualResetEvent(false);
					asyncWriteCallback = new AsyncCallback(EndWriteCallback);
					asyncWriteState = new ASyncState(0);
				}

				opened = true;
			}
			catch (IOException)
			{
				throw new BarcodePrinterConnectionException();
			}
			catch (ArgumentOutOfRangeException)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}
			catch (ArgumentException)
			{
				throw new BarcodePrinterConnectionException();
			}
			catch
			{
				throw new BarcodePrinterGeneralException();
			}
			finally
			{
				if (!opened) this.Close();
			}
		}

		/// <summary>
		/// Closes a Parallel Port connection.
		/// </summary>
		public void Close()
		{
			try
			{
				// The handle is closed directly only when no stream owns it; closing the stream
				// closes its handle. The resets in finally keep the handle from being used after
				// release.
				if ((IntPtr)Kernel32Declarations.INVALID_HANDLE_VALUE != this.handle && null == this.fStream)
				{
					Kernel32Declarations.FlushFileBuffers(this.handle);
					if (Kernel32Declarations.CloseHandle(this.handle))
							this.handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
					else
						this.ThrowException();
				}
				if (null != this.fStream)
				{
					this.fStream.Flush();
					this.fStream.Close();
					this.fStream = null;
					this.handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
				}
				if (null != this.manualWriteEvent)
				{
					this.manualWriteEvent.Close();
					this.manualWriteEvent = null;
				}
				if (null != this.asyncWriteState)
				{
					this.asyncWriteState.Dispose();
					this.asyncWriteState = null;
					this.asyncWriteCallback = null;
				}
			}
			catch (BarcodePrinterConnectionException)
			{
				throw;
			}
			catch (BarcodePrinterGeneralException)
			{
				throw;
			}
			catch (IOException)
			{
				throw new BarcodePrinterConnectionException();
			}
			catch
			{
				throw new BarcodePrinterGeneralException();
			}
			finally
			{
				// Best-effort cleanup that never throws, so the object always ends up closed.
				try
				{
					if ((IntPtr)Kernel32Declarations.INVALID_HANDLE_VALUE != this.handle && null == this.fStream)
					{
						Kernel32Declarations.CloseHandle(this.handle);
						this.handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
					}
				}
				catch
				{
					this.handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
				}
				try
				{
					if (null != this.fStream)
					{
						this.fStream.Close();
						this.fStream = null;
						this.handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
					}
				}
				catch
				{
					this.fStream = null;
					this.handle = Kernel32Declarations.INVALID_HANDLE_VALUE;
				}
			}
		}

		/// <summary>
		/// Writes an array of data to a ParallelConnection.
		/// </summary>
		/// <param name="array">An array of data.</param>
		public void Write(Byte[] array)
		{
			// A null array throws NullReferenceException here, before the range checks in the
			// three-argument overload.
			this.Write(array, 0, array.Length);
		}

		/// <summary>
		/// Writes a specified number of bytes to the output ParallelConnection at the specified offset.
		/// </summary>
		/// <param name="array">The byte array to write to the connection port.</param>
		/// <param name="offset">The zero-based byte offset in the array parameter at which to begin copying bytes to the connection port.</param>
		/// <param name="count">The number of bytes to write.</param>
		public void Write(Byte[] array, Int32 offset, Int32 count)
		{
			if (!IsConnected) throw new BarcodePrinterConnectionException();

			// Counter tracks pending async writes. This flag decides whether finally must undo the
			// increment.
			bool safeToDecrement = true;
			IAsyncResult result = null;
            try
            {
                if (IsAsync)
                {
                    asyncWriteState.Init(fStream, manualWriteEvent);
                    // Reset before BeginWrite, otherwise a signal left over from an earlier write
                    // would end the wait at once.
                    manualWriteEvent.Reset();
                    result = fStream.BeginWrite(array, offset, count, asyncWriteCallback, asyncWriteState);

                    //Async operation in progress
                    asyncWriteState.AddCounter(1);

                    // WriteTimeout also bounds async writes; -1 waits forever.
                    Boolean complete = manualWriteEvent.WaitOne(WriteTimeout, true);

                    //The async call completed so we don't need to decrement on error.
                    safeToDecrement = false;

                    // Exceptions caught in the callback are reported here as connection errors.
                    if (null != asyncWriteState.ExceptionInfo)
                    {
                        throw new BarcodePrinterConnectionException();
                    }

                    if (!complete)
                    {
                        //If async call still pending we need to decrement.
                        asyncWriteState.AddCounter(-1);
                        // On timeout the write is still pending and its result is dropped. Its
                        // callback keeps this state and event, so later writes and Close get new
                        // ones.
                        asyncWriteState = new ASyncState(0);
                        manualWriteEvent = new ManualResetEvent(false);
                        throw new BarcodePrinterWriteTimeoutException();
                    }
                }
                else
                {
                    this.fStream.Write(array, offset, count);
                    this.fStream.Flush();
                }
            }
			catch (BarcodePrinterConnectionException)
			{
				throw;
			}
			catch (BarcodePrinterWriteTimeoutException)
			{
				throw;
			}
			catch (TimeoutException)
			{
				throw new BarcodePrinterWriteTimeoutException();
			}
			catch (IOException)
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
			finally
			{
				if (this.IsAsync)
				{
					if (safeToDecrement)
					{
						//If async write not completed need to decrement.
						asyncWriteState.AddCounter(-1);
					}
				}
			}
		}

		/// <summary>
		/// Reads a number of bytes from the Parallel Port.
		/// </summary>
		/// <param name="array">An array of byte that is the storage location for the input.</param>
		/// <param name="offset">The location in array to store the input.</param>
		/// <param name="count">The number of bytes to be read.</param>
		/// <returns>Parallel per definition is a Write only port.
		/// Reads will always return 0 bytes to signify that there was nothing read.</returns>
		public Int32 Read(Byte[] array, Int32 offset, Int32 count)
		{
			return 0;
		}

		/// <summary>
		/// Gets the number of bytes of data available for reading.
		/// If we had Read capability, that is.
		/// <note type="note">
		/// Parallel per definition is a Write only port.
		/// No exception is thrown here even if you try to read from the Parallel Port.
		/// </note>
		/// </summary>
		/// <returns>Always 0.</returns>
		public Int32 BytesAvailable()
		{
			return 0;
		}

		/// <summary>
		/// Blocking call until the maxTimeout expires or data is available on the Parallel Port.
		/// This call will return once the timeout expires or when the output buffer contains some data.
		/// <note type="note">
		/// Parallel per definition is a Write only port.
		/// No exception is thrown here even if you try to read from the Parallel Port.
		/// </note>
		/// </summary>
		/// <param name="maxTimeout">The maximum amount of time in milliseconds 
		/// for which to block.</param>
		public void WaitForData(Int32 maxTimeout)
		{
			// Loops until the timeout runs out. Negative values other than -1 return at once. With
			// -1 it never returns, because BytesAvailable is always 0.
			while (InternalData.infiniteTime == maxTimeout || 0 < maxTimeout)
			{
				//There is data from the printer
				if (0 != BytesAvailable()) return;

				if (InternalData.infiniteTime == maxTimeout)
				{
					Thread.Sleep(InternalData.minSleepTime);
				}
				else
				{
					//Sleep as long as possible for the specified timeout.
					Int32 timeSlept = Math.Min(10, maxTimeout);
					Thread.Sleep(timeSlept);
					maxTimeout -= timeSlept;
				}
			}
			//Timeout has expired return and move on
		}
	}
}
