/*
 * Reads a printer settings XML file named on the command line, turns the setting pages picked by a
 * hex page mask into one ASCII command block, and writes that block to one or more printer
 * connections. Send drives the whole path. TryParse checks the arguments and yields the port name,
 * port info and page mask, GetXMLFile and LoadXMLFile load the settings, and ConvertToCommand
 * joins the output of the GetData_Page_* builders. Each builder appends semicolon-terminated
 * entries to a string and raises a commandCount shared by ref; that count ends up in the block's
 * header line. Send then calls CreateInterface in a loop steered by a ref index, which comes back
 * as -1 when no target is left, and it writes to and closes each connection in turn. The static
 * device list is shared state: it is filled at index 0 of a USB "ALL" run and read at later
 * indexes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using BarcodePrinter_API;
using BarcodePrinter_API.Comm;

namespace Printer_Utility
{
    /// <summary>
    /// コマンドラインを利用して実装したXMLの内容を出力します。
    /// </summary>
    public class OutputXML
    {
        /// <summary>
        /// Holds the device paths found at the start of a USB "ALL" run. CreateInterface fills it
        /// when index is 0 and reads one entry per later index, so it keeps its value between the
        /// calls of one Send loop.
        /// </summary>
        [NonSerialized]
        private static string[] m_devicelist = null;
        /// <summary>
        /// These are the vendor ids that GetDevicePaths filters with. Each one is upper-cased and
        /// looked for right after the text "VID_" in a device path.
        /// </summary>
        [NonSerialized]
        private static string[] m_vidlist = { "1664", "0828" };

        /// <summary>
        /// Returns the USB device paths whose upper-cased text contains "VID_" plus one of the
        /// given ids at an index above 0. Paths keep the order in which the connection library
        /// lists them. An empty id list, or no match, gives an empty array rather than null.
        /// </summary>
        private static string[] GetDevicePaths(string[] vidlist)
        {
            // This is the library's full list of device paths; every path is checked against every
            // id.
            string[] devs = BarcodePrinter_API.Comm.USBConnection.GetDevicePaths();
            // Starts empty and grows only by the matching paths, so the array returned can have
            // length 0.
            List<string> validdevs = new List<string>(0);
            foreach (string dev in devs)
            {
                // Upper-casing the path here, and each id below, makes "vid_1664" and "VID_1664"
                // match alike.
                string upper = dev.ToUpper();
                foreach (string vid in vidlist)
                {
                    if (0 < upper.IndexOf("VID_" + vid.ToUpper()))
                    {
                        // A path is added once per outer pass, and the break right after stops it
                        // from being added again for a second matching id.
                        validdevs.Add(dev);
                        break;
                    }
                }
            }

            // The array is a copy of the list, so a caller that stores it, as the "ALL" branch
            // does, keeps a list that no later call changes.
            return validdevs.ToArray();
        }

        /// <summary>
        /// Opens one connection for the given port name. index is both input and output: -1 on
        /// return means there is no further target after this one. Single-target ports always set
        /// it to -1, before anything that can throw.
        /// </summary>
        private static IPrinterConnection CreateInterface(XML appInfo, string portName, string portInfo, ref int index)
        {
            bool isCreated = false;
            IPrinterConnection interFace = null;
            try
            {

                switch (portName)
                {
                    case "USB":
                        if (string.IsNullOrEmpty(portInfo))
                        {
                            // With no USB port info, the first matching device is used. index is
                            // set first, so a list that cannot be read or is empty
                            // (IndexOutOfRangeException) ends the loop.
                            index = -1;
                            // Uses the same vendor-id filter as the "ALL" branch, and then takes
                            // only the first entry.
                            string[] list = GetDevicePaths(m_vidlist);
                            // With no matching device this indexing throws. index is already -1,
                            // so Send prints the message and stops.
                            portInfo = list[0];
                        }
                        else
                        {
                            // Only "ALL", in any letter case, walks through the devices. Any other
                            // non-empty text is used as the device path itself.
                            if ("ALL" == portInfo.ToUpper())
                            {
                                // The device list is read only at index 0 and kept in the static
                                // field for later indexes, so the list for one "ALL" run stays
                                // fixed while it runs. index is -1 while it is read, so a list that
                                // cannot be read ends the loop.
                                if (0 == index)
                                {
                                    index = -1;
                                    m_devicelist = GetDevicePaths(m_vidlist);
                                    index = 0;
                                }

                                // Past the last device the run ends: index becomes -1 and no
                                // connection is built. Example with two devices: the calls with
                                // index 0 and 1 open them, and the call with index 2 returns null
                                // with index -1. An empty list ends the run on the first call.
                                if (-1 == index || m_devicelist.Length <= index)
                                {
                                    index = -1;
                                    // This break leaves the switch with interFace still null, so
                                    // nothing below is opened and null is returned.
                                    break;
                                }
                                else
                                {
                                    // The index passed in picks the device, so Send's ++index
                                    // before each call steps through the stored list one path at a
                                    // time.
                                    portInfo = m_devicelist[index];
                                }
                            }
                            else
                            {
                                // A device path given by name is a single target, so no second
                                // pass follows.
                                index = -1;
                            }
                        }
                        interFace = new USBConnection(portInfo, true);
                        break;
                    // COM, LPT, LAN and FILE each open one target. They set index to -1 first, so
                    // Send makes no second pass even if the constructor or Open throws.
                    case "COM":
                        index = -1;
                        if (string.IsNullOrEmpty(portInfo))
                        {
                            // Without port info, the COM name comes from the settings. The baud
                            // rate, parity, data bits, stop bits and handshake are taken from the
                            // settings in both cases.
                            portInfo = appInfo.Main_COMName;
                        }
                        interFace = new SerialConnection(portInfo,
                            appInfo.Main_BaudRate,
                            appInfo.Main_Parity,
                            appInfo.Main_DataBits,
                            appInfo.Main_StopBits,
                            appInfo.Main_Handshake);
                        break;
                    case "LPT":
                        index = -1;
                        if (string.IsNullOrEmpty(portInfo))
                        {
                            // The parallel port name falls back to the settings in the same way as
                            // the COM name.
                            portInfo = appInfo.Main_LPTName;
                        }
                        interFace = new ParallelConnection(portInfo);
                        break;
                    case "LAN":
                        index = -1;
                        string address;
                        int port;
                        // Empty port info takes both the address and the port number from the
                        // settings.
                        if (string.IsNullOrEmpty(portInfo))
                        {
                            address = appInfo.Main_LAN_Address;
                            port = appInfo.Main_LAN_PortNumber;
                        }
                        else
                        {
                            // Port info is either "address:port" or just "address". Example:
                            // "host:9100" gives address "host" and port 9100, while "host" alone
                            // gives TCPConnection.DefaultPort. A port that is not a number makes
                            // int.Parse throw, and any text after a second colon is ignored.
                            string[] addressAndPort = portInfo.Split(':');
                            address = addressAndPort[0];
                            port = (2 <= addressAndPort.Length) ? int.Parse(addressAndPort[1]) : TCPConnection.DefaultPort;
                        }
                        interFace = new TCPConnection(address, port);
                        break;
                    // Multi-LAN goes through the address list in the settings, one entry per call.
                    // It leaves index unchanged while entries remain, so Send comes back with the
                    // next index. Example with three entries: indexes 0 to 2 open connections, and
                    // index 3 sets -1 and returns null. A null list ends the run on the first
                    // call, and portInfo plays no part here.
                    case "Multi-LAN":
                        if (null != appInfo.Main_MultiLAN_AddressList && -1 != index
                            && index < appInfo.Main_MultiLAN_AddressList.Count())
                        {
                            interFace = new TCPConnection(appInfo.Main_MultiLAN_AddressList[index].Address, appInfo.Main_MultiLAN_AddressList[index].Port);
                        }
                        else
                        {
                            // Reached both at the end of the list and when the list is missing;
                            // either way null is returned and the loop ends.
                            index = -1;
                        }
                        break;
                    case "FILE":
                        index = -1;
                        if (string.IsNullOrEmpty(portInfo))
                        {
                            // Empty port info takes the output file name from the settings.
                            portInfo = appInfo.Main_OutputFileName;
                        }
                        interFace = new FileStreamConnection(portInfo);
                        break;
                    // Any port name not listed above, matched case-sensitively, leaves interFace
                    // null and index unchanged, and the method returns null.
                    default:
                        break;
                }

                // Timeouts and Open apply only when one of the branches built a connection; a null
                // interFace is returned as is.
                if (null != interFace)
                {
                    int readTimeout = appInfo.Menu_ReadTimeout;
                    int writeTimeout = appInfo.Menu_WriteTimeout;
                    // Timeouts from the settings are multiplied by 1000 when zero or positive and
                    // passed on unchanged when negative. For example, 5 becomes 5000 and -1 stays
                    // -1. The write timeout is set before the read timeout, and both are set
                    // before Open.
                    interFace.WriteTimeout = writeTimeout * ((0 <= writeTimeout) ? 1000 : 1);
                    interFace.ReadTimeout = readTimeout * ((0 <= readTimeout) ? 1000 : 1);
                    // Open is the last step that can throw here, and isCreated turns true only
                    // after it returns.
                    interFace.Open();
                    isCreated = true;
                }
            }
            catch (Exception)
            {
                // Rethrows the original exception unchanged. The finally block below still runs
                // while it propagates.
                throw;
            }
            finally
            {
                // A connection that was built but not opened successfully is closed here, so the
                // caller never receives it. On success interFace is returned open, and the caller
                // is responsible for closing it.
                if (!isCreated && null != interFace)
                {
                    interFace.Close();
                    interFace = null;
                }
            }

            return interFace;
        }

        /// <summary>
        /// Closes a connection and ignores a BarcodePrinterGeneralException raised by Close. Any
        /// other exception passes to the caller, and a null connection does nothing.
        /// </summary>
        private static void CloseInterface(IPrinterConnection connection)
        {
            if (null != connection)
            {
                try
                {
                    connection.Close();
                }
                catch (BarcodePrinterGeneralException)
                {
                }
                catch (Exception) 
                { 
                    throw; 
                }
            }
        }

        private static string GetXMLFile(string[] args)
        {
            // Only the first "-xml" counts when the argument appears more than once.
            int index = Array.IndexOf(args, "-xml");
            if (-1 != index)
            {
                // On the Send path, TryParse has already rejected an argument list that ends with
                // "-xml", so index + 1 is in range here.
                return args[index + 1];
            }

			// Without "-xml", an empty path is returned.
			return "";
        }

        /// <summary>
        /// Splits the path into a folder and a file name for the Setting constructor, and calls
        /// Load before returning, so callers get a loaded setting. Exceptions from Load pass
        /// straight through.
        /// </summary>
        private static Setting LoadXMLFile(string xmlfile)
        {
            string xmlFolder = Path.GetDirectoryName(xmlfile);
            string xmlName = Path.GetFileName(xmlfile);
			Setting setting = new Setting(xmlFolder, xmlName);
            setting.Load();

            return setting;
        }

        /// <summary>
        /// Multiplier from the SBPL darkness index to the darkness value sent to the printer.
        /// </summary>
        private const int SBPLDarknessRange = 6;
        /// <summary>
        /// Example: index 3 gives 3 * 6 = 18, and index 0 gives 0.
        /// </summary>
        private static int DarknessSBPLToPrinter(int index)
        {
            return (index * SBPLDarknessRange);
        }

        private static uint GetIPAddress(IPAddress address)
        {
            byte[] ipbyte = address.GetAddressBytes();
            Array.Reverse(ipbyte);

            return BitConverter.ToUInt32(ipbyte, 0);
        }

        /// <summary>
        /// Builds the PPLZ general page. With isGet, each entry is just "code;", a request for that
        /// parameter. Otherwise each entry is "code,length,value;", where length is the number of
        /// characters in the value text. strSend starts as null, and string concatenation treats
        /// null as empty, so the first += simply gives the entry text. Entries come out in the
        /// fixed order of the blocks below.
        /// </summary>
        internal static string GetData_Page_PPLZGeneral(XML appinfo, bool isGet, ref int commandCount)
        {
            string strSend = null;
            // This increment covers the language entry. Cases 0 and 1 below add one more for the
            // printer type entry, and the get branch adds one more for its second query.
            commandCount++;

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINTER_TYPE);
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LANGUAGE);
            }
            else
            {
                // The sensor type index picks the command language. Index 0 writes language 1 and
                // the SBPL printer type, index 1 writes language 0 and the ZPL printer type, and
                // index 2 writes language 2 alone. Any other index appends nothing here.
                switch (appinfo.Parameter_PPLZGeneral_SensorTypeIndex)
                {
                    case 0: // "SBPL";
                        commandCount++;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LANGUAGE, 1, 1);
                        {
                            string data = ((int)PRINTER_TYPE.SBPL).ToString();
                            // The printer type enum value is sent as its decimal text together
                            // with that text's length; for example, a value text of "5" gives
                            // "code,1,5;".
                            strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINTER_TYPE, data.Length, data);
                        }
                        break;
                    case 1: // "ZPL";
                        commandCount++;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LANGUAGE, 1, 0);
                        {
                            string data = ((int)PRINTER_TYPE.ZPL).ToString();
                            strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINTER_TYPE, data.Length, data);
                        }
                        break;
                    case 2: // "Special";
                        // The Special case writes only the language entry, so the count raised
                        // above covers it.
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LANGUAGE, 1, 2);
                        break;
                    default:
                        break;
                }
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.FEED_MODE);
            }
            else
            {
                // Index-valued settings like this one go out with a fixed length of 1 next to the
                // index itself. For example, feed key index 2 becomes "code,1,2;".
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.FEED_MODE, 1, appinfo.Parameter_PPLZGeneral_FeedKeyIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.AUTO_HEADCHECK);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.AUTO_HEADCHECK, 1, appinfo.Parameter_PPLZGeneral_AutoHeadCheckIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.AUTO_CALIBRATION);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.AUTO_CALIBRATION, 1, appinfo.Parameter_PPLZGeneral_AutoCalibrationIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.REPRINT_AFTER_ERROR);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.REPRINT_AFTER_ERROR, 1, appinfo.Parameter_PPLZGeneral_ReprintAfterErrorIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINT_DARKNESS);
            }
            else
            {
                // Numeric settings are turned into text first, so the length field matches the
                // characters sent. For example, darkness 10 becomes "code,2,10;", and a negative
                // value counts its minus sign in the length.
                string data = (appinfo.Parameter_PPLZGeneral_PrintDarkness).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_DARKNESS, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINT_SPEED);
            }
            else
            {
                string data = appinfo.Parameter_PPLZGeneral_PrintSpeed.ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_SPEED, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINT_METHOD);
            }
            else
            {
                // Set mode writes two entries here and raises the count twice: the cutter index as
                // the print method, then PRINT_PRESUM as 0 when the cutter index is 0 and as 1 for
                // any other index.
                commandCount++;
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_METHOD, 1, appinfo.Parameter_PPLZGeneral_CutterIndex);
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_PRESUM, 1, (0 == appinfo.Parameter_PPLZGeneral_CutterIndex) ? 0 : 1);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.TEAROFF);
            }
            else
            {
                // The TEAROFF entry takes its value from the peeler index.
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.TEAROFF, 1, appinfo.Parameter_PPLZGeneral_PeelerIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.BACKFEED);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.BACKFEED, 1, appinfo.Parameter_PPLZGeneral_BackfeedIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WIDTH);
            }
            else
            {
                //ここは1/100mm単位
                string data = ((int)UnitConverter.MM0_1ToMM0_01(appinfo.Parameter_PPLZGeneral_LabelWidth)).ToString();
                // The (int) cast drops any fractional part the conversion returns, and the length
                // is then taken from the resulting digits.
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WIDTH, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LENGTH);
            }
            else
            {
                // Unlike the width, the label height and the X and Y offsets are sent as stored,
                // without any unit conversion.
                string data = (appinfo.Parameter_PPLZGeneral_LabelHeight).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LENGTH, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINT_OFFSET_X);
            }
            else
            {
                string data = (appinfo.Parameter_PPLZGeneral_PositionX).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_OFFSET_X, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINT_OFFSET_Y);
            }
            else
            {
                string data = (appinfo.Parameter_PPLZGeneral_PositionY).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_OFFSET_Y, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.STRIPPER_OFFSET);
            }
            else
            {
                // The tear-off and cutter offsets get the same conversion and int cast as the
                // label width.
                string data = ((int)UnitConverter.MM0_1ToMM0_01(appinfo.Parameter_PPLZGeneral_TearOff)).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.STRIPPER_OFFSET, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.CUTTER_OFFSET);
            }
            else
            {
                string data = ((int)UnitConverter.MM0_1ToMM0_01(appinfo.Parameter_PPLZGeneral_Cutter)).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.CUTTER_OFFSET, data.Length, data);
            }

            // In set mode the result is never null, because the feed-mode block and the later
            // blocks append unconditionally.
            return strSend;
        }

        /// <summary>
        /// Builds the SBPL general page in the same entry format as the PPLZ page, with fields
        /// specific to SBPL. Several set-mode entries depend on conditions: the stop positions are
        /// written only for a non-zero index, the status pair only for a non-zero status index, and
        /// the control codes only when non-protocol mode is checked. In get mode every entry is
        /// requested.
        /// </summary>
        private static string GetData_Page_SBPLGeneral(XML appinfo, bool isGet, ref int commandCount)
        {
            string strSend = null;
            commandCount++;

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINTER_TYPE);
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LANGUAGE);
            }
            else
            {
                // Uses the same language selection as the PPLZ page, except that case 0 takes the
                // printer type value from the sensor type index itself. That index is 0 in that
                // case, so the entry reads "code,1,0;".
                switch (appinfo.Parameter_SBPLGeneral_SensorTypeIndex)
                {
                    case 0:
                        commandCount++;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LANGUAGE, 1, 1);
                        {
                            string data = appinfo.Parameter_SBPLGeneral_SensorTypeIndex.ToString();
                            strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINTER_TYPE, data.Length, data);
                        }
                        break;
                    case 1:
                        commandCount++;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LANGUAGE, 1, 0);
                        {
                            string data = ((int)PRINTER_TYPE.ZPL).ToString();
                            strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINTER_TYPE, data.Length, data);
                        }
                        break;
                    case 2:
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LANGUAGE, 1, 2);
                        break;
                    default:
                        break;
                }
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINTER_METHOD);
            }
            else
            {
                // The print method index is sent on its own here; this page writes no separate
                // presum entry.
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINTER_METHOD, 1, appinfo.Parameter_SBPLGeneral_PrintMethodIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.FEED_MODE);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.FEED_MODE, 1, appinfo.Parameter_SBPLGeneral_FeedKeyIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.AUTO_HEADCHECK);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.AUTO_HEADCHECK, 1, appinfo.Parameter_SBPLGeneral_AutoHeadCheckIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.AUTO_CALIBRATION);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.AUTO_CALIBRATION, 1, appinfo.Parameter_SBPLGeneral_AutoCalibrationIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.REPRINT_AFTER_ERROR);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.REPRINT_AFTER_ERROR, 1, appinfo.Parameter_SBPLGeneral_ReprintAfterErrorIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINT_DARKNESS);
            }
            else
            {
                // The darkness index is scaled by DarknessSBPLToPrinter before sending. For
                // example, index 2 goes out as 12, that is "code,2,12;".
                int printerDarkness = DarknessSBPLToPrinter(appinfo.Parameter_SBPLGeneral_PrintDarkness);
                string data = printerDarkness.ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_DARKNESS, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINT_SPEED);
            }
            else
            {
                string data = appinfo.Parameter_SBPLGeneral_PrintSpeed.ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_SPEED, data.Length, data);
            }


            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.BACKFEED);
            }
            else
            {
                // The BACKFEED entry takes its value from the tear-off wait index.
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.BACKFEED, 1, appinfo.Parameter_SBPLGeneral_TearOffWaitIndex);
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_AUTO_CUT_A);
            }
            else
            {
                // Index 0 writes no entry and leaves commandCount alone. Index 1 sends 2, and any
                // other non-zero index sends 3; the count rises only together with the entry.
                if (0 != appinfo.Parameter_SBPLGeneral_StopPositionForCutterIndex)
                {
                    commandCount++;
                    int data = (1 == appinfo.Parameter_SBPLGeneral_StopPositionForCutterIndex) ? 2 : 3;
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_AUTO_CUT_A, 1, data);
                }
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_UPPER_VALUE);
            }
            else
            {
                if (0 != appinfo.Parameter_SBPLGeneral_StopPositionForDispenserIndex)
                {
                    commandCount++;
                    // The dispenser stop position follows the same scheme: 0 writes nothing, 1
                    // sends 7, and any other index sends 8.
                    int data = (1 == appinfo.Parameter_SBPLGeneral_StopPositionForDispenserIndex) ? 7 : 8;
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_UPPER_VALUE, 1, data);
                }
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.TEAROFF_WAIT_TIME);
            }
            else
            {
                string data = appinfo.Parameter_SBPLGeneral_TearOffWaitTime.ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.TEAROFF_WAIT_TIME, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.ZERO_SLASH);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.ZERO_SLASH, 1, appinfo.Parameter_SBPLGeneral_ZeroSlashIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WIDTH);
            }
            else
            {
                //ここは1/100mm単位
                string data = ((int)UnitConverter.MM0_1ToMM0_01(appinfo.Parameter_SBPLGeneral_LabelWidth)).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WIDTH, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LENGTH);
            }
            else
            {
                string data = (appinfo.Parameter_SBPLGeneral_LabelHeight).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LENGTH, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINT_POSITION_X);
            }
            else
            {
                string data = (appinfo.Parameter_SBPLGeneral_PositionX).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_POSITION_X, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.PRINT_POSITION_Y);
            }
            else
            {
                string data = (appinfo.Parameter_SBPLGeneral_PositionY).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.PRINT_POSITION_Y, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.TEAROFF_OFFSET);
            }
            else
            {
                // The tear-off, continuous and cutter offsets on this page are sent as stored,
                // without the unit conversion that the PPLZ page applies.
                string data = (appinfo.Parameter_SBPLGeneral_TearOff).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.TEAROFF_OFFSET, data.Length, data);
            }


            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.CONTINUOUS_OFFSET);
            }
            else
            {
                string data = (appinfo.Parameter_SBPLGeneral_Continuous).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.CONTINUOUS_OFFSET, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.AUTOCUT_OFFSET);
            }
            else
            {
                string data = (appinfo.Parameter_SBPLGeneral_Cutter).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.AUTOCUT_OFFSET, data.Length, data);
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_FAIL_SAFE_PLUS);
            }
            else
            {
                // A non-zero status index writes a pair of entries and raises the count twice.
                // Index 1 gives fail-safe 2 with error checking 0, and any other non-zero index
                // gives fail-safe 3 with error checking 1.
                if (0 != appinfo.Parameter_SBPLGeneral_StatusIndex)
                {
                    {
                        commandCount++;
                        int data = (1 == appinfo.Parameter_SBPLGeneral_StatusIndex) ? 2 : 3;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_FAIL_SAFE_PLUS, 1, data);
                    }

                    {
                        commandCount++;
                        int data = (1 == appinfo.Parameter_SBPLGeneral_StatusIndex) ? 0 : 1;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_ERROR_CHECKING, 1, data);
                    }
                }
            }

            // In set mode the soft switch value is written unconditionally: 1 when non-protocol
            // mode is checked and 0 otherwise.
            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_SOFT_SWITCH_VALUE);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_SOFT_SWITCH_VALUE, 1, appinfo.Parameter_SBPLGeneral_CheckedNonProtocol ? 1 : 0);
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_STARTING_CODE);
            }
            else
            {
                // This STX entry and the ETX, ESC, ENQ, CAN, NULL and offline entries that follow
                // are written only when non-protocol mode is checked. Each one is the text of its
                // setting's ToString, together with that text's length.
                if (appinfo.Parameter_SBPLGeneral_CheckedNonProtocol)
                {
                    // Set STX Code
                    commandCount++;
                    string data = appinfo.Parameter_SBPLGeneral_STXCode.ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_STARTING_CODE, data.Length, data);
                }
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_TERMINATING_CODE);
            }
            else
            {
                if (appinfo.Parameter_SBPLGeneral_CheckedNonProtocol)
                {
                    // Set ETX Code
                    commandCount++;
                    string data = appinfo.Parameter_SBPLGeneral_ETXCode.ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_TERMINATING_CODE, data.Length, data);
                }
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_ESC_CODE);
            }
            else
            {
                if (appinfo.Parameter_SBPLGeneral_CheckedNonProtocol)
                {
                    // Set ESC Code
                    commandCount++;
                    string data = appinfo.Parameter_SBPLGeneral_ESCCode.ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_ESC_CODE, data.Length, data);
                }
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_ENQ_CODE);
            }
            else
            {
                if (appinfo.Parameter_SBPLGeneral_CheckedNonProtocol)
                {
                    // Set ENQ Code
                    commandCount++;
                    string data = appinfo.Parameter_SBPLGeneral_ENQCode.ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_ENQ_CODE, data.Length, data);
                }
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_CAN_CODE);
            }
            else
            {
                if (appinfo.Parameter_SBPLGeneral_CheckedNonProtocol)
                {
                    // Set CAN Code
                    commandCount++;
                    string data = appinfo.Parameter_SBPLGeneral_CANCode.ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_CAN_CODE, data.Length, data);
                }
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_NULL_CODE);
            }
            else
            {
                if (appinfo.Parameter_SBPLGeneral_CheckedNonProtocol)
                {
                    // Set NULL Code
                    commandCount++;
                    string data = appinfo.Parameter_SBPLGeneral_NULLCode.ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_NULL_CODE, data.Length, data);
                }
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.SSCL_OFFLINE_CODE);
            }
            else
            {
                if (appinfo.Parameter_SBPLGeneral_CheckedNonProtocol)
                {
                    // Set OFFLINE Code
                    commandCount++;
                    string data = appinfo.Parameter_SBPLGeneral_OfflineCode.ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.SSCL_OFFLINE_CODE, data.Length, data);
                }
            }

            return strSend;
        }

        /// <summary>
        /// Builds the serial port page: baud rate, data length, parity, stop bit and handshake.
        /// There is one entry each in both modes, so commandCount rises by five.
        /// </summary>
        private static string GetData_Page_COM(XML appinfo, bool isGet, ref int commandCount)
        {
            string strSend = null;
            commandCount++;

            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.COM_BAUDRATE);
            }
            else
            {
                string data = appinfo.Parameter_COM_BaudRate.ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.COM_BAUDRATE, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.COM_DATALENGTH);
            }
            else
            {
                string data = (appinfo.Parameter_COM_DataLength).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.COM_DATALENGTH, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.COM_PARITY);
            }
            else
            {
                // Parity goes out as its index with the fixed length 1, while baud rate, data
                // length and stop bit use the length of their text.
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.COM_PARITY, 1, appinfo.Parameter_COM_ParityIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.COM_STOPBIT);
            }
            else
            {
                string data = (appinfo.Parameter_COM_StopBit).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.COM_STOPBIT, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.COM_HANDSHAKE);
            }
            else
            {
                // The flow-control index selects an entry of Constant.HandshakeCommandDataList,
                // and that entry's Command value is sent. An index outside the list throws.
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.COM_HANDSHAKE, 1, Constant.HandshakeCommandDataList[appinfo.Parameter_COM_FlowControlIndex].Command);
            }

            return strSend;
        }

        /// <summary>
        /// Builds the wired LAN page. In set mode the static IP, netmask and gateway are written
        /// only when the DHCP index is 0, each as the unsigned integer produced by GetIPAddress.
        /// Text that is not a valid address makes IPAddress.Parse throw and ends the build.
        /// </summary>
        private static string GetData_Page_LAN(XML appinfo, bool isGet, ref int commandCount)
        {
            string strSend = null;

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_IP);
            }
            else
            {
                if (0 == appinfo.Parameter_LAN_DHCPIndex)
                {
                    commandCount++;
                    IPAddress ip = IPAddress.Parse(appinfo.Parameter_LAN_IP);
                    string data = GetIPAddress(ip).ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_IP, data.Length, data);
                }
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_NETMASK);
            }
            else
            {
                if (0 == appinfo.Parameter_LAN_DHCPIndex)
                {
                    commandCount++;
                    IPAddress submask = IPAddress.Parse(appinfo.Parameter_LAN_Submask);
                    string data = GetIPAddress(submask).ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_NETMASK, data.Length, data);
                }
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_GATEWAY);
            }
            else
            {
                if (0 == appinfo.Parameter_LAN_DHCPIndex)
                {
                    commandCount++;
                    IPAddress gw = IPAddress.Parse(appinfo.Parameter_LAN_Gateway);
                    string data = GetIPAddress(gw).ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_GATEWAY, data.Length, data);
                }
            }

            // From here on the port number and trap settings are written whatever the DHCP index
            // is.
            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_PORTNUMBER);
            }
            else
            {
                string data = appinfo.Parameter_LAN_PortNumber.ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_PORTNUMBER, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_TRAP1_IPVER);
            }
            else
            {
                string data = appinfo.Parameter_LAN_Trap1Index.ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_TRAP1_IPVER, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_TRAP1_IP);
            }
            else
            {
                // Trap addresses are parsed and sent in every set-mode build, independent of the
                // DHCP setting, so both must be valid addresses.
                IPAddress tp1 = IPAddress.Parse(appinfo.Parameter_LAN_Trap1Address);
                string data = GetIPAddress(tp1).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_TRAP1_IP, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_TRAP2_IPVER);
            }
            else
            {
                string data = appinfo.Parameter_LAN_Trap2Index.ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_TRAP2_IPVER, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_TRAP2_IP);
            }
            else
            {
                IPAddress tp2 = IPAddress.Parse(appinfo.Parameter_LAN_Trap2Address);
                string data = GetIPAddress(tp2).ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_TRAP2_IP, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_TCPSO);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_OPTION_TCPSO, 1, appinfo.Parameter_LAN_SocketIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_DHCP);
            }
            else
            {
                // The DHCP index is sent as well as being used above to decide whether the static
                // address entries are written.
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_OPTION_DHCP, 1, appinfo.Parameter_LAN_DHCPIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_SNMP);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_OPTION_SNMP, 1, appinfo.Parameter_LAN_SNMPIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_HOSTNAME);
            }
            else
            {
                // The host name, client ID, WINS and NetBIOS name are sent as text with their
                // character counts, so an empty text gives a length of 0.
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_OPTION_HOSTNAME, appinfo.Parameter_LAN_HostName.Length, appinfo.Parameter_LAN_HostName);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_CLIENTID);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_OPTION_CLIENTID, appinfo.Parameter_LAN_ClientID.Length, appinfo.Parameter_LAN_ClientID);
            }

            // The LPR, raw TCP and POST options are only queried. Set mode appends nothing for
            // them and does not count them.
            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_LPR);
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_TCPRAW);
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_POST);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_WINS);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_OPTION_WINS, appinfo.Parameter_LAN_WINS.Length, appinfo.Parameter_LAN_WINS);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_OPTION_NETBIOS);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_OPTION_NETBIOS, appinfo.Parameter_LAN_NetBIOSName.Length, appinfo.Parameter_LAN_NetBIOSName);
            }

            return strSend;
        }

        /// <summary>
        /// Builds the IPv6 page. Mode, type, address and interface ID appear in both modes, and the
        /// address and ID are sent as their text without parsing. Prefix length and
        /// auto-configuration status are only queried.
        /// </summary>
        private static string GetData_Page_LANIPV6(XML appinfo, bool isGet, ref int commandCount)
        {
            string strSend = null;

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_IPV6);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_IPV6, 1, appinfo.Parameter_LANIPV6_ModeIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_IPV6_TYPE);
            }
            else
            {
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_IPV6_TYPE, 1, appinfo.Parameter_LANIPV6_TypeIndex);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_IPV6_IP);
            }
            else
            {
                string data = appinfo.Parameter_LANIPV6_IP;
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_IPV6_IP, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_IPV6_ID);
            }
            else
            {
                string data = appinfo.Parameter_LANIPV6_InterfaceID;
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.LAN_IPV6_ID, data.Length, data);
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_IPV6_PREFIXLEN);
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.LAN_IPV6_AUTOSTATUS);
            }

            return strSend;
        }

        /// <summary>
        /// Builds the wireless LAN page. In set mode with the init option checked, only the init
        /// entry is written and the rest of the page is skipped. Otherwise the network, security
        /// and option entries follow. In get mode every entry is requested, the status and security
        /// mode included.
        /// </summary>
        private static string GetData_Page_WLAN(XML appinfo, bool isGet, ref int commandCount)
        {
            string strSend = null;
            string data = null;

            // While isInit is true the full page is built; only the set-mode init branch below
            // clears it.
            bool isInit = true; 
            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_STATUS);
            }

            if (!isGet && appinfo.Parameter_WLAN_CheckedInit)
            {
                commandCount++;
                // The value is 1 here, because this branch runs only when the init option is
                // checked.
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_INIT, 1, appinfo.Parameter_WLAN_CheckedInit ? 1 : 0);
                isInit = false;
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_SECURITYMODE);
            }

            if (isInit)
            {
                commandCount++;
                if (isGet)
                {
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_DHCP);
                }
                else
                {
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_DHCP, 1, appinfo.Parameter_WLAN_DHCPIndex);
                }

                commandCount++;
                if (isGet)
                {
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_IP);
                }
                else
                {
                    // Unlike the wired LAN page, the wireless IP, netmask and gateway are sent as
                    // the stored text, not parsed. They are also written when DHCP is selected.
                    data = appinfo.Parameter_WLAN_IP;
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_IP, data.Length, data);
                }

                commandCount++;
                if (isGet)
                {
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_NETMASK);
                }
                else
                {
                    data = appinfo.Parameter_WLAN_Submask;
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_NETMASK, data.Length, data);
                }

                commandCount++;
                if (isGet)
                {
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_GATEWAY);
                }
                else
                {
                    data = appinfo.Parameter_WLAN_Gateway;
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_GATEWAY, data.Length, data);
                }

                commandCount++;
                if (isGet)
                {
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_PORTNUMBER);
                }
                else
                {
                    data = appinfo.Parameter_WLAN_PortNumber.ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_PORTNUMBER, data.Length, data);
                }

                // Trap settings are only queried on this page; set mode writes none of them.
                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_TRAP1_IPVER);
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_TRAP1_IP);
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_TRAP2_IPVER);
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_DEVICEID);
                }
                else
                {
                    // An empty device ID writes no entry and leaves the count unchanged.
                    if (0 != appinfo.Parameter_WLAN_Device_ID.Length)
                    {
                        commandCount++;
                        data = appinfo.Parameter_WLAN_Device_ID;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_DEVICEID, data.Length, data);
                    }
                }

                commandCount++;
                if (isGet)
                {
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_MODE);
                }
                else
                {
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_MODE, 1, appinfo.Parameter_WLAN_JoinIndex);
                }

                commandCount++;
                if (isGet)
                {
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_SSID);
                }
                else
{
                    data = appinfo.Parameter_WLAN_SSID;
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_SSID, data.Length, data);
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_CHANNEL);
                }
                else
                {
                    // The channel is sent only for a non-zero join index, which is called ad hoc
                    // here. Join index 0 writes no channel.
                    bool isAdHoc = (0 != appinfo.Parameter_WLAN_JoinIndex) ? true : false;
                    if (isAdHoc)
                    {
                        commandCount++;
                        data = appinfo.Parameter_WLAN_Channel.ToString();
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_CHANNEL, data.Length, data);
                    }
                }

                commandCount++;
                if (isGet)
                {
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_AUTHENTICATION);
                }
                else
                {
                    data = appinfo.Parameter_WLAN_Authentication.ToString();
                    strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_AUTHENTICATION, data.Length, data);
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_WEP);
                }
                else
                {
                    // A WEP value of -1 means no WEP entry is written. Any other value, 0
                    // included, is sent.
                    if (-1 != appinfo.Parameter_WLAN_WEP)
                    {
                        commandCount++;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_WEP, 1, appinfo.Parameter_WLAN_WEP);
                    }
                }

                // The four key codes are WLAN_WEP_KEY1 plus 0 to 3, so this loop depends on the
                // key codes being consecutive in INFO_PARAMETER_CODE.
                int baseRow = (int)INFO_PARAMETER_CODE.WLAN_WEP_KEY1;
                for (int i = 0; i < 4; ++i)
                {
                    if (isGet)
                    {
                        commandCount++;
                        strSend += string.Format("{0};", baseRow + i);
                    }
                    else
                    {
                        // Keys are written only when WEP is neither -1 nor 0. Otherwise continue
                        // moves to the next key before the count rises. When WEP is set, all four
                        // keys are written, empty ones included.
                        bool isSet = (-1 != appinfo.Parameter_WLAN_WEP && 0 != appinfo.Parameter_WLAN_WEP) ? true : false;
                        switch (i)
                        {
                            case 0:
                                if (!isSet) continue;
                                data = appinfo.Parameter_WLAN_WEP_Key1;
                                break;
                            case 1:
                                if (!isSet) continue;
                                data = appinfo.Parameter_WLAN_WEP_Key2;
                                break;
                            case 2:
                                if (!isSet) continue;
                                data = appinfo.Parameter_WLAN_WEP_Key3;
                                break;
                            case 3:
                                if (!isSet) continue;
                                data = appinfo.Parameter_WLAN_WEP_Key4;
                                break;
                            default:
                                break;
                        }

                        commandCount++;
                        // Input type 0 converts the key with StringConverter.Char0x20To0x7FToHex
                        // before its length is taken, so the length counts the converted text.
                        // Other input types send the key as stored.
                        if (0 == appinfo.Parameter_WLAN_WEP_InputTypeIndex)
                        {
                            data = StringConverter.Char0x20To0x7FToHex(data);
                        }
                        strSend += string.Format("{0},{1},{2};", baseRow + i, data.Length, data);
                    }
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_WEP_KEYINDEX);
                }
                else
                {
                    // The key index entry uses the same WEP condition as the keys.
                    bool isSet = (-1 != appinfo.Parameter_WLAN_WEP && 0 != appinfo.Parameter_WLAN_WEP) ? true : false;
                    if (isSet)
                    {
                        commandCount++;
                        data = appinfo.Parameter_WLAN_WEP_KeyIndex.ToString();
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_WEP_KEYINDEX, data.Length, data);
                    }
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_WPA_ENCRYPTION);
                }
                else
                {
                    if (-1 != appinfo.Parameter_WLAN_WPA_Encryption)
                    {
                        commandCount++;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_WPA_ENCRYPTION, 1, appinfo.Parameter_WLAN_WPA_Encryption);
                    }
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_WPA_KEY);
                }
                else
                {
                    // The WPA key needs an encryption value other than -1 and an authentication
                    // value other than 4 or 5. The encryption entry above needs only an encryption
                    // value other than -1.
                    bool isSet = (-1 != appinfo.Parameter_WLAN_WPA_Encryption && 4 != appinfo.Parameter_WLAN_Authentication && 5 != appinfo.Parameter_WLAN_Authentication) ? true : false;
                    if (isSet)
                    {
                        commandCount++;
                        data = appinfo.Parameter_WLAN_WPA_Key;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_WPA_KEY, data.Length, data);
                    }
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_EAP);
                }
                else
                {
                    if (-1 != appinfo.Parameter_WLAN_EAP_Method)
                    {
                        commandCount++;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_EAP, 1, appinfo.Parameter_WLAN_EAP_Method);
                    }
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_EAP_USERNAME);
                }
                else
                {
                    // A user name is sent for any EAP method other than -1. The password below is
                    // also left out for method 1.
                    bool isSet = (-1 != appinfo.Parameter_WLAN_EAP_Method) ? true : false;
                    if (isSet)
                    {
                        commandCount++;
                        data = appinfo.Parameter_WLAN_EAP_UserName;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_EAP_USERNAME, data.Length, data);
                    }
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_EAP_PASSWORD);
                }
                else
                {
                    bool isSet = (-1 != appinfo.Parameter_WLAN_EAP_Method && 1 != appinfo.Parameter_WLAN_EAP_Method) ? true : false;
                    if (isSet)
                    {
                        commandCount++;
                        data = appinfo.Parameter_WLAN_EAP_Password;
                        strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.WLAN_EAP_PASSWORD, data.Length, data);
                    }
                }

                // The LPR, raw TCP and socket options are only queried on this page.
                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_OPTION_LPR);
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_OPTION_TCPRAW);
                }

                if (isGet)
                {
                    commandCount++;
                    strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.WLAN_OPTION_TCPSO);
                }
            }

            return strSend;
        }

        /// <summary>
        /// Builds the Bluetooth page. PIN code, device name and inquiry index appear in both modes,
        /// while init and serial number are only queried. In set mode the count rises by three.
        /// </summary>
        private static string GetData_Page_Bluetooth(XML appinfo, bool isGet, ref int commandCount)
        {
            string strSend = null;

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.BLUETOOTH_INIT);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.BLUETOOTH_PINCODE);
            }
            else
            {
                // The PIN code and device name go out as stored text with their character counts.
                string data = appinfo.Parameter_Bluetooth_Pincode;
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.BLUETOOTH_PINCODE, data.Length, data);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.BLUETOOTH_DEVICENAME);
            }
            else
            {
                string data = appinfo.Parameter_Bluetooth_DeviceName;
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.BLUETOOTH_DEVICENAME, data.Length, data);
            }

            if (isGet)
            {
                commandCount++;
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.BLUETOOTH_SERIAL_NUMBER);
            }

            commandCount++;
            if (isGet)
            {
                strSend += string.Format("{0};", (int)INFO_PARAMETER_CODE.BLUETOOTH_INQUIRY);
            }
            else
            {
                string data = appinfo.Parameter_Bluetooth_InquiryIndex.ToString();
                strSend += string.Format("{0},{1},{2};", (int)INFO_PARAMETER_CODE.BLUETOOTH_INQUIRY, data.Length, data);
            }

            return strSend;
        }

        /// <summary>
        /// Builds the bytes that Send writes. Pages are selected by testing each SETTING_PROJECT
        /// flag against the mask and are appended in a fixed order: PPLZ general, COM, LAN, LAN
        /// IPv6, WLAN, Bluetooth. All builders run in set mode and share commandCount. The result
        /// is Constant.strSpecial, then the header line with the count, then the entries,
        /// Constant.strReboot1 and Constant.strExit, encoded as ASCII.
        /// </summary>
        private static byte[] ConvertToCommand(XML appinfo, uint project)
        {
            string strSend = "";
            // Shared by ref with every page builder; after the last page it holds the total that
            // goes into the header line.
            int commandCount = 0;

            // PPLZ General
            if (0 != (SETTING_PROJECT.PPLZ_GENERAL & project))
            {
                // The default mask, uint.MaxValue, has every bit set, so every page is included
                // unless -p= narrows the choice. A mask of 0 includes no page and gives a count of
                // 0.
                strSend += GetData_Page_PPLZGeneral(appinfo, false, ref commandCount);
            }

            // COM
            if (0 != (SETTING_PROJECT.COM & project))
            {
                strSend += GetData_Page_COM(appinfo, false, ref commandCount);
            }

            // LAN
            if (0 != (SETTING_PROJECT.LAN & project))
            {
                strSend += GetData_Page_LAN(appinfo, false, ref commandCount);
            }

            // LAN IPv6
            if (0 != (SETTING_PROJECT.LAN6 & project))
            {
                strSend += GetData_Page_LANIPV6(appinfo, false, ref commandCount);
            }

            // WLAN
            if (0 != (SETTING_PROJECT.WLAN & project))
            {
                strSend += GetData_Page_WLAN(appinfo, false, ref commandCount);
            }

            // Bluetooth
            if (0 != (SETTING_PROJECT.BLUETOOTH & project))
            {
                strSend += GetData_Page_Bluetooth(appinfo, false, ref commandCount);
            }

            // Construct SENDDATA
            bool isRestart = false;
            if (isRestart)
            {
                // This variant builds a "setnvrr" header and ends it with Environment.NewLine
                // instead of a fixed CR LF.
                strSend = Constant.strSpecial
                    + "\x1B\x1Bsetnvrr " + commandCount.ToString() + Environment.NewLine
                    + strSend
                    + Constant.strReboot1
                    + Constant.strExit;
            }
            else
            {
                // The header is two ESC characters, "setnvrs", a space, the decimal entry count
                // and CR LF. For example, 18 entries give "setnvrs 18" on its own line ahead of
                // the entries.
                strSend = Constant.strSpecial
                    + "\x1B\x1Bsetnvrs " + commandCount.ToString() + "\r\n"
                    + strSend
                    + Constant.strReboot1
                    + Constant.strExit;
            }

            // Encoding.ASCII turns any character outside 0 to 127 into '?', so non-ASCII setting
            // text is not sent as typed.
            return Encoding.ASCII.GetBytes(strSend);
        }

        /// <summary>
        /// Checks that every argument is "-xml" followed by an existing file, or starts with "-i="
        /// or "-p=". Parsing stops at the first argument that fails. An empty args array, or one
        /// without "-xml" and its file, returns false.
        /// </summary>
        public static bool TryParse(string[] args)
        {
            bool isValid = false;
            OutputXMLCommand command = OutputXMLCommand.None;
            // command records that the previous argument was "-xml", so the next argument is read
            // as the file path rather than as an option.
            foreach (string item in args)
            {
                switch (item)
                {
                    case "-xml":
                        isValid = true;
                        command = OutputXMLCommand.XMLFile;
                        break;
                    default:
                        switch (command)
                        {
                            case OutputXMLCommand.XMLFile:
                                // The file argument is valid only if the file exists at this
                                // moment; a missing file stops parsing and gives false.
                                isValid = File.Exists(item);
                                command = OutputXMLCommand.None;
                                break;
                            default:
                                if (0 == item.IndexOf("-i="))
                                {
                                    isValid = true;
                                    command = OutputXMLCommand.None;
                                }
                                else if (0 == item.IndexOf("-p="))
                                {
                                    isValid = true;
                                    command = OutputXMLCommand.None;
                                }
                                else
                                {
                                    // Any other argument, including a second bare path, makes the
                                    // list invalid.
                                    isValid = false;
                                }
                                break;
                        }
                        break;
                }

                if (!isValid)
                {
                    break;
                }
            }

            // A final command of XMLFile means the last argument was "-xml" with no file after it,
            // and that is rejected. The IndexOf test requires "-xml" to appear at all, so "-i=" or
            // "-p=" alone is not enough.
            return isValid && OutputXMLCommand.XMLFile != command && -1 != Array.IndexOf(args, "-xml");
        }

        /// <summary>
        /// Runs the same checks as the other TryParse and also extracts values. The defaults are
        /// port name "USB" (the enum member's name), empty port info and a mask with every bit set.
        /// A later -i= or -p= argument overwrites an earlier one. Values that cannot be parsed
        /// throw instead of returning false.
        /// </summary>
        public static bool TryParse(string[] args, out string portname, out string portinfo, out uint project)
        {
            bool isValid = false;
            OutputXMLCommand command = OutputXMLCommand.None;
            portname = InterfaceType.USB.ToString();
            portinfo = "";
            project = uint.MaxValue;

            foreach (string item in args)
            {
                switch (item)
                {
                    case "-xml":
                        isValid = true;
                        command = OutputXMLCommand.XMLFile;
                        break;
                    default:
                        switch (command)
                        {
                            case OutputXMLCommand.XMLFile:
                                isValid = File.Exists(item);
                                command = OutputXMLCommand.None;
                                break;
                            default:
                                if (0 == item.IndexOf("-i="))
                                {
                                    // The interface number is the single character right after
                                    // "-i=", and the port info starts two characters later, past
                                    // one separator character. For example, "-i=1:COM3" gives
                                    // number "1" and port info "COM3". "-i=" alone makes this
                                    // Substring throw.
                                    string interfaceNumber = item.Substring(3, 1);
                                    try
                                    {
                                        // For "-i=1", which has fewer than five characters,
                                        // Substring(5) throws and the catch leaves the port info
                                        // empty. "-i=1:" gives an empty string without throwing.
                                        portinfo = item.Substring(5);
                                    }
                                    catch
                                    {
                                        portinfo = "";
                                    }

                                    // int.Parse throws for a non-digit, as in "-i=x". The cast to
                                    // InterfaceType accepts any digit, and the port name becomes
                                    // that value's description string, which CreateInterface later
                                    // matches against its port names.
                                    InterfaceType port = (InterfaceType)int.Parse(interfaceNumber);
                                    portname = port.ToDescriptionString();
                                    isValid = true;
                                    command = OutputXMLCommand.None;
                                }
                                else if (0 == item.IndexOf("-p="))
                                {
                                    string pageMask = item.Substring(3);
                                    // The mask is hexadecimal without a prefix: "-p=3" gives 3 and
                                    // "-p=FF" gives 255. A "0x" prefix or non-hex text makes
                                    // uint.Parse throw.
                                    project = uint.Parse(pageMask, System.Globalization.NumberStyles.HexNumber);
                                    isValid = true;
                                    command = OutputXMLCommand.None;
                                }
                                else
                                {
                                    isValid = false;
                                }
                                break;
                        }
                        break;
                }

                if (!isValid)
                {
                    break;
                }
            }

            return isValid && OutputXMLCommand.XMLFile != command && -1 != Array.IndexOf(args, "-xml");
        }

        /// <summary>
        /// Runs one complete send. It echoes the arguments, prints a stopwatch time after each
        /// stage, and does nothing further when TryParse returns false. Exceptions from parsing
        /// values, loading the settings or building the command are not caught here; only the
        /// per-target loop catches them.
        /// </summary>
        public static void Send(string[] args)
        {
            foreach (string item in args)
            {
                Console.Write(item + " ");
            }
            Console.WriteLine();

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Reset();
            sw.Start();

            Console.WriteLine("Start Parse : " + sw.ElapsedMilliseconds.ToString() + " ms");

            string portname;
            string portinfo;
            uint project;
            if (TryParse(args, out portname, out portinfo, out project))
            {
                // Safe to index past "-xml" here, because TryParse has just required a file after
                // it.
                string xmlfile = GetXMLFile(args);
                Console.WriteLine("After Parse : " + sw.ElapsedMilliseconds.ToString() + " ms");

                Setting setting = LoadXMLFile(xmlfile);
                Console.WriteLine("After Load XML File : " + sw.ElapsedMilliseconds.ToString() + " ms");

                // The command bytes are built once and the same array is written to every target.
                byte[] data = ConvertToCommand(setting.AppInfo, project);
                Console.WriteLine("After Convert Command : " + sw.ElapsedMilliseconds.ToString() + " ms");

                // index starts at -1 and is raised before each call, so the first target gets
                // index 0. CreateInterface sets it to -1 when no target follows, which ends the
                // do-while. USB "ALL" and Multi-LAN leave it as is to ask for the next target.
                int index = -1;
                IPrinterConnection printerConnection = null;
                do
                {
                    try
                    {
                        ++index;
                        // A null return means there is nothing to write for this index, for
                        // example past the end of a device or address list.
                        printerConnection = CreateInterface(setting.AppInfo, portname, portinfo, ref index);
                        if (null != printerConnection)
                        {
                            Console.WriteLine(printerConnection.ToString());
                            printerConnection.Write(data);
                            // Each target is closed right after its write, so at most one
                            // connection is open at a time.
                            CloseInterface(printerConnection);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one target is printed, and the loop goes on to the next
                        // index unless CreateInterface has already set index to -1. Single-target
                        // ports set it before anything can throw, so for them the run ends here.
                        Console.WriteLine(ex.Message);
                        if (null != printerConnection)
                        {
                            CloseInterface(printerConnection);
                            printerConnection = null;
                        }
                    }
                } while (-1 != index);

                // This time covers every target written in the loop, failures included.
                Console.WriteLine("After Send : " + sw.ElapsedMilliseconds.ToString() + " ms");
            }

            sw.Stop();
        }
    } // class
} // namespace
