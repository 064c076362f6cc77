using System;
using System.IO;
using System.Threading;

namespace BarcodePrinter_API.Comm
{
    /// <summary>
    /// FileStreamConnection 클래스
    ///
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class FileStreamConnection : IPrinterConnection, IDisposable
    {
        public const int InfiniteTimeout = -1;
        private FileStream fileStream = null;
        private string name = "";

        private int writeTimeout = -1;
        /// <summary>
        /// Value in milliseconds passed to WaitOne in asynchronous Write; -1 (InfiniteTimeout)
        /// waits without limit. Used only when IsAsync is true.
        /// </summary>
        public int WriteTimeout
        {
            get { return this.writeTimeout; }
            set { this.writeTimeout = value; }
        }

        /// <summary>
        /// Stored but never consulted, since this connection cannot read.
        /// </summary>
        private int readTimeout = -1;
        public int ReadTimeout
        {
            get { return this.readTimeout; }
            set { this.readTimeout = value; }
        }

        public bool CanWrite { get { return true; } }
        public bool CanRead { get { return false; } }

        /// <summary>
        /// True only between a successful Open and the next Close; Write throws a connection
        /// exception while false.
        /// </summary>
        public bool IsConnected
        {
            get { return (null != this.fileStream); }
        }

        private bool isAsync = false;
        /// <summary>
        /// Takes effect only at the next Open, because the stream is created with this flag and the
        /// async state objects are built there.
        /// </summary>
        public bool IsAsync { get => this.isAsync; internal set => this.isAsync = value; }

        public string Name { get { return this.name; } }

        AsyncCallback asyncCallback = null;

        ManualResetEvent manualEvent = null;

        ASyncStateEx asyncState = null;

        /// <summary>
        /// Shared by all constructors so every instance starts closed, with both timeouts infinite.
        /// </summary>
        private void InitConstructors(string path, bool useAsync)
        {
            this.fileStream = null;
            this.name = path;
            this.IsAsync = useAsync;
            this.writeTimeout = FileStreamConnection.InfiniteTimeout;
            this.readTimeout = FileStreamConnection.InfiniteTimeout;
        }

        /// <summary>
        /// FileStreamConnection 기본 생성자입니다.
        /// </summary>
        public FileStreamConnection()
        {
            // An empty path makes Open fail until Init supplies a real one.
            this.InitConstructors("", true);
        }

        /// <summary>
        /// FileStreamConnection 파일 경로를 받는 생성자입니다.
        /// </summary>
        /// <param name="path">경로</param>
        public FileStreamConnection(string path)
        {
            this.InitConstructors(path, true);
        }

        /// <summary>
        /// FileStreamConnection 파일 경로와 Sync/Async 유무를 받는 생성자입니다.
        /// </summary>
        /// <param name="path">경로</param>
        /// <param name="useAsync">Sync/Async 유무</param>
        public FileStreamConnection(string path, bool useAsync)
        {
            this.InitConstructors(path, useAsync);
        }

        /// <summary>
        /// Finalizer runs Close, which can block polling the async state and can throw the
        /// library's exceptions on the finalizer thread.
        /// </summary>
        ~FileStreamConnection()
        {
            this.Dispose();
        }

        /// <summary>
        /// Dispose 함수입니다. 클래스가 사용하던 모든 리소스를 반환합니다.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }

        // Callback
        private void EndWriteCallback(IAsyncResult asyncResult)
        {
            ASyncStateEx stateEx = asyncResult.AsyncState as ASyncStateEx;

            try
            {
                FileStream fs = stateEx.Stream as FileStream;
                // Skips EndWrite when the stream was already closed by Close; the state is still
                // released in finally.
                if (fs.CanWrite == true)
                {
                    fs.EndWrite(asyncResult);
                    fs.Flush();
                }
            }
            catch (Exception ex)
            {
                // The exception is handed back through the shared state; Write checks it after the
                // wait and turns it into a connection exception.
                stateEx.ExceptionInfo = ex;
            }
            finally
            {
                stateEx.InactiveEx();
                stateEx.ManualEvent.Set();
            }
        }

        /// <summary>
        /// Init 함수입니다.
        ///
        /// Init()한 다음에는 항상 Close()를 한 다음에 Open() 하여 사용하도록 합니다.
        /// </summary>
        /// <param name="path">경로</param>
        public void Init(string path)
        {
            // Closing first drops any stream opened on the old path, so the new name is used only
            // by the next Open.
            this.Close();

            this.name = path;
        }

        /// <summary>
        /// Init 함수입니다. 경로와 Sync/Async 유무를 사용합니다.
        ///
        /// Init()한 다음에는 항상 Close()를 한 다음에 Open() 하여 사용하도록 합니다.
        /// </summary>
        /// <param name="path">경로</param>
        /// <param name="useAsync">Sync/Async 유무</param>
        public void Init(string path, bool useAsync)
        {
            this.Close();

            this.name = path;
            this.IsAsync = useAsync;
        }

        /// <summary>
        /// ToString 함수입니다.
        /// </summary>
        /// <returns>"File:객체이름"</returns>
        public override string ToString()
        {
            return "File:" + this.name;
        }

        /// <summary>
        /// Open 함수입니다. 파일을 사용가능한 상태로 만듭니다.
        /// </summary>
        public void Open()
        {
            // Set to true only as the last step of the try, so any failure leaves it false and
            // finally closes the half-built state.
            bool bException = false;

            // Reopening always discards the previous stream and async objects first.
            this.Close();

            try
            {
                // FileMode.Create truncates an existing file, and FileShare.None keeps other
                // handles out while the connection is open.
                this.fileStream = new FileStream(this.name,
                    FileMode.Create,
                    FileAccess.Write,
                    FileShare.None,
                    2048,
                    this.IsAsync);
                if (this.IsAsync == true)
                {
                    this.manualEvent = new ManualResetEvent(false);

                    this.asyncCallback = new AsyncCallback(this.EndWriteCallback);

                    // One state object is reused for every write, so only one asynchronous write
                    // may be in flight at a time.
                    this.asyncState = new ASyncStateEx(0);
                    this.asyncState.Init(this.fileStream, this.manualEvent);
                }

                bException = true;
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
                if (bException == false)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Close 함수입니다. 파일을 닫습니다.
        /// </summary>
        public void Close()
        {
            try
            {
                if (null != this.fileStream)
                {
                    // Closed before waiting so a pending asynchronous write completes; the loop
                    // then polls every 10 ms until the callback has marked the state inactive.
                    this.fileStream.Close();

                    if (null != this.asyncState)
                    {
                        while (true != this.asyncState.IsInactiveEx())
                            Thread.Sleep(10);
                    }

                    this.fileStream.Dispose();
                    this.fileStream = null;
                }

                if (null != this.manualEvent)
                {
                    this.manualEvent.Close();
                    this.manualEvent = null;
                }

                if (null != this.asyncState)
                {
                    this.asyncState.Dispose();
                    this.asyncState = null;
                    this.asyncCallback = null;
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
            finally
            {
                // Runs even when an exception was rethrown above, so fileStream ends up null
                // either way and IsConnected reports false.
                try
                {
                    if (null != this.fileStream)
                    {
                        this.fileStream.Close();
                        this.fileStream = null;
                    }
                }
                catch
                {
                    this.fileStream = null;
                }
            }
        }

        /// <summary>
        /// 바이트 배열을 씁니다. Sync/Async 에 따라 수행 결과가 달라집니다.
        /// </summary>
        /// <param name="array">바이트 배열</param>
        public void Write(byte[] array)
        {
            // A null array throws NullReferenceException here, before the range checks of the
            // three-argument overload.
            this.Write(array, 0, array.Length);
        }

        /// <summary>
        /// 바이트 배열을 offset 부터 count 길이만큼 씁니다.
        /// </summary>
        /// <param name="array">바이트 배열</param>
        /// <param name="offset">시작위치</param>
        /// <param name="count">길이</param>
        public void Write(byte[] array, int offset, int count)
        {
            if (this.IsConnected == false)
            {
                throw new BarcodePrinterConnectionException();
            }

            try
            {
                if (this.IsAsync == true)
                {
                    // A previous write still pending, for example after a timeout, rejects this
                    // one as a timeout rather than starting a second write on the shared state.
                    if (this.asyncState.IsInactiveEx() == false)
                    {
                        throw new BarcodePrinterWriteTimeoutException();
                    }
                    // Reset and activate before BeginWrite; the callback may fire before
                    // BeginWrite returns and must find the event unset.
                    this.asyncState.ManualEvent.Reset();
                    this.asyncState.ActiveEx();

                    bool bResult;

                    IAsyncResult asyncResult = this.fileStream.BeginWrite(array, offset, count, this.asyncCallback, this.asyncState);
                    // With the -1 default this waits until the callback runs. On timeout the write
                    // stays pending and the state stays active.
                    bResult = this.manualEvent.WaitOne(this.WriteTimeout, true);

                    // Checked before the timeout result, so a failed write is reported as a
                    // connection error even when the wait also expired.
                    if (null != this.asyncState.ExceptionInfo)
                    {
                        throw new BarcodePrinterConnectionException();
                    }

                    if (bResult == false)
                    {
                        throw new BarcodePrinterWriteTimeoutException();
                    }
                }
                else
                {
                    this.fileStream.Write(array, offset, count);
                    this.fileStream.Flush();
                }
            }
            catch (BarcodePrinterConnectionException)
            {
                // The library's own exceptions pass through unchanged; only framework exceptions
                // are translated below.
                throw;
            }
            catch (BarcodePrinterWriteTimeoutException)
            {
                throw;
            }
            catch (IOException)
            {
                throw new BarcodePrinterConnectionException();
            }
            catch (System.ArgumentOutOfRangeException)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
        }

        /// <summary>
        /// 바이트 배열을 offset 부터 count 길이만큼 읽습니다.
        ///
        /// FileStream 에서는 지원하지 않습니다.
        /// </summary>
        /// <param name="array">바이트 배열</param>
        /// <param name="offset">시작위치</param>
        /// <param name="count">길이</param>
        /// <returns>읽힌 크기</returns>
        public int Read(byte[] array, int offset, int count)
        {
            // Always returns 0 without touching the array, consistent with CanRead being false.
            return 0;
        }

        /// <summary>
        /// 읽을 수 있는 바이트 수를 확인합니다.
        ///
        /// FileStream 에서는 지원하지 않습니다.
        /// </summary>
        /// <returns>읽을 수 있는 크기</returns>
        public int BytesAvailable()
        {
            return 0;
        }

        /// <summary>
        /// 파일 데이터가 올 때까지 기다립니다.
        ///
        /// FileStream 에서는 지원하지 않습니다.
        /// </summary>
        /// <param name="maxTimeout">최대 시간</param>
        public void WaitForData(int maxTimeout)
        {
            // BytesAvailable always returns 0 here, so -1, which would wait for data forever,
            // returns at once. A positive timeout is spent in steps of at most 10 ms, e.g. 25
            // sleeps 10, 10, 5. Zero or another negative value returns at once.
            while (0 < maxTimeout)
            {
                if (0 != this.BytesAvailable()) break;

                int sleepMsec = System.Math.Min(10, maxTimeout);
                System.Threading.Thread.Sleep(sleepMsec);

                maxTimeout -= sleepMsec;
            }
        }
    }
}
