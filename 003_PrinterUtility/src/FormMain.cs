/*
 * Main window of a printer utility. It lets the user pick a port (USB, COM, LPT, LAN, Multi-LAN or
 * FILE), opens an IPrinterConnection for it, and hosts four pages (parameter, download, tool,
 * search) that call the public methods here to send data, read parameters or poll the printer.
 * FormLoadSetting loads the shared `setting` object during Load and feeds it to the menu, the
 * toolbars, the list view and the pages; FormSaveSetting writes it back on close. Long transfers
 * run on a ProgressForm worker or on getDataWorker, and data reaches them through public fields
 * such as SendDataBuffer, which must be set before the worker starts. USB device messages, and
 * clicks that find the status worker still busy, are deferred through timer_Main and its queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.ComponentModel;
using System.Resources;

using System.IO;
using System.IO.Ports;
using System.Threading;

using BarcodePrinter_API;
using BarcodePrinter_API.Comm;
using Common_Method;

namespace Printer_Utility
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Size of ReadDataBuffer, which the constructor allocates once, and the largest piece
        /// CallBack_SendData hands to a single Write call. Changing the value after construction
        /// does not resize ReadDataBuffer, and GetResponse stops reading when it reaches
        /// ReadDataBuffer.Length. Example: a 20000-byte send is written as 8192, 8192 and 3616
        /// bytes.
        /// </summary>
        public int MaxBufferSize = 8192;
        /// <summary>
        /// Static caption for message boxes and progress dialogs, set in the constructor from
        /// AssemblyTitle before any dialog can be shown.
        /// </summary>
        public static string appTitle;

        /// <summary>
        /// Application settings. The field is null until FormLoadSetting runs from FormMain_Load,
        /// so CurrentPortName, AddDateTimeInfo, CurrentDPIValue and every handler that reads
        /// setting.AppInfo need Load to have run first. An import keeps this object and replaces
        /// only its AppInfo.
        /// </summary>
        public Setting setting;
        /// <summary>
        /// Last connection that CreateInterface opened successfully. CloseInterface clears it
        /// before it closes the connection, and SendData and GetParameter use it to close whatever
        /// a worker left open after an aborted run.
        /// </summary>
        public IPrinterConnection CurrentConnection;
        /// <summary>
        /// Only reset to null and checked by Debug.Assert after transfers.
        /// </summary>
        public FileStream CurrentStream;
        /// <summary>
        /// Receive buffer shared by GetResponse, GetTrashData, GetSetnvrrResponse and
        /// DoWork_GetStatusData. Each of them overwrites it from offset 0, so only one read may use
        /// it at a time.
        /// </summary>
        public Byte[] ReadDataBuffer;
        /// <summary>
        /// Bytes handed to a worker. GetStatusData, SendData and GetParameter store it here before
        /// they start the worker, and the worker reads it back through the form passed as its
        /// argument.
        /// </summary>
        public Byte[] SendDataBuffer;
        /// <summary>
        /// Per-item callback for CallBack_GetParameter. It receives CurrentPage and one decoded
        /// ReceiveFormat, and any non-empty string it returns is shown as an error line in the
        /// progress dialog.
        /// </summary>
        public SetDataToPageObject SetDataToPage;
        /// <summary>
        /// When true, CallBack_GetParameter first queries the printer information and sets the DPI
        /// combo from the third comma-separated field before it reads the parameters.
        /// </summary>
        public bool CheckDPI;
        /// <summary>
        /// Page shown on the right, set when the list selection changes and passed to
        /// SetDataToPage.
        /// </summary>
        public UserControl CurrentPage;
        /// <summary>
        /// Operation text put into each progress line, which is built as "[port], message, ".
        /// </summary>
        public string ProgressMessage;
        /// <summary>
        /// Width left for a page on the right, computed once in the constructor as the split
        /// container width minus the splitter distance and splitter width.
        /// </summary>
        public int SubWindowsWidth;
        public int SubWindowsHeight;
        /// <summary>
        /// Callback for status data. DoWork_GetStatusData hands it each received chunk through
        /// Invoke, so it runs on the UI thread.
        /// </summary>
        public ProcessDataFunction ProcessData;
        /// <summary>
        /// Called from RunWorkerCompleted_GetStatusData whenever the status worker ends, whether it
        /// finished, was cancelled or failed, so GetStatusData must set it before the worker
        /// starts.
        /// </summary>
        public VoidFunction WorkerCompleted;
        /// <summary>
        /// False while page_Init rebuilds the pages and before the first load. FormSaveSetting does
        /// nothing while it is false, so settings are not saved from a half-built window.
        /// </summary>
        private bool IsLoad;
        /// <summary>
        /// Command-line arguments kept until FormMain_Load checks them for the "-f file" form.
        /// </summary>
        private string[] args;

        /// <summary>
        /// Raw port detail behind PortInfo, kept without the '&amp;' escaping that the label needs.
        /// </summary>
        private string portInfo;
        /// <summary>
        /// Port type last applied by toolStripComboBox_Port_SelectedIndexChanged and stored in the
        /// settings. It can differ from the combo text until that handler runs, and the handler
        /// compares the two to decide whether to stop status polling.
        /// </summary>
        public string CurrentPortName
        {
            get
            {
                return setting.AppInfo.Main_CurrentPortName;
            }
            private set
            {
                setting.AppInfo.Main_CurrentPortName = value;
            }
        }
        /// <summary>
        /// Text of the port label. For COM and LPT this is the device name from the settings; for
        /// the other port types it is the port type itself.
        /// </summary>
        public string PortName
        {
            get
            {
                return toolStripLabel_PortName.Text;
            }
            private set
            {
                toolStripLabel_PortName.Text = value;
            }
        }
        /// <summary>
        /// Port detail such as the USB device path, COM parameters, LAN address or output file. The
        /// getter returns the raw text, while the label gets each '&amp;' doubled so it is shown
        /// literally instead of as a mnemonic prefix; for example "a&amp;b" is displayed through
        /// "a&amp;&amp;b". The setter calls Replace on the value, so the value must not be null.
        /// </summary>
        public string PortInfo
        {
            get
            {
                return portInfo;
            }
            private set
            {
                portInfo = value;
                toolStripLabel_Info.Text = portInfo.Replace("&", "&&");
            }
        }


        /// <summary>
        /// Persisted flag that is copied into every ProgressForm this class opens, and toggled by
        /// its menu item.
        /// </summary>
        public bool AddDateTimeInfo
        {
            get
            {
                return setting.AppInfo.Menu_EnabledAddDateTimeInfo;
            }
            private set
            {
                setting.AppInfo.Menu_EnabledAddDateTimeInfo = value;
            }
        }
        /// <summary>
        /// Text of the model combo. FormMain_Load switches that combo to DropDown style, so the
        /// text may be a name that is not in its list.
        /// </summary>
        public string ModelName
        {
            get
            {
                return toolStripComboBox_Model.Text;
            }
            private set
            {
                toolStripComboBox_Model.Text = value;
            }
        }
        public string Emulation
        {
            get
            {
                return toolStripComboBox_Emulation.Text;
            }
            private set
            {
                toolStripComboBox_Emulation.Text = value;
            }
        }
        /// <summary>
        /// Emulation combo text converted through Constant.strEmulation. A name that is not in the
        /// table reads as 0, and setting a value that is not in the table sets the text to "".
        /// </summary>
        public int EmulationValue
        {
            get
            {
                return ConvertEmulationNameToValue(toolStripComboBox_Emulation.Text);
            }
            private set
            {
                toolStripComboBox_Emulation.Text = ConvertEmulationValueToName(value);
            }
        }
        /// <summary>
        /// DPI stored in the settings, as opposed to DPIValue, which reads the combo. A name that
        /// is not in Constant.strDPI gives 0, and setting an unknown value stores "".
        /// </summary>
        public int CurrentDPIValue
        {
            get
            {
                return ConvertDPINameToValue(setting.AppInfo.Main_CurrentDPI);
            }
            private set
            {
                setting.AppInfo.Main_CurrentDPI = ConvertDPIValueToName(value);
            }
        }
        public string DPI
        {
            get
            {
                return toolStripComboBox_DPI.Text;
            }
            private set
            {
                toolStripComboBox_DPI.Text = value;
            }
        }
        /// <summary>
        /// DPI combo text converted to its table value. Unknown text gives 0, and an unknown value
        /// sets the text to "".
        /// </summary>
        public int DPIValue
        {
            get
            {
                return ConvertDPINameToValue(toolStripComboBox_DPI.Text);
            }
            private set
            {
                toolStripComboBox_DPI.Text = ConvertDPIValueToName(value);
            }
        }
        /// <summary>
        /// Window and dialog title. It uses the first AssemblyTitle attribute unless that attribute
        /// is absent or empty, in which case it falls back to the executable's file name without
        /// extension, taken from the assembly's CodeBase.
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If at least one Title attribute exists
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }
        /// <summary>
        /// Four-part assembly version (major.minor.build.revision), passed to setting.Save and
        /// ExportFile.
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                // Get Assembly Version
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        /// <summary>
        /// First AssemblyTrademark value, or "" when the assembly has none. FormMain_Load uses it
        /// as the first folder level under the common application data folder.
        /// </summary>
        public string AssemblyTrademark
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTrademarkAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a copyright attribute, return its value
                return ((AssemblyTrademarkAttribute)attributes[0]).Trademark;
            }
        }

        #region Private Value

        /// <summary>
        /// AutoDetect USB Device
        /// </summary>
        private DeviceManagement usbDeviceManagement = new DeviceManagement();
        /// <summary>
        /// Notification handle filled by RegisterForDeviceNotifications in OnHandleCreated and
        /// passed back to UnregisterDeviceNotifications in OnHandleDestroyed.
        /// </summary>
        private IntPtr usbEventHandle = IntPtr.Zero;

        /// <summary>
        /// Deferred requests consumed by timer_Main_Tick. EnableMainTimer adds to it from WndProc
        /// and from the sync and status buttons when the status worker is still busy.
        /// </summary>
        private Queue<TimerType> m_TimerQueue = new Queue<TimerType>();

        /// <summary>
        /// Start folders for the import and export dialogs. Both begin at the desktop and then
        /// follow the folder of the last file chosen in each dialog.
        /// </summary>
        private string importDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        private string exportDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

        /// <summary>
        /// Resource manager for this form's type, used by LoadMenuComboBoxItems to load localized
        /// items into the timeout combos.
        /// </summary>
        private ResourceManager resManager;
        /// <summary>
        /// Last printer status and error words. uint.MaxValue in both means unknown.
        /// GetStatusString updates them, and toolStrip_Init draws the status label from them again,
        /// so a language switch translates the last status instead of losing it.
        /// </summary>
        private uint printerErrStatus;
        private uint printerErrError;
        /// <summary>
        /// The single worker for continuous status polling. Only one run can be active, because
        /// RunWorkerAsync on a busy worker throws, so callers stop it first with StopGetStatusData.
        /// </summary>
        private BackgroundWorker getDataWorker;
        /// <summary>
        /// Index of the selected list item, which is also the index of its page in pageSelectList.
        /// Both lists are filled in the same order (parameter, download, tool, search), and that
        /// match is what keeps the index valid for both.
        /// </summary>
        private int pageSelectIndex;
        /// <summary>
        /// Pages in the same order as the list view items. FormSaveSetting treats each entry as an
        /// IPageControl.
        /// </summary>
        private List<Control> pageSelectList = new List<Control>();
        private PageDownload pageDownload;
        private PageParameter pageParameter;
        private PageTool pageTool;
        private PageSearch pageSearch;

        #endregion

        /// <summary>
        /// Builds the controls, sets the title, allocates the shared buffers, wires getDataWorker
        /// and loads the string resources. Settings and pages are not created here; FormMain_Load
        /// does that, so `setting` is still null when the constructor returns.
        /// </summary>
        public FormMain(string[] args)
        {
            // Raises the process priority to RealTime for startup; the finally block of
            // FormMain_Load lowers it to High once loading has ended, whether or not it succeeded.
            System.Diagnostics.Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.RealTime;

            this.args = args;
            // Must run before any control is used. The width and height below, and every property
            // that reads a combo or label, depend on the controls created here.
            InitializeComponent();

            //===== General =====
            // Application Title
            appTitle = AssemblyTitle;
            // Form Title
            Text = AssemblyTitle;

            // Set initialize value
            ReadDataBuffer = new Byte[MaxBufferSize];
            // No transfer is in progress yet. SendData and GetParameter assert that CurrentStream
            // and CurrentConnection return to null after each run.
            SendDataBuffer = null;
            CurrentConnection = null;
            CurrentStream = null;
            SetDataToPage = null;
            CurrentPage = null;
            // uint.MaxValue in both words makes GetStatusString report the status as unknown until
            // a real reading arrives.
            printerErrStatus = uint.MaxValue;
            printerErrError = uint.MaxValue;

            //===== StatusData =====
            getDataWorker = new BackgroundWorker();
            // The worker sends data back through Invoke on ProcessData instead of through progress
            // reports.
            getDataWorker.WorkerReportsProgress = false;    // Do not report progress
            // Needed for StopGetStatusData; CancelAsync throws on a worker that does not support
            // cancellation.
            getDataWorker.WorkerSupportsCancellation = true;
            // Do not access the form's interface here, this function runs in a background thread
            getDataWorker.DoWork += new DoWorkEventHandler(DoWork_GetStatusData);
            // Runs on the UI thread when the worker ends and calls the stored WorkerCompleted
            // callback.
            getDataWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted_GetStatusData);

            // Initialize Width & Height
            SubWindowsWidth = splitContainer_leftright.Size.Width - splitContainer_leftright.SplitterDistance - splitContainer_leftright.SplitterWidth;
            // Height available to a page on the right, taken from the split container as it is
            // after InitializeComponent.
            SubWindowsHeight = splitContainer_leftright.Size.Height;

            // Load String in Resource File
            GetResourceString.Set("Printer_Utility.Properties.Resources", this.GetType().Assembly);
            // Registers the shared resource set first, then keeps this form's own resource manager
            // for the localized combo items.
            resManager = GetResourceString.GetResourceManager(this.GetType().FullName, this.GetType().Assembly);

            // Start the configuration file is not loaded
            IsLoad = false;
        }

        #region Interface

        /// <summary>
        /// Create the connection of the current port.
        /// </summary>
        /// <param name="mustRead">The connection must be able to read.</param>
        /// <param name="supportMultiLan">Multi-LAN is allowed.</param>
        /// <param name="supportSAMBA">SAM-BA mode of the USB device is allowed.</param>
        /// <param name="index">Index of the Multi-LAN address, -1 if there is no more address.</param>
        /// <param name="readTimeout">Read timeout in seconds, -1 is infinite.</param>
        /// <param name="writeTimeout">Write timeout in seconds, -1 is infinite.</param>
        /// <param name="showException">Show the exception instead of throwing it.</param>
        /// <returns>The opened connection or null.</returns>
        public IPrinterConnection CreateInterface(bool mustRead, bool supportMultiLan, bool supportSAMBA, ref int index, int readTimeout, int writeTimeout, bool showException)
        {
            // isOpened is set only after Open succeeds. If anything fails before that, the finally
            // block closes the half-built connection and the method returns null, or rethrows when
            // showException is false.
            bool isOpened = false;
            IPrinterConnection connection = null;

            // Callers that need one answering target pass supportMultiLan false; for Multi-LAN
            // they get a warning, a null connection and index -1, which stops their loops.
            if (!supportMultiLan)
            {
                if ("Multi-LAN" == CurrentPortName)
                {
                    MessageBox.Show(GetResourceString.GetString("MSG_NO_SUPPORT_MULTI_LAN_TO_READ"), appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    index = -1;
                    return null;
                }
            }

            // Non-Multi-LAN ports have exactly one target, so only index 0 opens. Example for LAN
            // in CallBack_SendData: the first pass uses index 0 and opens; the second pass uses
            // index 1, which is set to -1 here, and the loop returns.
            if (index != 0 && "Multi-LAN" != CurrentPortName)
            {
                index = -1;
                return null;
            }

            try
            {
                switch (CurrentPortName)
                {
                    case "USB":
                        // USB devices that IsAtmelDevice recognises open with the second
                        // USBConnection argument false, and only when supportSAMBA allows it.
                        // Otherwise the user gets a warning and the method returns null with index
                        // unchanged, so looping callers move on to the next index.
                        if (Atmel_Module.ATMEL_Control.IsAtmelDevice(PortName, PortInfo))
                        {
                            if (supportSAMBA)
                            {
                                connection = new USBConnection(PortInfo, false);
                            }
                            else
                            {
                                MessageBox.Show(GetResourceString.GetString("MSG_ONLY_SUPPORT_SAM_BA_MODE"), appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            connection = new USBConnection(PortInfo, true);
                        }
                        break;
                    case "COM":
                        connection = new SerialConnection(PortName, setting.AppInfo.Main_BaudRate, setting.AppInfo.Main_Parity, setting.AppInfo.Main_DataBits, setting.AppInfo.Main_StopBits, setting.AppInfo.Main_Handshake);
                        break;
                    case "LPT":
                        connection = new ParallelConnection(PortName);
                        break;
                    case "LAN":
                        connection = new TCPConnection(setting.AppInfo.Main_LAN_Address, setting.AppInfo.Main_LAN_PortNumber);
                        break;
                    case "Multi-LAN":
                        // The address list may be null or shorter than index; in either case index
                        // becomes -1 so callers stop, and no connection is made.
                        if (setting.AppInfo.Main_MultiLAN_AddressList != null && -1 != index && index < setting.AppInfo.Main_MultiLAN_AddressList.Count())
                        {
                            connection = new TCPConnection(setting.AppInfo.Main_MultiLAN_AddressList[index].Address, setting.AppInfo.Main_MultiLAN_AddressList[index].Port);
                        }
                        else
                        {
                            index = -1;
                            connection = null;
                        }
                        break;
                    case "FILE":
                        connection = new FileStreamConnection(PortInfo);
                        break;
                    default:
                        break;
                }

                if (connection != null)
                {
                    // FILE output is exempt from the read check. For other ports a caller that
                    // must read gets a warning and null when the connection reports that it cannot
                    // read, before any Open.
                    if ("FILE" != CurrentPortName && mustRead && !connection.CanRead)
                    {
                        connection = null;
                        MessageBox.Show(GetResourceString.GetString("MSG_NOT_BI_TRANSMISSIONS"), appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return null;
                    }

                    // Timeouts are given in seconds, -1 is infinite.
                    connection.WriteTimeout = writeTimeout * (writeTimeout >= 0 ? 1000 : 1);
                    connection.ReadTimeout = readTimeout * (readTimeout >= 0 ? 1000 : 1);
                    connection.Open();
                    // Set only after Open has succeeded, so CurrentConnection never holds a
                    // connection that failed to open.
                    CurrentConnection = connection;
                    isOpened = true;
                }
            }
            catch (Exception ex)
            {
                // With showException the error is shown and null is returned after the finally
                // block closes the connection; without it the exception goes to the caller, which
                // is how the send and read workers turn it into a progress error.
                if (showException)
                {
                    ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                if (!isOpened && connection != null)
                {
                    connection.Close();
                    connection = null;
                }
            }
            return connection;
        }

        /// <summary>
        /// Create the connection of the given USB device or of the LAN port.
        /// </summary>
        public IPrinterConnection CreateInterface(string portname, string portinfo, int readTimeout, int writeTimeout, bool showException)
        {
            // Variant for a device the caller names. Only USB devices that IsAtmelDevice does not
            // recognise, or the LAN address from the settings, produce a connection; for LAN the
            // portname and portinfo arguments are not used. Every other port type returns null,
            // and no read check is made.
            bool isOpened = false;
            IPrinterConnection connection = null;

            try
            {
                switch (CurrentPortName)
                {
                    case "USB":
                        if (!Atmel_Module.ATMEL_Control.IsAtmelDevice(portname, portinfo))
                        {
                            connection = new USBConnection(portinfo, true);
                        }
                        break;
                    case "LAN":
                        connection = new TCPConnection(setting.AppInfo.Main_LAN_Address, setting.AppInfo.Main_LAN_PortNumber);
                        break;
                    default:
                        break;
                }

                if (connection != null)
                {
                    // Timeouts are given in seconds, -1 is infinite.
                    connection.WriteTimeout = writeTimeout * (writeTimeout >= 0 ? 1000 : 1);
                    connection.ReadTimeout = readTimeout * (readTimeout >= 0 ? 1000 : 1);
                    connection.Open();
                    // As in the other overload, CurrentConnection changes only after a successful
                    // Open; failures are closed in finally.
                    CurrentConnection = connection;
                    isOpened = true;
                }
            }
            catch (Exception ex)
            {
                if (showException)
                {
                    ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                if (!isOpened && connection != null)
                {
                    connection.Close();
                    connection = null;
                }
            }
            return connection;
        }

        /// <summary>
        /// Does nothing for null. CurrentConnection is cleared before Close, so it ends up null
        /// even when Close fails. BarcodePrinterGeneralException from Close is always ignored.
        /// Other exceptions are shown when showException is true, otherwise rethrown when
        /// throwException is true, otherwise dropped. throwException matters only when
        /// showException is false.
        /// </summary>
        public void CloseInterface(IPrinterConnection connection, bool showException, bool throwException)
        {
            if (connection != null)
            {
                try
                {
                    CurrentConnection = null;
                    connection.Close();
                }
                catch (BarcodePrinterGeneralException)
                {
                }
                catch (Exception ex)
                {
                    if (showException)
                    {
                        ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
                    }
                    else if (throwException)
                    {
                        throw;
                    }
                }
            }
        }

        public string GetResponse(IPrinterConnection connection, string command, bool removeNewLine)
        {
            // Converts the command with the ASCII encoding, which turns each non-ASCII character
            // into '?'.
            return GetResponse(connection, System.Text.Encoding.ASCII.GetBytes(command), removeNewLine);
        }

        /// <summary>
        /// Send a command and read the answer up to the first new line.
        /// </summary>
        public string GetResponse(IPrinterConnection connection, byte[] command, bool removeNewLine)
        {
            // Reads one byte per call so that nothing after the line end is taken from the
            // connection; the following bytes stay there for GetSetnvrrResponse. After each byte
            // the whole buffer so far is decoded again and searched for CR LF.
            int totalBytes, readBytes;
            int newLineIndex = -1;
            string response = "";

            // The command is written even when the connection cannot read; in that case the method
            // returns "" without waiting for an answer.
            connection.Write(command);
            if (connection.CanRead)
            {
                totalBytes = 0;
                do
                {
                    readBytes = connection.Read(ReadDataBuffer, totalBytes, 1);
                    totalBytes += readBytes;
                    response = System.Text.Encoding.ASCII.GetString(ReadDataBuffer, 0, totalBytes);
                    // The printer ends its answer with CR LF; a lone LF does not end the read.
                    // The read also stops when the 8192-byte buffer is full.
                    newLineIndex = response.IndexOf("\r\n");
                } while (-1 == newLineIndex && totalBytes < ReadDataBuffer.Length);

                // Cuts the text at the CR LF, for example "12,3\r\n" becomes "12,3". If the buffer
                // filled up before any CR LF arrived, the full text is returned even when
                // removeNewLine is true.
                if (removeNewLine && -1 != newLineIndex)
                {
                    response = response.Remove(newLineIndex);
                }
            }
            return response;
        }

        /// <summary>
        /// Read and drop the data that is left in the connection.
        /// </summary>
        public int GetTrashData(IPrinterConnection connection)
        {
            // Sleeps 100 ms so that late bytes from an earlier exchange can arrive, then reads in
            // pieces of up to 64 bytes into the start of ReadDataBuffer until BytesAvailable
            // reports 0. It returns the number of bytes dropped. Callers run it before sending a
            // command so that old data is not taken as the answer.
            int totalBytes = 0;
            Thread.Sleep(100);
            while (connection.BytesAvailable() != 0)
            {
                int readBytes = connection.Read(ReadDataBuffer, 0, 64);
                totalBytes += readBytes;
            }
            return totalBytes;
        }

        /// <summary>
        /// Read the items of a setnvrr answer, each as "command,length,data".
        /// </summary>
        public List<ReceiveFormat> GetSetnvrrResponse(IPrinterConnection connection, int totalItem)
        {
            int totalBytes, readBytes;
            int remainingItems = totalItem;
            string text;
            // Alias of the shared ReadDataBuffer, so this method must not overlap another read.
            byte[] buffer = ReadDataBuffer;
            List<ReceiveFormat> datas = new List<ReceiveFormat>(0);

            if (connection.CanRead)
            {
                // Each item arrives as "command,length," followed by length data bytes and one
                // terminator byte. Example: "33,4," then 5 bytes gives Command 33, Length 4 and
                // the first 4 bytes as Data. totalItem 0 returns an empty list.
                while (remainingItems != 0)
                {
                    ReceiveFormat data = new ReceiveFormat();

                    // Command, ends with ','
                    totalBytes = 0;
                    do
                    {
                        readBytes = connection.Read(buffer, totalBytes, 1);
                        totalBytes += readBytes;
                    } while (12 >= totalBytes && ',' != buffer[totalBytes - 1]);
                    // A field that reaches 13 bytes without a ',' ends the parse, and the items
                    // read so far are returned. GetParameter treats an empty result as a read
                    // error.
                    if (12 < totalBytes) break;
                    text = System.Text.Encoding.ASCII.GetString(buffer, 0, totalBytes - 1);
                    // Convert.ToInt32 throws FormatException for text that is not decimal, so a
                    // garbled field raises an exception instead of ending the loop.
                    data.Command = Convert.ToInt32(text, 10);

                    // Length, ends with ','
                    totalBytes = 0;
                    do
                    {
                        readBytes = connection.Read(buffer, totalBytes, 1);
                        totalBytes += readBytes;
                    } while (12 >= totalBytes && ',' != buffer[totalBytes - 1]);
                    if (12 < totalBytes) break;
                    text = System.Text.Encoding.ASCII.GetString(buffer, 0, totalBytes - 1);
                    data.Length = Convert.ToInt32(text, 10);
                    // The length must satisfy 0 <= Length < buffer size, so Length + 1 bytes (data
                    // plus terminator) fit; with the 8192-byte buffer the largest accepted length
                    // is 8191.
                    if (data.Length < 0 || data.Length >= buffer.Length) break;

                    // Data and its terminator
                    totalBytes = 0;
                    do
                    {
                        // Asks only for the bytes still missing, so the read never passes the
                        // terminator of this item.
                        readBytes = connection.Read(buffer, totalBytes, data.Length + 1 - totalBytes);
                        totalBytes += readBytes;
                    } while (totalBytes < data.Length + 1);

                    data.Data = new byte[data.Length];
                    // The terminator is read but not copied, so Data holds exactly Length bytes.
                    Array.Copy(buffer, 0, data.Data, 0, data.Length);
                    datas.Add(data);
                    --remainingItems;
                }
            }
            return datas;
        }

        #endregion

        ///<summary>Called when a window is created</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            try
            {
                base.OnHandleCreated(e);
                // Registers this window for device notifications of the interface class given by
                // Constant.USBDeviceUUID after the base handler has run. It runs each time the
                // handle is created, and the returned handle is kept for unregistering.
                usbDeviceManagement.RegisterForDeviceNotifications("USB", this.Handle, new Guid(Constant.USBDeviceUUID), ref usbEventHandle);
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        ///<summary>Called when a window is destroyed</summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                base.OnHandleDestroyed(e);
                // Releases the registration made in OnHandleCreated.
                usbDeviceManagement.UnregisterDeviceNotifications(usbEventHandle);
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        ///<summary>Handle's to a method that overrides the internal window message and returns a message</summary>
        ///<param name="m">The message was saved by the windows message</param>
        protected override void WndProc(ref Message m)
        {
            try
            {
                // Only WM_DEVICECHANGE is examined, and every message, including this one, still
                // goes on to base.WndProc below.
                if (m.Msg == DeviceManagementApiDeclarations.WM_DEVICECHANGE)
                {
                    System.Console.WriteLine("WM_DEVICECHANGE");
                    // With USB auto-detect off, device changes are ignored.
                    if (setting.AppInfo.Menu_EnabledAutoDetectUSB)
                    {
                        switch (m.WParam.ToInt32())
                        {
                            case DeviceManagementApiDeclarations.DBT_DEVICEARRIVAL:    // Change in the hardware configuration - a device has been added
                                // An arrival matters only when no device path is stored yet; a
                                // device that is already selected stays selected when another one
                                // is plugged in.
                                if (string.IsNullOrEmpty(setting.AppInfo.Main_USBDevicePath))
                                {
                                    // The USB rescan runs 100 ms later from timer_Main_Tick
                                    // instead of inside the window message.
                                    EnableMainTimer(TimerType.DetectUSB);
                                }
                                break;
                            case DeviceManagementApiDeclarations.DBT_DEVICEREMOVECOMPLETE:
                                // A removal matters only when the removed device's name matches
                                // the stored device path.
                                if (usbDeviceManagement.DeviceNameMatch(m, setting.AppInfo.Main_USBDevicePath))
                                {
                                    EnableMainTimer(TimerType.DetectUSB);
                                }
                                break;
                        }
                    }
                }
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                ShowException.Show(this.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #region Get State String

        /// <summary>
        /// Turns the status and error words into label text and records them as the last state.
        /// Both words at uint.MaxValue mean unknown, both 0 give the name of the first strStatus
        /// entry, and otherwise error names take priority over status names.
        /// </summary>
        private string GetStatusString(uint errStatus, uint errError)
        {
            string state = "";

            if ((uint.MaxValue == errStatus) && (uint.MaxValue == errError))
            {
                state = GetResourceString.GetString("STATUS_UNKNOWN");
            }
            else if ((0 == errStatus) && (0 == errError))
            {
                state = GetResourceString.GetString(Constant.strStatus[0].Name);
            }
            else
            {
                // It will return the first root error message.
                if (0 != errError)
                {
                    // Every error entry whose bits overlap errError is added, joined by ", ".
                    // Example: if errError has bits that match two entries A and B, the text is
                    // "A, B".
                    foreach (ErrorData strErr in Constant.strError)
                    {
                        if (0 != (errError & strErr.Value))
                        {
                            if (0 != state.Length) state += ", ";
                            state += GetResourceString.GetString(strErr.Name);
                        }
                    }
                }

                // It will return the first root status message.
                // It will not be returning if it has error.
                if ((0 != errStatus) && (string.IsNullOrEmpty(state)))
                {
                    foreach (ErrorData strErr in Constant.strStatus)
                    {
                        if (0 != (errStatus & strErr.Value))
                        {
                            if (0 != state.Length) state += ", ";
                            state += GetResourceString.GetString(strErr.Name);
                        }
                    }
                }

                // If no table entry matched any set bit, the text falls back to unknown.
                if (string.IsNullOrEmpty(state))
                {
                    state = GetResourceString.GetString("STATUS_UNKNOWN");
                }
            }

            // Stored even for the unknown inputs, so toolStrip_Init can draw the same status again
            // after a language change.
            printerErrStatus = errStatus;
            printerErrError = errError;
            return state;
        }

        /// <summary>
        /// Joins the names of all strBurnError entries whose bits overlap errError, separated by ",
        /// "; errError 0 gives "".
        /// </summary>
        public string GetBurnErrString(uint errError)
        {
            string state = "";

            foreach (ErrorData strErr in Constant.strBurnError)
            {
                if (0 != (strErr.Value & errError))
                {
                    if (0 != state.Length) state += ", ";
                    state += GetResourceString.GetString(strErr.Name);
                }
            }

            return state;
        }
        #endregion

        /// <summary>
        /// Set ComboBoxPortName
        /// </summary>
        /// <param name="portName"></param>
        public void SetComboBoxPortName(string portName)
        {
            // Clearing the stored port type makes the handler see a change, so it stops status
            // polling and applies the port again even when portName equals the previous port. The
            // handler is called directly because setting Text to the text the combo already shows
            // may not raise SelectedIndexChanged.
            setting.AppInfo.Main_CurrentPortName = "";
            toolStripComboBox_Port.Text = portName;
            toolStripComboBox_Port_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Returns the type of the first entry whose Command equals value, or mm when none matches.
        /// </summary>
        public UnitType ConvertValueToUnitType(UnitTypeData[] datalist, int value)
        {
            foreach (UnitTypeData data in datalist)
            {
                if (data.Command == value) return data.Type;
            }

            return UnitType.mm;
        }

        /// <summary>
        /// Returns the Command of the first entry with this type, or -1 when none matches.
        /// </summary>
        public int ConvertUnitTypeToValue(UnitTypeData[] datalist, UnitType type)
        {
            foreach (UnitTypeData data in datalist)
            {
                if (data.Type == type) return data.Command;
            }

            return -1;
        }

        /// <summary>
        /// First DPI name for the value, or "" when the table has no such value.
        /// </summary>
        public string ConvertDPIValueToName(int value)
        {
            foreach (DPIData data in Constant.strDPI)
            {
                if (data.Value == value) return data.Name;
            }

            return "";
        }

        /// <summary>
        /// First DPI value for the name, or 0 when the name is not in the table.
        /// </summary>
        public int ConvertDPINameToValue(string name)
        {
            foreach (DPIData data in Constant.strDPI)
            {
                if (data.Name == name) return data.Value;
            }

            return 0;
        }

        /// <summary>
        /// Convert EmulationValue to EmulationName
        /// </summary>
        /// <param name="value">int: EmulationValue</param>
        /// <returns>string: EmulationName</returns>
        public string ConvertEmulationValueToName(int value)
        {
            // First emulation name for the value, or "" when none matches.
            foreach (EmulationData data in Constant.strEmulation)
            {
                if (data.Value == value) return data.Name;
            }

            return "";
        }

        /// <summary>
        /// Convert EmulationName to EmulationValue
        /// </summary>
        /// <param name="name">string: EmulationName</param>
        /// <returns>int: EmulationValue</returns>
        public int ConvertEmulationNameToValue(string name)
        {
            // First emulation value for the name, or 0 when none matches.
            foreach (EmulationData data in Constant.strEmulation)
            {
                if (data.Name == name) return data.Value;
            }

            return 0;
        }

        /// <summary>
        /// Check if to support back the current index of the new connector.
        /// </summary>
        /// <param name="index">Current index</param>
        /// <returns>Next index or -1 it if there isn't to support next index.</returns>
        public int ModifyPortListIndex(ref int index)
        {
            // For Multi-LAN, moves index forward past unchecked addresses and returns -1 when it
            // runs past the end or the list is null. Example with Checked [false, true, false]:
            // index 0 becomes 1, and index 2 becomes 3 and then -1. Other port types return index
            // unchanged, and CreateInterface handles any index other than 0 for them.
            switch (CurrentPortName)
            {
                case "USB":
                case "COM":
                case "LPT":
                case "LAN":
                case "FILE":
                    break;
                case "Multi-LAN":
                    if (setting.AppInfo.Main_MultiLAN_AddressList != null)
                    {
                        while (index < setting.AppInfo.Main_MultiLAN_AddressList.Count() && setting.AppInfo.Main_MultiLAN_AddressList[index].Checked == false)
                        {
                            ++index;
                        }
                        if (!(index < setting.AppInfo.Main_MultiLAN_AddressList.Count()))
                            index = -1;
                    }
                    else
                    {
                        index = -1;
                    }
                    break;
                default:
                    break;
            }
            return index;
        }

        /// <summary>
        /// Short target text for progress lines: the port type for USB and FILE, the device name
        /// for COM and LPT, the address text for LAN, and the address at index for Multi-LAN, or ""
        /// when index is -1 or out of range.
        /// </summary>
        public string ConvertProgressInfo(int index)
        {
            string info = "";
            switch (CurrentPortName)
            {
                case "USB":
                    info = CurrentPortName;
                    break;
                case "COM":
                    info = PortName;
                    break;
                case "LPT":
                    info = PortName;
                    break;
                case "LAN":
                    info = PortInfo;
                    break;
                case "Multi-LAN":
                    if (setting.AppInfo.Main_MultiLAN_AddressList != null && -1 != index && index < setting.AppInfo.Main_MultiLAN_AddressList.Count())
                    {
                        info = IPAddressConverter.ToString(setting.AppInfo.Main_MultiLAN_AddressList[index].Address, setting.AppInfo.Main_MultiLAN_AddressList[index].Port);
                    }
                    else
                    {
                        info = "";
                    }
                    break;
                case "FILE":
                    info = CurrentPortName;
                    break;
                default:
                    break;
            }
            return info;
        }

        public bool StopGetStatusData()
        {
            // CancelAsync only sets a request; the worker sees it at the top of its next loop
            // pass.
            if (getDataWorker.IsBusy)
            {
                getDataWorker.CancelAsync();
            }

            // Usually still true right after the cancel request, because the worker has not
            // finished yet. The sync and status buttons then retry through timer_Main instead of
            // opening a second connection.
            return getDataWorker.IsBusy;
        }

        /// <summary>
        /// Stores the command bytes and both callbacks in fields, then starts getDataWorker with
        /// the form as its argument. The caller must make sure the worker is idle; RunWorkerAsync
        /// on a busy worker throws InvalidOperationException, which is caught here and shown.
        /// </summary>
        public void GetStatusData(string source, ProcessDataFunction processData, VoidFunction workerCompleted)
        {
            try
            {
                byte[] writeBuffer = System.Text.Encoding.ASCII.GetBytes(source);

                SendDataBuffer = writeBuffer;
                ProcessData = processData;
                WorkerCompleted = workerCompleted;

                System.Diagnostics.Debug.Assert(getDataWorker.IsBusy == false);
                getDataWorker.RunWorkerAsync(this);
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread. It opens the current port once (index 0), drops stale bytes,
        /// writes SendDataBuffer and then reads until cancelled, passing each chunk to ProcessData
        /// on the UI thread. The finally block closes the connection on every exit.
        /// </summary>
        private void DoWork_GetStatusData(object senders, DoWorkEventArgs e)
        {
            // Do not access the form's interface here, this function runs in a background thread
            BackgroundWorker getDataWorker = senders as BackgroundWorker;
            FormMain myForm = e.Argument as FormMain;

            byte[] writeBuffer = myForm.SendDataBuffer;
            byte[] readBuffer = myForm.ReadDataBuffer;
            IPrinterConnection connection = null;

            string progressInfo0 = "[{0}], {1}, ";
            string progressInfo = "";
            int index = 0;
            try
            {
                index = myForm.ModifyPortListIndex(ref index);
                // progressInfo is built here but not used later in this method.
                progressInfo = String.Format(progressInfo0, myForm.ConvertProgressInfo(index), ProgressMessage);

                // The connection must be readable and Multi-LAN is refused; failures are shown by
                // CreateInterface itself and give null, which ends the worker with no data sent.
                connection = myForm.CreateInterface(true, false, false, ref index, setting.AppInfo.Menu_ReadTimeout, setting.AppInfo.Menu_WriteTimeout, true);
                if (connection == null)
                {
                    return;
                }

                // Stale bytes are dropped before writing, so the first chunk passed to ProcessData
                // belongs to this command.
                myForm.GetTrashData(connection);
                connection.Write(writeBuffer);

                // A connection that cannot read ends the worker right after the write;
                // RunWorkerCompleted still fires and calls WorkerCompleted.
                if (connection.CanRead)
                {
                    int totalBytes = 0;
                    while (true)
                    {
                        // Cancellation is checked once per pass, after WaitForData returns, so
                        // StopGetStatusData takes effect on the following pass.
                        if (getDataWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        connection.WaitForData(100);
                        if (connection.BytesAvailable() != 0)
                        {
                            // Reads whatever is there, up to the full shared buffer, into the
                            // start of ReadDataBuffer.
                            totalBytes = connection.Read(readBuffer, 0, readBuffer.Length);

                            // Copies the chunk because readBuffer is refilled on the next pass
                            // while the UI thread may still be using the data.
                            byte[] received = new byte[totalBytes];
                            Array.Copy(readBuffer, 0, received, 0, totalBytes);
                            // Invoke blocks this thread until ProcessData has returned on the UI
                            // thread, so chunks are handled one at a time and in order.
                            this.Invoke(new Action(() => myForm.ProcessData(received)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(myForm.Name, MethodBase.GetCurrentMethod().Name, ex);
                return;
            }
            finally
            {
                // Closes quietly: errors from Close are neither shown nor thrown.
                myForm.CloseInterface(connection, false, false);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Error and cancellation are not handled separately;
        /// WorkerCompleted is called in every case.
        /// </summary>
        private void RunWorkerCompleted_GetStatusData(object senders, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
            }
            else if (e.Cancelled)
            {
            }

            WorkerCompleted();
        }

        public void SendData(string source, bool isParameter, string progressMessage)
        {
            // Encodes the text as ASCII before sending; characters outside ASCII are sent as '?'.
            SendData(System.Text.Encoding.ASCII.GetBytes(source), isParameter, progressMessage);
        }

        /// <summary>
        /// Shows a modal ProgressForm whose worker is CallBack_SendData and returns only after that
        /// dialog closes. The bytes reach the worker through SendDataBuffer, and the dialog title
        /// and ProgressMessage depend on whether the data is a parameter set.
        /// </summary>
        public void SendData(byte[] writeBuffer, bool isParameter, string progressMessage)
        {
            try
            {
                SendDataBuffer = writeBuffer;

                ProgressForm progressForm = new ProgressForm();
                progressForm.DoWork += new ProgressForm.DoWorkEventHandler(CallBack_SendData);
                progressForm.Argument = this;

                progressForm.DefaultStatusText = GetResourceString.GetString("MSG_PLEASE_WAIT");
                progressForm.CancellingText = GetResourceString.GetString("MSG_CANCEL_OPERATION");
                // An empty progressMessage is replaced by the default text for the chosen kind of
                // send.
                if (isParameter)
                {
                    progressForm.Text = GetResourceString.GetString("TITLE_SEND_PRINTER_PARAMETER");
                    if (string.IsNullOrEmpty(progressMessage))
                        ProgressMessage = GetResourceString.GetString("TITLE_SEND_PARAMETER");
                    else
                        ProgressMessage = progressMessage;
                }
                else
                {
                    progressForm.Text = GetResourceString.GetString("TITLE_SEND_COMMAND");
                    if (string.IsNullOrEmpty(progressMessage))
                        ProgressMessage = GetResourceString.GetString("TITLE_SEND_COMMAND");
                    else
                        ProgressMessage = progressMessage;
                }
                progressForm.MessageBoxCaption = appTitle;
                progressForm.AddDateTimeInfo = AddDateTimeInfo;

                DialogResult ret = progressForm.ShowDialog();
                if (ret == DialogResult.Cancel)
                {
                    // 'Cancel' was pressed and the processing was canceled by the user.
                    // The ProgressDialog has already set its DialogResult to Cancel.
                }
                else if (ret == DialogResult.Abort)
                {
                    // An error has occurred. The ProgressDialog has already set its DialogResult to Abort.
                    System.Diagnostics.Debug.Assert(CurrentStream == null);
                    // After an error the worker may have left CurrentConnection open, so it is
                    // closed here without reporting close errors.
                    CloseInterface(CurrentConnection, false, false);
                }
                else if (ret == DialogResult.OK)
                {
                    // The background operation completed successfully and the ProgressDialog
                    // has already set its DialogResult to OK.
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.Diagnostics.Debug.Assert(CurrentStream == null);
                System.Diagnostics.Debug.Assert(CurrentConnection == null);
            }
        }

        /// <summary>
        /// Called when we are ready to send the rendered data to the printer.
        /// </summary>
        /// <param name="sender">ProgressForm that initiated the worker thread.</param>
        private void CallBack_SendData(ProgressForm sender, DoWorkEventArgs e)
        {
            // Sends SendDataBuffer to each target in turn. index starts at -1 and goes up by one
            // each pass; ModifyPortListIndex skips unchecked Multi-LAN entries, and the loop
            // returns once index is -1. Example with Multi-LAN entries 0 and 2 checked: it sends
            // to 0, then to 2, then index 3 becomes -1. For LAN it sends once, and the second pass
            // ends it.
            FormMain myForm = sender.Argument as FormMain;

            byte[] writeBuffer = myForm.SendDataBuffer;
            IPrinterConnection connection = null;

            string progressInfo0 = "[{0}], {1}, ";
            string progressInfo = "";
            try
            {
                int index = -1;
                while (true)
                {
                    // Closes the previous target's connection before the next one. throwException
                    // is true, so a close failure reaches the outer catch and ends the whole send
                    // with an error line.
                    if (connection != null)
                    {
                        myForm.CloseInterface(connection, false, true);
                        connection = null;
                    }

                    if (sender.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    try
                    {
                        // Create communication channel.
                        index = index + 1;
                        index = myForm.ModifyPortListIndex(ref index);
                        progressInfo = String.Format(progressInfo0, myForm.ConvertProgressInfo(index), ProgressMessage);
                        // showException is false, so an open failure is thrown and caught below,
                        // which lets the loop go on to the next target instead of showing a
                        // message box from the worker thread.
                        connection = myForm.CreateInterface(false, true, false, ref index, setting.AppInfo.Menu_ReadTimeout, setting.AppInfo.Menu_WriteTimeout, false);
                    }
                    catch (Exception ex)
                    {
                        sender.SetErrorProgress(CombineString.ExceptionForProgressBar(progressInfo, ShowException.GetExceptionMessage(ex)));
                        // index keeps its value, so the next pass tries the following entry; for
                        // non-Multi-LAN ports the next pass ends the loop.
                        continue;
                    }
                    if (-1 == index) return;

                    // Null with a valid index happens, for example, when a SAM-BA device is
                    // refused; that target is skipped.
                    if (connection == null) continue;

                    sender.SetProgress(0, CombineString.StartMessageForProgressBar(progressInfo));

                    // Send data.
                    int writeSize;
                    // Progress goes 0, 8192, 16384 of 20000 for a 20000-byte buffer, and
                    // cancellation is checked before each piece is written.
                    for (int it = 0; it < writeBuffer.Length; it += writeSize)
                    {
                        sender.SetProgress(it, writeBuffer.Length);

                        if (sender.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        writeSize = Math.Min(myForm.MaxBufferSize, writeBuffer.Length - it);
                        connection.Write(writeBuffer, it, writeSize);
                    }
                    // Reports the finished message for this target; the loop then moves on to the
                    // next target.
                    sender.SetProgress(100, CombineString.FinishedMessageForProgressBar(progressInfo));
                }
            }
            catch (Exception ex)
            {
                sender.SetErrorProgress(CombineString.ExceptionForProgressBar(progressInfo, ShowException.GetExceptionMessage(ex)));
                return;
            }
            finally
            {
                // Closes the last connection on every exit without reporting close errors.
                myForm.CloseInterface(connection, false, false);
            }
        }

        /// <summary>
        /// Reads parameters from the printer through a modal ProgressForm running
        /// CallBack_GetParameter. Multi-LAN is refused at once because the answer must come from
        /// one printer. The request text, the per-item callback and the DPI flag are stored in
        /// fields for the worker.
        /// </summary>
        public void GetParameter(string str, int commandCount, SetDataToPageObject SetDataToPage, bool checkDPI)
        {
            if ("Multi-LAN" == CurrentPortName)
            {
                MessageBox.Show(GetResourceString.GetString("MSG_NO_SUPPORT_MULTI_LAN_TO_READ"), appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                byte[] writeBuffer = System.Text.Encoding.ASCII.GetBytes(str);

                SendDataBuffer = writeBuffer;
                this.SetDataToPage = SetDataToPage;
                this.CheckDPI = checkDPI;

                ProgressForm progressForm = new ProgressForm();
                progressForm.DoWork += new ProgressForm.DoWorkEventHandler(CallBack_GetParameter);
                progressForm.Argument = this;

                progressForm.DefaultStatusText = GetResourceString.GetString("MSG_PLEASE_WAIT");
                progressForm.CancellingText = GetResourceString.GetString("MSG_CANCEL_OPERATION");
                progressForm.Text = GetResourceString.GetString("TITLE_GET_PRINTER_PARAMETER");
                ProgressMessage = GetResourceString.GetString("TITLE_GET_PARAMETER");
                progressForm.MessageBoxCaption = appTitle;
                progressForm.AddDateTimeInfo = AddDateTimeInfo;

                DialogResult ret = progressForm.ShowDialog();
                if (ret == DialogResult.Cancel)
                {
                    // 'Cancel' was pressed and the processing was canceled by the user.
                    // The ProgressDialog has already set its DialogResult to Cancel.
                }
                else if (ret == DialogResult.Abort)
                {
                    // An error has occurred. The ProgressDialog has already set its DialogResult to Abort.
                    System.Diagnostics.Debug.Assert(CurrentStream == null);
                    CloseInterface(CurrentConnection, false, false);
                }
                else if (ret == DialogResult.OK)
                {
                    // The background operation completed successfully and the ProgressDialog
                    // has already set its DialogResult to OK.
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                System.Diagnostics.Debug.Assert(CurrentStream == null);
                System.Diagnostics.Debug.Assert(CurrentConnection == null);
            }
        }

        private void CallBack_GetParameter(ProgressForm sender, DoWorkEventArgs e)
        {
            // Same target loop as CallBack_SendData, but it opens readable connections only and
            // refuses Multi-LAN, so it makes at most one pass. Per target it drops stale bytes,
            // sends Constant.byteSpecial, optionally reads the DPI, sends the request, reads an
            // item count and then that many items, and ends with Constant.byteExit.
            FormMain myForm = (FormMain)sender.Argument;

            // Starts from CurrentConnection, so the first pass closes any connection still
            // registered there before it opens a new one.
            IPrinterConnection connection = myForm.CurrentConnection;
            byte[] writeBuffer = myForm.SendDataBuffer;
            byte[] readBuffer = myForm.ReadDataBuffer;

            string progressInfo0 = "[{0}], {1}, ";
            string progressInfo = "";
            try
            {
                string str;
                int index = -1;
                while (true)
                {
                    if (connection != null)
                    {
                        myForm.CloseInterface(connection, false, true);
                        connection = null;
                    }

                    if (sender.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    try
                    {
                        // Create communication channel.
                        index = index + 1;
                        index = myForm.ModifyPortListIndex(ref index);
                        progressInfo = String.Format(progressInfo0, myForm.ConvertProgressInfo(index), ProgressMessage);
                        connection = CreateInterface(true, false, false, ref index, setting.AppInfo.Menu_ReadTimeout, setting.AppInfo.Menu_WriteTimeout, false);
                    }
                    catch (Exception ex)
                    {
                        sender.SetErrorProgress(CombineString.ExceptionForProgressBar(progressInfo, ShowException.GetExceptionMessage(ex)));
                        continue;
                    }
                    if (-1 == index) return;

                    if (connection == null) continue;

                    sender.SetProgress(0, CombineString.StartMessageForProgressBar(progressInfo));

                    // Send data.
                    myForm.GetTrashData(connection);

                    connection.Write(Constant.byteSpecial);

                    if (myForm.CheckDPI && connection.CanRead)
                    {
                        // The reply must have at least three comma-separated fields; a shorter
                        // reply throws IndexOutOfRangeException, which the outer catch reports as
                        // an error.
                        string response = GetResponse(connection, Constant.strInfo, true);
                        string[] fields = response.Split(',');

                        foreach (DPIData str_dpi in Constant.strDPI)
                        {
                            if (fields[2].Equals(str_dpi.Value.ToString(CultureInfo.InvariantCulture)))
                            {
                                // Invoke changes the combo on the UI thread;
                                // toolStripComboBox_DPI_SelectedIndexChanged then stores the new
                                // DPI.
                                this.Invoke(new Action(() => toolStripComboBox_DPI.Text = str_dpi.Name));
                                break;
                            }
                        }
                    }

                    string strId = myForm.GetResponse(connection, writeBuffer, true);
                    // Without reading, GetResponse returned "" and Convert.ToInt32 would throw on
                    // it, so the count is forced to 0 and no items are read.
                    if (!connection.CanRead)
                    {
                        strId = "0";
                    }
                    int totalItem = Convert.ToInt32(strId, 10);
                    int remainingItems = totalItem;
                    while (remainingItems != 0)
                    {
                        // Item k of n is shown as k out of n + 1, for example 1/5 to 4/5 for 4
                        // items, so the bar does not look full before the exit command.
                        sender.SetProgress(totalItem - remainingItems + 1, totalItem + 1);
                        if (sender.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // Reads exactly one item per pass so that progress and cancellation are
                        // handled between items.
                        List<ReceiveFormat> datas = GetSetnvrrResponse(connection, 1);
                        // An empty list means the item could not be parsed; the whole read stops
                        // with an error and no exit command is sent.
                        if (datas.Count == 0)
                        {
                            sender.SetErrorProgress(CombineString.ExceptionForProgressBar(progressInfo, GetResourceString.GetString("MSG_READ_DATA_ERROR")));
                            return;
                        }
                        // The callback runs on this worker thread, not through Invoke. A non-empty
                        // return is shown as an error, and reading goes on with the next item.
                        str = myForm.SetDataToPage(myForm.CurrentPage, datas[0]);
                        if (str.Length != 0)
                        {
                            sender.SetErrorProgress(CombineString.ExceptionForProgressBar(progressInfo, str));
                        }
                        --remainingItems;
                    }
                    // Sent only after all items have been read.
                    connection.Write(Constant.byteExit);

                    sender.SetProgress(100, CombineString.FinishedMessageForProgressBar(progressInfo));
                }
            }
            catch (Exception ex)
            {
                sender.SetErrorProgress(CombineString.ExceptionForProgressBar(progressInfo, ShowException.GetExceptionMessage(ex)));
                return;
            }
            finally
            {
                myForm.CloseInterface(connection, false, false);
            }
        }

        /// <summary>
        /// Item 0 of each timeout combo stands for infinite (-1). Any other value is shown by
        /// joining the number with the unit word taken from the second word of item 1; for example
        /// 10 gives "10 unit" when item 1 reads "1 unit". LoadMenuComboBoxItems must run first so
        /// that item 1 exists in the current language.
        /// </summary>
        private void InitTimeoutValue()
        {
            // When setting.AppInfo.Menu_WriteTimeout = -1
            if (-1 == setting.AppInfo.Menu_WriteTimeout)
            {
                toolStripComboBox_Write.SelectedIndex = 0;
            }
            else
            {
                string[] key = toolStripComboBox_Write.Items[1].ToString().Split(' ');
                toolStripComboBox_Write.Text = setting.AppInfo.Menu_WriteTimeout.ToString(CultureInfo.InvariantCulture) + " " + key[1];
            }

            // When setting.AppInfo.Menu_ReadTimeout = -1
            if (-1 == setting.AppInfo.Menu_ReadTimeout)
            {
                toolStripComboBox_Read.SelectedIndex = 0;
            }
            else
            {
                string[] key = toolStripComboBox_Read.Items[1].ToString().Split(' ');
                toolStripComboBox_Read.Text = setting.AppInfo.Menu_ReadTimeout.ToString(CultureInfo.InvariantCulture) + " " + key[1];
            }
        }

        private void LoadMenuComboBoxItems()
        {
            // Reloads both timeout combos with item text from this form's resources in the current
            // language.
            ToolStripComboBox[] strcbArray = new ToolStripComboBox[]{
                    toolStripComboBox_Write,
                    toolStripComboBox_Read
                };
            GetResourceString.ApplyToolStripComboBox(strcbArray, resManager);
        }

        /// <summary>
        /// Applies the menu part of the settings. The language is applied first because the later
        /// steps read localized text. On an import the port combo takes the imported port type; on
        /// first load toolStrip_Init sets it.
        /// </summary>
        private void mainMenu_Init(bool IsInit)
        {
            //===== Language =====
            SetLanguageChecked(setting.AppInfo.Menu_Language, false);

            //===== Port Selection Page =====
            if (!IsInit)
            {
                toolStripComboBox_Port.Text = setting.AppInfo.Main_CurrentPortName;
            }

            // Set USB List
            SetautoDetectUSBToolStripMenuItem();

            // Load Menu Item for ComboBox
            LoadMenuComboBoxItems();

            // Initialize the read and write timeout values
            InitTimeoutValue();

            //===== Other =====
            addDateTimeInformationToolStripMenuItem.Checked = AddDateTimeInfo;

            return;
        }

        /// <summary>
        /// Selects the stored port, model, emulation and DPI in the toolbar combos. List items are
        /// added only on the first load; later calls only select them again. A stored value that is
        /// not in its list falls back to the first table entry, and that fallback is written back
        /// to the settings.
        /// </summary>
        private void toolStrip_Init(bool IsInit)
        {
            string strEmulationValue;

            //===== Port Selection Page =====
            if (IsInit)
            {
                foreach (string strPort in Constant.strPort)
                {
                    toolStripComboBox_Port.Items.Add(strPort);
                }
            }

            // An unknown stored port type selects the first port in Constant.strPort.
            if (toolStripComboBox_Port.Items.Contains(setting.AppInfo.Main_CurrentPortName))
            {
                toolStripComboBox_Port.Text = setting.AppInfo.Main_CurrentPortName;
            }
            else
            {
                toolStripComboBox_Port.Text = Constant.strPort[0];
            }

            //===== Printer Model Selection Page =====

            if (IsInit)
            {
                foreach (ModelData data in Constant.strModel)
                {
                    // Entries without a name and names already in the list are skipped, so each
                    // name appears once.
                    if (string.IsNullOrEmpty(data.Name)) continue;
                    if (toolStripComboBox_Model.Items.Contains(data.Name)) continue;

                    toolStripComboBox_Model.Items.Add(data.Name);
                }
            }

            if (toolStripComboBox_Model.Items.Contains(setting.AppInfo.Main_CurrentModel))
            {
                toolStripComboBox_Model.Text = setting.AppInfo.Main_CurrentModel;
            }
            else
            {
                toolStripComboBox_Model.Text = Constant.strModel[0].Name;
                // The fallback model name is passed to AppInfo.Init2.
                setting.AppInfo.Init2(toolStripComboBox_Model.Text);
            }

            //===== Emulation Page =====

            if (IsInit)
            {
                foreach (EmulationData str_e in Constant.strEmulation)
                {
                    toolStripComboBox_Emulation.Items.Add(str_e.Name);
                }
            }

            // The stored value is turned into its name first; a value that is not in the table
            // gives "", which is never in the list, so the first emulation is used and stored.
            strEmulationValue = ConvertEmulationValueToName(setting.AppInfo.Main_CurrentEmulationValue);
            if (toolStripComboBox_Emulation.Items.Contains(strEmulationValue))
            {
                toolStripComboBox_Emulation.Text = strEmulationValue;
            }
            else
            {
                toolStripComboBox_Emulation.Text = Constant.strEmulation[0].Name;
                setting.AppInfo.Main_CurrentEmulationValue = EmulationValue;
            }

            //===== DPI =====
            if (IsInit)
            {
                foreach (DPIData str_dpi in Constant.strDPI)
                {
                    toolStripComboBox_DPI.Items.Add(str_dpi.Name);
                }
            }

            if (toolStripComboBox_DPI.Items.Contains(setting.AppInfo.Main_CurrentDPI))
            {
                toolStripComboBox_DPI.Text = setting.AppInfo.Main_CurrentDPI;
            }
            else
            {
                toolStripComboBox_DPI.Text = Constant.strDPI[0].Name;
                setting.AppInfo.Main_CurrentDPI = toolStripComboBox_DPI.Text;
            }

            //===== State Page =====

            toolStripLabel_Status.Text = GetStatusString(printerErrStatus, printerErrError);

            return;
        }

        private void mainlistview_Init(bool IsInit)
        {
            // Items and groups are rebuilt on every load so their text follows the current
            // language. All four items go into the first navigation group, in the same order as
            // pageSelectList.
            listView_Main.Items.Clear();
            listView_Main.Groups.Clear();

            foreach (string strItem in Constant.strNavigationPane)
            {
                listView_Main.Groups.Add(strItem, GetResourceString.GetString(strItem));
            }

            ListViewItem item = new ListViewItem
            {
                Text = GetResourceString.GetString("TITLE_PARAMETER_SETTING"),
                Group = listView_Main.Groups[Constant.strNavigationPane[0]],
                ImageIndex = 2,     // application-check-icon.png
            };
            listView_Main.Items.Add(item);

            item = new ListViewItem
            {
                Text = GetResourceString.GetString("TITLE_DOWNLOAD"),
                Group = listView_Main.Groups[Constant.strNavigationPane[0]],
                ImageIndex = 0,     // print-download.png
            };
            listView_Main.Items.Add(item);

            item = new ListViewItem
            {
                Text = GetResourceString.GetString("TITLE_TOOL"),
                Group = listView_Main.Groups[Constant.strNavigationPane[0]],
                ImageIndex = 6,     // tools.png
            };
            listView_Main.Items.Add(item);

            item = new ListViewItem
            {
                Text = GetResourceString.GetString("TITLE_SEARCH"),
                Group = listView_Main.Groups[Constant.strNavigationPane[0]],
                ImageIndex = 12,    // printer-search.png
            };
            listView_Main.Items.Add(item);
        }

        private void page_Init(bool IsInit)
        {
            // New page instances are created on every call, replacing the ones in the right panel.
            // IsLoad stays false until the pages exist, so FormSaveSetting cannot run page
            // SaveSetting on a half-built list.
            IsLoad = false;

            splitContainer_leftright.Panel2.Controls.Clear();
            pageSelectList.Clear();

            // Table Normal
            pageParameter = new PageParameter(this)
            {
                Dock = DockStyle.Fill,
                Visible = true,
            };
            pageSelectList.Add(pageParameter);

            // Download
            pageDownload = new PageDownload(this)
            {
                Dock = DockStyle.Fill,
                Visible = false,
            };
            pageSelectList.Add(pageDownload);

            // Tool
            pageTool = new PageTool(this)
            {
                Dock = DockStyle.Fill,
                Visible = false,
            };
            pageSelectList.Add(pageTool);

            // Search Printer
            pageSearch = new PageSearch(this)
            {
                Dock = DockStyle.Fill,
                Visible = false,
            };
            pageSelectList.Add(pageSearch);

            splitContainer_leftright.Panel2.Controls.AddRange(pageSelectList.ToArray());

            // The first load, or a stored index past the end, selects the first page.
            if (IsInit || pageSelectIndex >= listView_Main.Items.Count)
            {
                pageSelectIndex = 0;
            }
            listView_Main.Items[pageSelectIndex].Focused = true;
            listView_Main.Items[pageSelectIndex].Selected = true;
            ListViewItem nowItem0 = listView_Main.Items[pageSelectIndex];
            // mainlistview_Init has just reset every icon to its even, normal index, so +1
            // switches the selected item to its "-select" icon; listView_Main_SelectedIndexChanged
            // takes it back with -1.
            nowItem0.ImageIndex = nowItem0.ImageIndex + 1;//按鍵開啟:1 =0+1->e.g.PNG:print-download-select.png
            listView_Main.Items[pageSelectIndex].Font = new Font(listView_Main.Font, System.Drawing.FontStyle.Underline);
            // Restores the window size saved by FormSaveSetting.
            this.Size = new Size(setting.AppInfo.Width, setting.AppInfo.Height);

            IsLoad = true;
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Modify style of comboBox of model
            toolStripComboBox_Model.Enabled = false;
            toolStripComboBox_Model.DropDownStyle = ComboBoxStyle.DropDown;

            try
            {
                // Settings live in a folder under the common application data folder, named by the
                // trademark and then the title, created if missing.
                string folderName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AssemblyTrademark);
                folderName = System.IO.Path.Combine(folderName, AssemblyTitle);
                System.IO.Directory.CreateDirectory(folderName);

                FormLoadSetting(folderName, Setting.SettingFile, true);

                // -f "filename": Open as folder
                // Drag file to open.
                if (args.Count() == 2 &&
                    (args[0] == "-f"))
                {
                    listView_Main.Items[1].Focused = true;
                    listView_Main.Items[1].Selected = true;
                    pageDownload.AddFirmwareFile(args[1]);
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Runs after load whether it succeeded or not, taking the priority down from the
                // RealTime set in the constructor.
                System.Diagnostics.Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also reached through Application.Exit from the Exit menu item.
            FormSaveSetting();
        }

        private void FormSaveSetting()
        {
            try
            {
                // Skipped until the first load has finished and while pages are being rebuilt. It
                // copies the window size and toolbar selections into the settings, lets each page
                // save its part, then saves with the assembly version.
                if (IsLoad)
                {
                    setting.AppInfo.Width = this.Size.Width;
                    setting.AppInfo.Height = this.Size.Height;

                    setting.AppInfo.Main_CurrentPortName = toolStripComboBox_Port.Text;
                    setting.AppInfo.Main_CurrentModel = toolStripComboBox_Model.Text;
                    setting.AppInfo.Main_CurrentEmulationValue = EmulationValue;
                    setting.AppInfo.Main_CurrentDPI = toolStripComboBox_DPI.Text;

                    foreach (IPageControl page in pageSelectList)
                    {
                        page.SaveSetting();
                    }
                    setting.Save(AssemblyVersion);
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Loads the settings on startup (IsInit true) or imports a file (false), then rebuilds
        /// menu, toolbar, list and pages from them. On an import failure a warning is shown and
        /// nothing changes.
        /// </summary>
        private void FormLoadSetting(string folder, string filename, bool IsInit)
        {
            Setting newSetting = null;
            string MyFileName = filename;
            int i = 0;
            while (true)
            {
                try
                {
                    System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(MyFileName));

                    newSetting = new Setting(folder, MyFileName);
                    if (IsInit)
                    {
                        newSetting.Load();
                    }
                    else
                    {
                        // Startup uses Load; an import uses ImportFile.
                        newSetting.ImportFile();
                    }
                }
                catch
                {
                    if (IsInit)
                    {
                        try
                        {
                            // On startup a file that cannot be loaded is deleted and replaced by
                            // defaults through Reset below.
                            newSetting.Delete();
                        }
                        catch
                        {
                            // If the file cannot even be deleted, the next try uses a name
                            // prefixed by the domain and user: first "D-U-" plus the file name,
                            // then "D-U-1-", "D-U-2-" and so on before it, until one name loads or
                            // can be deleted.
                            MyFileName = Environment.UserDomainName + "-" + Environment.UserName + "-";
                            if (i == 0)
                            {
                                MyFileName += filename;
                            }
                            else
                            {
                                MyFileName = MyFileName + i.ToString() + "-" + filename;
                            }
                            ++i;
                            continue;
                        }
                        // Defaults for the new or deleted file; the loop then ends through the
                        // break below.
                        newSetting.Reset();
                    }
                    else
                    {
                        string strErr = string.Format(GetResourceString.GetString("FORMAT_FILE_NOT_VALID"), MyFileName);
                        MessageBox.Show(strErr, appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                break;
            }

            System.Diagnostics.Debug.Assert(newSetting != null);

            // On startup the loaded object becomes the settings. An import keeps the existing
            // Setting object, built with the startup folder and file name, and replaces only its
            // AppInfo.
            if (IsInit && setting == null)
            {
                setting = newSetting;
            }
            else
            {
                setting.AppInfo = newSetting.AppInfo;
            }

            // Modify runs on the merged settings before they are saved.
            setting.Modify();
            setting.Save(AssemblyVersion);

            // Hidden while all parts are rebuilt.
            this.Visible = false;

            // The last printer status is dropped, so the label shows unknown after the reload.
            printerErrStatus = uint.MaxValue;
            printerErrError = uint.MaxValue;

            mainMenu_Init(IsInit);

            toolStrip_Init(IsInit);

            mainlistview_Init(IsInit);

            page_Init(IsInit);

            this.Visible = true;
        }

        /// <summary>
        /// Rebuild after a language change. It skips reading the settings file and mainMenu_Init,
        /// because the language and the settings are already current, and only reloads the
        /// localized combos, the timeout text, the toolbar, the list and the pages.
        /// </summary>
        private void FormLoadSetting()
        {
            // Load Menu Item for ComboBox
            LoadMenuComboBoxItems();

            // Initialize the read and write timeout values
            InitTimeoutValue();

            toolStrip_Init(false);

            mainlistview_Init(false);

            page_Init(false);
        }

        /// <summary>
        /// Component Code: Click to the right of a window function.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_Main_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires while the selection is cleared; without a focused item there is
            // nothing to show.
            if (listView_Main.FocusedItem == null) return;

            // 暫停掉目前正在取 GetStatusData()
            StopGetStatusData();

            // 將所有的內容隱藏
            foreach (UserControl page in pageSelectList)
            {
                page.Visible = false;
            }

            // 更改目前 icon 資訊
            ListViewItem nowItem = listView_Main.Items[pageSelectIndex];
            // Undoes the +1 given to the previously selected item, returning it to its normal icon
            // and font.
            nowItem.ImageIndex = nowItem.ImageIndex - 1;
            listView_Main.Items[pageSelectIndex].Font = new Font(listView_Main.Font, System.Drawing.FontStyle.Regular);

            // 重新設定 SelectIndex
            pageSelectIndex = listView_Main.FocusedItem.Index;

            // 更改目前 icon 資訊
            ListViewItem nowItem2 = listView_Main.Items[pageSelectIndex];
            nowItem2.ImageIndex = nowItem2.ImageIndex + 1;
            //按鍵開啟:1 =0+1->e.g.PNG:[print-download-select.png]
            listView_Main.Items[pageSelectIndex].Font = new Font(listView_Main.Font, System.Drawing.FontStyle.Underline);

            try
            {
                // 載入切換內容顯示
                CurrentPage = pageSelectList[pageSelectIndex] as UserControl;
                CurrentPage.Visible = true;
            }
            catch
            {
                MessageBox.Show(GetResourceString.GetString("MSG_NO_THIS_ITEM"), GetResourceString.GetString("MSG_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void EnableMainTimer(TimerType type)
        {
            // Requests are queued so that several can wait for one tick. A USB rescan uses a 100
            // ms interval and others 500 ms; the interval set by the latest call applies.
            m_TimerQueue.Enqueue(type);
            timer_Main.Interval = (type == TimerType.DetectUSB) ? 100 : 500;
            timer_Main.Start();
        }

        /// <summary>
        /// Go ahead and execute the performclick of toolStripButton_SyncPrinter. 
        /// Because syncPrinter could not read data from memory, separate syncPrinter from a timer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Main_Tick(object sender, EventArgs e)
        {
            // Stopped first, so it starts again only through EnableMainTimer. Only the requests
            // queued before this tick are handled; one queued again meanwhile waits for the next
            // tick, so a worker's completion can run on the UI thread in between.
            timer_Main.Stop();
            // Example: with two requests queued, if a status click finds the worker still busy it
            // queues itself again, and that new entry waits for the next tick.
            for (int count = m_TimerQueue.Count; count != 0; count--)
            {
                TimerType type = m_TimerQueue.Dequeue();
                switch (type)
                {
                    case TimerType.DetectUSB:
                        SetautoDetectUSBToolStripMenuItem();
                        break;
                    case TimerType.SyncPrinter:
                        // PerformClick runs the click handler at once on the UI thread; a handler
                        // that finds the status worker busy queues itself again through
                        // EnableMainTimer.
                        toolStripButton_SyncPrinter.PerformClick();
                        break;
                    case TimerType.GetStatus:
                        toolStripButton_GetStatus.PerformClick();
                        break;
                }
            }
        }

        /// <summary>
        /// Item 0 means infinite, stored as -1. Any other item stores the number before the first
        /// space, such as 5 from "5 unit".
        /// </summary>
        private void toolStripComboBox_Write_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolStripComboBox_Write.SelectedIndex == 0)
            {
                setting.AppInfo.Menu_WriteTimeout = -1;
            }
            else
            {
                string[] key = toolStripComboBox_Write.Text.Split(' ');
                setting.AppInfo.Menu_WriteTimeout = Convert.ToInt32(key[0], 10);
            }
        }

        private void toolStripComboBox_Read_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolStripComboBox_Read.SelectedIndex == 0)
            {
                setting.AppInfo.Menu_ReadTimeout = -1;
            }
            else
            {
                string[] key = toolStripComboBox_Read.Text.Split(' ');
                setting.AppInfo.Menu_ReadTimeout = Convert.ToInt32(key[0], 10);
            }
        }

        /// <summary>
        /// Export Setting File
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves the current window state into the settings first so that the exported file
            // matches what is on screen, then remembers the chosen folder for the next export.
            try
            {
                using (SaveFileDialog exportDialog = new SaveFileDialog())
                {
                    exportDialog.InitialDirectory = exportDir;
                    exportDialog.FileName = "Export.xml";
                    exportDialog.Title = GetResourceString.GetString("TITLE_EXPORT");
                    exportDialog.Filter = GetResourceString.GetString("FILTER_XML");
                    exportDialog.FilterIndex = 1;
                    exportDialog.RestoreDirectory = true;

                    if (DialogResult.OK == exportDialog.ShowDialog())
                    {
                        exportDir = Path.GetDirectoryName(exportDialog.FileName);
                        FormSaveSetting();
                        setting.ExportFile(exportDialog.FileName, AssemblyVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(this.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog importDialog = new OpenFileDialog())
                {
                    importDialog.InitialDirectory = importDir;
                    importDialog.FileName = "";
                    importDialog.Title = GetResourceString.GetString("TITLE_IMPORT");
                    importDialog.Filter = GetResourceString.GetString("FILTER_XML");
                    importDialog.FilterIndex = 1;
                    importDialog.RestoreDirectory = true;

                    if (DialogResult.OK == importDialog.ShowDialog())
                    {
                        importDir = Path.GetDirectoryName(importDialog.FileName);
                        // Imports from the chosen folder and file name; an invalid file gives a
                        // warning and leaves the settings as they were.
                        FormLoadSetting(Path.GetDirectoryName(importDialog.FileName), Path.GetFileName(importDialog.FileName), false);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(this.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, so the settings are saved on the way out.
            System.Windows.Forms.Application.Exit();
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is looked up next to the executable.
            string helpFile = Path.Combine(Application.StartupPath, Constant.HelpFile);
            Help.ShowHelp(this, helpFile);
        }
        #region Dropdown menu: Setting
        /// <summary>
        /// Help switch settings automatically detect the USB items
        /// </summary>
        private void SetautoDetectUSBToolStripMenuItem()
        {
            // Flips the flag and then calls the click handler, which flips it back, so the setting
            // keeps its value while the check mark and the device scan are refreshed. Example:
            // true becomes false here and true again in the handler, which then rescans.
            setting.AppInfo.Menu_EnabledAutoDetectUSB = !setting.AppInfo.Menu_EnabledAutoDetectUSB;
            autoDetectUSBToolStripMenuItem_Click(null, null);
        }

        private void autoDetectUSBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles auto-detect. When it ends up on, the device list is scanned: the stored path
            // is kept if it is still present (its model name is refreshed), otherwise the first
            // device found is taken, and with no device both fields are cleared. Turning it off
            // changes nothing else.
            setting.AppInfo.Menu_EnabledAutoDetectUSB = !setting.AppInfo.Menu_EnabledAutoDetectUSB;
            autoDetectUSBToolStripMenuItem.Checked = setting.AppInfo.Menu_EnabledAutoDetectUSB;

            if (setting.AppInfo.Menu_EnabledAutoDetectUSB)
            {
                // modelNames is filled in step with devicePaths; index keeps the two aligned.
                string[] hardwareIDs = new string[] { };
                string[] modelNames = new string[] { };
                string[] devicePaths = USBConnection.GetDevicePaths(ref hardwareIDs, ref modelNames);

                bool bHaveModel = false;
                int index = 0;
                foreach (string devicePath in devicePaths)
                {
                    // Paths are compared with an exact, case-sensitive match.
                    if (devicePath.Equals(setting.AppInfo.Main_USBDevicePath))
                    {
                        setting.AppInfo.Main_USBModelName = modelNames[index];
                        toolStripComboBox_Port_SelectedIndexChanged(null, null);
                        bHaveModel = true;
                        break;
                    }
                    ++index;
                }

                if (!bHaveModel)
                {
                    if (devicePaths.Count() == 0)
                    {
                        setting.AppInfo.Main_USBDevicePath = "";
                        setting.AppInfo.Main_USBModelName = "";
                    }
                    else
                    {
                        setting.AppInfo.Main_USBDevicePath = devicePaths[0];
                        setting.AppInfo.Main_USBModelName = modelNames[0];
                    }
                    // Applies the new or cleared device path to the port label and info.
                    toolStripComboBox_Port_SelectedIndexChanged(null, null);
                }
            }
        }
        #endregion
        #region Dropdown menu: Setting/progress form
        private void addDateTimeInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Takes effect for the next ProgressForm opened by SendData or GetParameter.
            AddDateTimeInfo = !AddDateTimeInfo;
            addDateTimeInformationToolStripMenuItem.Checked = AddDateTimeInfo;
        }

        #endregion
        #region Dropdown menu: Help

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed as soon as it closes.
            AboutAP aboutForm = new AboutAP();
            aboutForm.ShowDialog();
            aboutForm.Dispose();
        }

        #endregion
        private void en_US_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetLanguageChecked("en-US", true);
        }

        private void zh_CN_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetLanguageChecked("zh-CN", true);
        }

        private void windowsDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The empty string means the Windows default language.
            SetLanguageChecked("", true);
        }

        /// <summary>
        /// Switch language settings
        /// </summary>
        /// <param name="language"></param>
        /// <param name="enableSaved"></param>
        private void SetLanguageChecked(string language, bool enableSaved)
        {
            // Changes the UI language. A user click (enableSaved) that picks the current language
            // does nothing. Otherwise the window is hidden, the current state is saved, the
            // resources and form text are switched, and after the check marks are updated the form
            // is rebuilt with FormLoadSetting() and shown again. At startup only the switching and
            // the check marks run.
            ChangeLanguage changeLang = new ChangeLanguage();

            string strLanguage = language;
            if (enableSaved)
            {
                if (language == setting.AppInfo.Menu_Language) return;

                this.Visible = false;
                FormSaveSetting();
            }
            // The resource lookup gets the requested code as it is, even one that is not listed in
            // the menu.
            GetResourceString.Set(language);

            if (string.IsNullOrEmpty(language))
            {
                // For the default setting the form text is applied in the installed UI culture.
                strLanguage = ChangeLanguage.InstalledUICulture;
            }
            changeLang.Apply(this, strLanguage);

            en_US_ToolStripMenuItem.Checked = language.Equals("en-US");
            zh_CN_ToolStripMenuItem.Checked = language.Equals("zh-CN");
            // A code other than en-US or zh-CN is stored as "", so the default menu item is
            // checked.
            if (!en_US_ToolStripMenuItem.Checked && !zh_CN_ToolStripMenuItem.Checked)
            {
                language = "";
            }
            windowsDefaultToolStripMenuItem.Checked = language.Equals("");

            setting.AppInfo.Menu_Language = language;

            if (enableSaved)
            {
                FormLoadSetting();
                this.Visible = true;
            }
        }

        #region Port Selection Page

        /// <summary>
        /// Applies the port type chosen in the combo: it sets CurrentPortName and fills the port
        /// label and info from the settings for that port, then lets the download page react. Text
        /// that matches no port type leaves everything as it was. Other code calls this directly
        /// with null arguments to refresh the labels.
        /// </summary>
        private void toolStripComboBox_Port_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Replace the USB document, check message must stop GetStatusData task first.
                if (CurrentPortName != toolStripComboBox_Port.Text ||
                    ("USB" == toolStripComboBox_Port.Text && string.IsNullOrEmpty(setting.AppInfo.Main_USBDevicePath)))
                {
                    StopGetStatusData();
                }

                switch (toolStripComboBox_Port.Text)
                {
                    case "USB":
                        CurrentPortName = toolStripComboBox_Port.Text;
                        PortName = CurrentPortName;
                        PortInfo = setting.AppInfo.Main_USBDevicePath;
                        break;
                    case "COM":
                        CurrentPortName = toolStripComboBox_Port.Text;
                        PortName = setting.AppInfo.Main_COMName;
                        // Shown as baud, data bits, parity, stop bits and handshake joined by ':'.
                        PortInfo = setting.AppInfo.Main_BaudRate.ToString() + ":"
                                 + setting.AppInfo.Main_DataBits.ToString() + ":"
                                 + setting.AppInfo.Main_Parity.ToString() + ":"
                                 + setting.AppInfo.Main_StopBits.ToString() + ":"
                                 + setting.AppInfo.Main_Handshake.ToString();
                        break;
                    case "LPT":
                        CurrentPortName = toolStripComboBox_Port.Text;
                        PortName = setting.AppInfo.Main_LPTName;
                        PortInfo = "";
                        break;
                    case "LAN":
                        CurrentPortName = toolStripComboBox_Port.Text;
                        PortName = toolStripComboBox_Port.Text;
                        PortInfo = IPAddressConverter.ToString(setting.AppInfo.Main_LAN_Address, setting.AppInfo.Main_LAN_PortNumber);
                        break;
                    case "Multi-LAN":
                        CurrentPortName = toolStripComboBox_Port.Text;
                        PortName = toolStripComboBox_Port.Text;
                        PortInfo = "";
                        break;
                    case "FILE":
                        CurrentPortName = toolStripComboBox_Port.Text;
                        PortName = CurrentPortName;
                        PortInfo = setting.AppInfo.Main_OutputFileName;
                        break;
                    default:
                        break;
                }

                if (pageDownload != null)
                {
                    // Runs after every port change once the pages exist.
                    pageDownload.ChangeDownloadToMemory();
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Click a button to set the connection parameters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_PortSetting_Click(object sender, EventArgs e)
        {
            // Opens the settings dialog for the current port type, copies the values back only
            // when the dialog returns OK, and then applies the port again so the labels follow. An
            // unknown port type returns at once.
            try
            {
                switch (CurrentPortName)
                {
                    case "USB":
                        using (USBDialog dialog = new USBDialog())
                        {
                            dialog.Caption = GetResourceString.GetString("TITLE_SETTING_USB");
                            dialog.DevicePath = setting.AppInfo.Main_USBDevicePath;
                            if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
                            {
                                setting.AppInfo.Main_USBDevicePath = dialog.DevicePath;
                                setting.AppInfo.Main_USBModelName = dialog.ModelName;
                            }
                        }
                        // It is display menu information.
                        if (setting.AppInfo.Menu_EnabledAutoDetectUSB)
                        {
                            // With auto-detect on, the scan runs again; it keeps the newly chosen
                            // path if that device is present.
                            SetautoDetectUSBToolStripMenuItem();
                        }
                        break;
                    case "COM":
                        using (SerialDialog dialog = new SerialDialog())
                        {
                            dialog.Caption = GetResourceString.GetString("TITLE_SETTING_COM");
                            dialog.PortName = setting.AppInfo.Main_COMName;
                            dialog.FriendyNameVisible = true;
                            dialog.BaudRate = setting.AppInfo.Main_BaudRate;
                            dialog.BaudRateList = Constant.BaudRateList;
                            dialog.DataBits = setting.AppInfo.Main_DataBits;
                            dialog.DataBitsList = Constant.DataBitsList;
                            dialog.Parity = setting.AppInfo.Main_Parity;
                            dialog.ParityList = Constant.ParityList;
                            dialog.StopBits = setting.AppInfo.Main_StopBits;
                            dialog.StopBitsList = Constant.StopBitsList;

                            dialog.Handshake = setting.AppInfo.Main_Handshake;
                            dialog.HandshakeList = Constant.HandshakeList;
                            if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
                            {
                                setting.AppInfo.Main_COMName = dialog.PortName;
                                setting.AppInfo.Main_BaudRate = dialog.BaudRate;
                                setting.AppInfo.Main_DataBits = dialog.DataBits;
                                setting.AppInfo.Main_Parity = dialog.Parity;
                                setting.AppInfo.Main_StopBits = dialog.StopBits;
                                setting.AppInfo.Main_Handshake = dialog.Handshake;
                            }
                        }
                        break;
                    case "LPT":
                        using (ParallelDialog dialog = new ParallelDialog())
                        {
                            dialog.Caption = GetResourceString.GetString("TITLE_SETTING_LPT");
                            dialog.PortName = setting.AppInfo.Main_LPTName;
                            if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
                            {
                                setting.AppInfo.Main_LPTName = dialog.PortName;
                            }
                        }
                        break;
                    case "LAN":
                        using (TCPDialog dialog = new TCPDialog())
                        {
                            dialog.Caption = GetResourceString.GetString("TITLE_SETTING_LAN");
                            dialog.MessageBoxCaption = appTitle;
                            dialog.Address = setting.AppInfo.Main_LAN_Address;
                            dialog.Port = setting.AppInfo.Main_LAN_PortNumber;
                            dialog.MultiSelect = false;
                            dialog.PortList = Constant.PortNumberList;
                            if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
                            {
                                setting.AppInfo.Main_LAN_Address = dialog.Address;
                                setting.AppInfo.Main_LAN_PortNumber = dialog.Port;
                            }
                        }
                        break;
                    case "Multi-LAN":
                        using (TCPDialog dialog = new TCPDialog())
                        {
                            dialog.Caption = GetResourceString.GetString("TITLE_SETTING_MULTI_LAN");
                            dialog.MessageBoxCaption = appTitle;
                            dialog.Address = setting.AppInfo.Main_MultiLAN_Address;
                            dialog.Port = setting.AppInfo.Main_MultiLAN_PortNumber;
                            dialog.AddressList = setting.AppInfo.Main_MultiLAN_AddressList;
                            dialog.MultiSelect = true;
                            dialog.PortList = Constant.PortNumberList;
                            if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
                            {
                                setting.AppInfo.Main_MultiLAN_Address = dialog.Address;
                                setting.AppInfo.Main_MultiLAN_PortNumber = dialog.Port;
                                setting.AppInfo.Main_MultiLAN_AddressList = dialog.AddressList;
                            }
                        }
                        break;
                    case "FILE":
                        using (SaveFileDialog fileDialog = new SaveFileDialog())
                        {
                            // The dialog opens at the folder and file name of the current output
                            // file.
                            fileDialog.InitialDirectory = Path.GetDirectoryName(setting.AppInfo.Main_OutputFileName);
                            fileDialog.FileName = Path.GetFileName(setting.AppInfo.Main_OutputFileName);
                            fileDialog.Filter = GetResourceString.GetString("FILTER_TEXT");
                            fileDialog.FilterIndex = 1;
                            fileDialog.RestoreDirectory = true;

                            if (System.Windows.Forms.DialogResult.OK == fileDialog.ShowDialog())
                            {
                                setting.AppInfo.Main_OutputFileName = fileDialog.FileName;
                            }
                        }
                        break;
                    default:
                        return;
                }

                // Adjust the port will be to the other items and Status are updated
                toolStripComboBox_Port_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion
        #region Printer Data Page
        /// <summary>
        /// 在toolStripButton_SyncPrinter按下時，去印表機讀取目前狀態，目前包括如下。
        /// 1、toolStripComboBox_Model - 機型。
        /// 2、toolStripComboBox_Emulation - 模擬模式。
        /// 3、toolStripComboBox_Dpi - 當下的DPI。
        /// 4、setnvrr 33 - 指令模式。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_SyncPrinter_Click(object sender, EventArgs e)
        {
            // Reads model, emulation and DPI from the printer on the UI thread, then reads setnvrr
            // 33, whose first 32-bit word (LSB first) sets the emulation when it is not 0. If the
            // status worker is still running, it is asked to stop and the click is retried from
            // timer_Main, because both would use the same port and ReadDataBuffer.
            IPrinterConnection connection = null;
            int index = 0;
            Exception exc = null;
            if (StopGetStatusData())
            {
                EnableMainTimer(TimerType.SyncPrinter);
                return;
            }

            // Opens the first target with the fixed status timeouts and a readable connection;
            // failures are already shown by CreateInterface.
            connection = CreateInterface(true, false, false, ref index, Constant.GetStatusRWTimeout, Constant.GetStatusRWTimeout, true);
            if (connection == null) return;

            try
            {
                GetTrashData(connection);

                // FILE goes on even when it cannot read; GetResponse then returns "" and both
                // reply blocks are skipped.
                if (connection.CanRead || "FILE" == CurrentPortName)
                {
                    //(1)ZBI: Version
                    //[Version, Emulation, DPI, ClippingPath, Erase]
                    string response = GetResponse(connection, ArgCommand.Info(), true);

                    if (!string.IsNullOrEmpty(response))
                    {
                        string[] fields = response.Split(',');
                        // ZBI Name

                        foreach (ModelData str_e in Constant.strModel)
                        {
                            // Model entries are scanned in table order, and an entry with an empty
                            // Value stops the scan: the combo then shows "New - " plus the
                            // reported model text. Entries after such an entry are never compared.
                            if (string.IsNullOrEmpty(str_e.Value))
                            {
                                // Invoke on the control's own thread runs the delegate directly.
                                this.Invoke(new Action(() => toolStripComboBox_Model.Text = "New - " + fields[0]));
                                break;
                            }
                            else
                            {
                                if (fields[0].Equals(str_e.Value))
                                {
                                    this.Invoke(new Action(() => toolStripComboBox_Model.Text = str_e.Name));
                                    break;
                                }
                            }
                        }
                        // EmulationName
                        foreach (EmulationData str_e in Constant.strEmulation)
                        {
                            // The emulation field is compared with the single character whose code
                            // is the entry's Value; for example a Value of 65 matches the field
                            // "A".
                            if (fields[1].Equals(Convert.ToChar(str_e.Value).ToString()))
                            {
                                this.Invoke(new Action(() => toolStripComboBox_Emulation.Text = str_e.Name));
                                break;
                            }
                        }
                        // DPIName
                        foreach (DPIData str_dpi in Constant.strDPI)
                        {
                            if (fields[2].Equals(str_dpi.Value.ToString(CultureInfo.InvariantCulture)))
                            {
                                this.Invoke(new Action(() => toolStripComboBox_DPI.Text = str_dpi.Name));
                                break;
                            }
                        }
                    }

                    //(2)command: setnvrr
                    //Have DataFormat that it must return correctly DataFormat1, even though it is error.
                    int command = 33;
                    // The first reply line holds the item count, then GetSetnvrrResponse reads
                    // that many items. A count that is not decimal throws and ends in the catch
                    // below.
                    response = GetResponse(connection, ArgCommand.Setnvrr(command), true);

                    if (!string.IsNullOrEmpty(response))
                    {
                        List<ReceiveFormat> datas = GetSetnvrrResponse(connection, System.Convert.ToInt32(response, 10));
                        foreach (ReceiveFormat data in datas)
                        {
                            if (data.Command == command)
                            {
                                // Type - LSB
                                uint emulationValue = Common_Method.ByteArrayConverter.ToUInt32(data.Data);
                                // A zero value leaves the emulation combo unchanged.
                                if (emulationValue != 0)
                                {
                                    // EmulationName
                                    string str_emulation = ConvertEmulationValueToName((int)emulationValue);
                                    if (string.IsNullOrEmpty(str_emulation))
                                    {
                                        // An unknown value falls back to the name of table value
                                        // 48; if that value is not in the table either, the text
                                        // becomes "".
                                        str_emulation = ConvertEmulationValueToName(48);
                                    }
                                    this.Invoke(new Action(() => toolStripComboBox_Emulation.Text = str_emulation));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is kept so that the connection is closed before the error is
                // shown.
                exc = ex;
            }
            finally
            {
                System.Diagnostics.Debug.Assert(CurrentStream == null);
                CloseInterface(connection, true, false);
                if (exc != null)
                {
                    ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, exc);
                }
            }
        }

        private void toolStripComboBox_Model_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the model text whenever the selection changes, including changes made by
            // code.
            setting.AppInfo.Main_CurrentModel = ModelName;
        }

        /// <summary>
        /// Select an emulation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripComboBox_Emulation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pages are told to switch only when the new value differs from the stored one; the
            // value is stored afterwards in every case.
            if (setting.AppInfo.Main_CurrentEmulationValue != EmulationValue)
            {
                if (pageParameter != null)
                {
                    pageParameter.ChangePage(EmulationValue);
                }

                if (pageDownload != null)
                {
                    pageDownload.ChangePage(EmulationValue);
                }
            }
            setting.AppInfo.Main_CurrentEmulationValue = EmulationValue;
        }

        /// <summary>
        /// Select a DPI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripComboBox_DPI_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the new DPI and tells the parameter page only when the text actually changed.
            if (setting.AppInfo.Main_CurrentDPI != DPI)
            {
                setting.AppInfo.Main_CurrentDPI = DPI;
                if (pageParameter != null)
                {
                    pageParameter.ChangeDPI();
                }
            }
        }
        #endregion
        #region State From
        /// <summary>
        /// toolStripButton_GetStatus按下時，讀取印表機目前狀態。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_GetStatus_Click(object sender, EventArgs e)
        {
            // Reads the printer state once on the UI thread and shows it in the status label. As
            // with sync, a running status worker is first asked to stop and the click is retried
            // from timer_Main. A connection that cannot be opened sets the label to unknown.
            string strStatus;
            IPrinterConnection connection = null;
            int index = 0;
            Exception exc = null;
            if (StopGetStatusData())
            {
                EnableMainTimer(TimerType.GetStatus);
                return;
            }

            connection = CreateInterface(true, false, false, ref index, Constant.GetStatusRWTimeout, Constant.GetStatusRWTimeout, true);
            if (connection == null)
            {
                // fail to Create Connection
                strStatus = GetResourceString.GetString("STATUS_UNKNOWN");
                this.Invoke(new Action(() => toolStripLabel_Status.Text = strStatus));
                return;
            }

            try
            {
                GetTrashData(connection);
                // The same preamble as the parameter read goes out before the state query.
                connection.Write(Constant.byteSpecial);

                if (connection.CanRead || "FILE" == CurrentPortName)
                {
                    //(0)printer Status
                    strStatus = GetResponse(connection, Constant.strLastState, true);
                    if (!string.IsNullOrEmpty(strStatus))
                    {
                        // Status, Fcode, CutCounter, PrintCounter
                        string[] str_stat = strStatus.Split(';');
                        uint rtStat = 0;
                        uint rtError = 0;

                        foreach (string str in str_stat)
                        {
                            string[] str_split = str.Split(',');
                            switch (Convert.ToUInt32(str_split[0], 16))
                            {
                                case 1:     // status
                                    rtStat = Convert.ToUInt32(str_split[1], 16);
                                    break;
                                case 2:     // error
                                    rtError = Convert.ToUInt32(str_split[1], 16);
                                    break;
                                default:
                                    break;
                            }
                        }

                        strStatus = GetStatusString(rtStat, rtError);
                        this.Invoke(new Action(() => toolStripLabel_Status.Text = strStatus));
                    }
                }
                // Sent even when the connection cannot read.
                connection.Write(Constant.byteExit);
            }
            catch (Exception ex)
            {
                // Any failure during the exchange shows unknown before the error itself is
                // reported.
                strStatus = GetResourceString.GetString("STATUS_UNKNOWN");
                this.Invoke(new Action(() => toolStripLabel_Status.Text = strStatus));
                exc = ex;
            }
            finally
            {
                System.Diagnostics.Debug.Assert(CurrentStream == null);
                CloseInterface(connection, true, false);
                if (exc != null)
                {
                    ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, exc);
                }
            }
        }
        #endregion
    }
}
