/*
 * Queries WMI for either parallel ports or Plug and Play entities and returns the usable port
 * names. It also fills two caller-supplied arrays in step with the returned list, so entry n of
 * the result, of friendyNameList and of deviceIDList all describe the same port. For parallel
 * ports every instance is returned by its DeviceID. In the serial case only entities whose Name
 * contains "(COM" are kept, and the COM name is cut out of that Name. The arrays are grown through
 * Array.Resize and are left as passed in when nothing matches, while WMI and argument failures
 * propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.IO.Ports;
using System.Diagnostics;

namespace BarcodePrinter_API.Comm
{
    /// <summary>
    /// シリアル・パラレルポートを列挙するクラス
    /// </summary>
    internal sealed class EnumPort
    {
        /// <summary>
        /// Port Name Type
        /// </summary>
        internal enum SearchType
        {
            /// <summary>
            /// シリアルポート / パラレルポート
            /// </summary>
            Serial = 1,       /*[0x0001]*/
            Parallel = 2      /*[0x0002]*/
        }

        /// <summary>
        /// ポート名配列を取得します。
        /// </summary>
        /// <param name="type">検索するポート種類</param>
        /// <param name="friendyNameList">単一ポート配列</param>
        /// <param name="deviceIDList">単一ポートパス配列</param>
        /// <returns>ポート名配列</returns>
        internal static String[] GetPortNames(SearchType type,ref String[] friendyNameList, ref String[] deviceIDList)
        {
            string classname;
            try
            {
                switch (type)
                {
                    case SearchType.Parallel:
                        // Parallel ports have their own WMI class, and its DeviceID is used
                        // directly as the port name.
                        classname = "Win32_ParallelPort";
                        break;

                    case SearchType.Serial:
                        // Serial ports are searched for among all Plug and Play entities, which is
                        // why the Name filter below is needed.
                        classname = "Win32_PnPEntity";
                        break;

                    default:
                        // Only the two enum values are handled, so an integer cast to SearchType,
                        // such as 3, ends up here.
                        throw new ArgumentException();
                }

                #region 関数実行
                // Counts accepted ports and sets the length of both ref arrays after each resize,
                // whereas index counts every WMI object and only feeds the debug output.
                int friendyNameListIndex = 0;
                int index = 0;
                // 一覧取得
                List<string> userPortList = new List<string>();

                // クエリ
                SelectQuery selectQuery = new SelectQuery(classname);

                // クエリ実行 (the searcher, its results and each port are disposed after use)
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(selectQuery))
                using (ManagementObjectCollection ports = searcher.Get())
                foreach (ManagementObject port in ports)
                {
                    String deviceID = (String)port.GetPropertyValue("DeviceID");
                    String pnpDeviceID = (String)port.GetPropertyValue("PNPDeviceID");
                    String friendyName = (String)port.GetPropertyValue("Name");

                    // 一覧作成
                    Debug.WriteLine("index=" + index.ToString());
                    Debug.WriteLine("DeviceID=" + deviceID);
                    Debug.WriteLine("PNPDeviceID=" + pnpDeviceID);
                    Debug.WriteLine("Name=" + friendyName);

                    if (SearchType.Parallel == type)
                    {
                        userPortList.Add(deviceID);
                        // Grows the array by one and keeps earlier entries, so it ends exactly as
                        // long as the returned list.
                        Array.Resize(ref friendyNameList, friendyNameListIndex + 1);
                        friendyNameList[friendyNameListIndex] = friendyName;

                        Array.Resize(ref deviceIDList, friendyNameListIndex + 1);
                        deviceIDList[friendyNameListIndex] = deviceID;

                        friendyNameListIndex ++;
                    }
                    else
                    {
                        // Serial - COM番号を切り出す
                        if(!String.IsNullOrEmpty(friendyName))
                        {
                            if (friendyName.Contains("(COM"))
                            {
                                // Cuts from the last "(COM" to the end of the name and strips
                                // every parenthesis, so "USB Serial Port (COM3)" becomes "COM3".
                                String tmp = friendyName.Substring(friendyName.LastIndexOf("(COM")).Replace("(", String.Empty).Replace(")", String.Empty);
                                userPortList.Add(tmp);

                                Array.Resize(ref friendyNameList, friendyNameListIndex + 1);
                                friendyNameList[friendyNameListIndex] = friendyName;

                                Array.Resize(ref deviceIDList, friendyNameListIndex + 1);
                                deviceIDList[friendyNameListIndex] = deviceID;

                                friendyNameListIndex++;
                            }
                        }
                    }
                    index++;
                    port.Dispose();
                }

                return userPortList.ToArray();

                #endregion
            }
            catch
            {
                // Rethrows with the original stack, so callers receive the WMI or argument
                // exception itself.
                throw;
            }
        }
    }
}
