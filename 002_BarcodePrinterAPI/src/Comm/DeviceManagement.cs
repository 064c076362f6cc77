/*
 * Lists the USB device interfaces of a given class that are attached now, using the Windows
 * SetupAPI. It keeps those served by the usbprint driver, and those served by usbser whose path
 * contains an accepted substring. It returns each kept device's path, hardware ID and display
 * label in three parallel arrays. FindDeviceFromGuid drives the enumeration and calls two helpers;
 * each helper reads one device property into a 256-byte unmanaged buffer and returns null on
 * failure. Separately, RegisterForDeviceNotifications subscribes a window to device-interface
 * broadcasts for a class, DeviceNameMatch tests whether a broadcast message names a given path,
 * and UnregisterDeviceNotifications releases the subscription handle.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BarcodePrinter_API.Comm
{
    /// <summary>
    /// Holds no state between calls; every method works only on the handles, structures and
    /// messages it is given, plus the fixed usbser list below.
    /// </summary>
    class DeviceManagement
    {
        /// <summary>
        /// Substrings searched for, ignoring case, in the path of each usbser-served interface; a
        /// usbser device whose path contains none of them is dropped from the results, while
        /// usbprint devices never consult this list.
        /// </summary>
        private string[] supportUsbserList = { "vid_03eb&pid_6124" };

        // ***
        // Name:  DeviceManager
        // Purpose:  constructor
        // ***
        public DeviceManagement()
        {
        }

        // ***
        // Name:  ~DeviceManager
        // Purpose:  Destructor
        // ***
        ~DeviceManagement()
        {
        }

        /// <summary>
        /// Reads the bus-reported device description into a 256-byte unmanaged buffer and returns
        /// it as a string. It returns null when the call fails, for example when the text needs
        /// more than 256 bytes, or when the platform lacks SetupDiGetDeviceProperty and the call
        /// raises EntryPointNotFoundException. FindDeviceFromGuid uses it as the second choice for
        /// a device label.
        /// </summary>
        internal string GetDeviceStringDeviceDesc(IntPtr DeviceInfoSet, ref DeviceManagementApiDeclarations.SP_DEVINFO_DATA DevInfo)
        {
            Int32 RequiredSize;
            Boolean Success;
            UInt32 PropertyType;
            IntPtr structPtr = IntPtr.Zero;
            string retStr;
            try
            {
                RequiredSize = 256;
                structPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(RequiredSize);

                Success = DeviceManagementApiDeclarations.SetupDiGetDeviceProperty( DeviceInfoSet,
                                                    ref DevInfo,
                                                    DeviceManagementApiDeclarations.DEVPKEY_Device_BusReportedDeviceDesc,
                                                    out PropertyType,
                                                    structPtr,
                                                    RequiredSize,
                                                    out RequiredSize,
                                                    0
                                                    );
            
                if (Success)
                {
                    retStr = Marshal.PtrToStringAuto(structPtr);
                }
                else
                {
                    retStr = null;
                }
            }
            catch(EntryPointNotFoundException epex)
            {
                retStr = null;
            }
            finally
            {
                // Releases the buffer whether the property call succeeded, failed or threw.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(structPtr);
            }
            return retStr;
        }

        /// <summary>
        /// Fetches the registry property whose SPDRP_ code is in Prop into a 256-byte buffer and
        /// returns it as a string, or null when the call fails, which includes a value longer than
        /// the buffer. The text is read only up to its first null character, so for a multi-string
        /// property such as SPDRP_HARDWAREID only the first entry comes back.
        /// </summary>
        internal string GetDeviceStringRegistryProperty(IntPtr DeviceInfoSet, ref DeviceManagementApiDeclarations.SP_DEVINFO_DATA DevInfo, UInt32 Prop)
        {
            Int32 RequiredSize;
            Boolean Success;
            String structStr;

            RequiredSize = 256;
            IntPtr structPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(RequiredSize);

            Success = DeviceManagementApiDeclarations.SetupDiGetDeviceRegistryProperty(
                DeviceInfoSet, ref DevInfo, Prop,
                IntPtr.Zero, structPtr, (UInt32)RequiredSize, IntPtr.Zero);

            if (Success)
            {
                structStr = Marshal.PtrToStringAuto(structPtr);
            }
            else
            {
                structStr = null;
            }
            // Safe to free here because PtrToStringAuto has already copied the text into a managed
            // string.
            Marshal.FreeHGlobal(structPtr);
            return structStr;
        }

        /// <summary>
        /// Returns true only when the message in m carries a device-interface broadcast whose name
        /// equals mydevicePathName, ignoring case. Other broadcast types and non-matching names
        /// give false, and any marshaling exception reaches the caller unchanged.
        /// </summary>
        internal bool DeviceNameMatch(Message m, string mydevicePathName)
        {
            try
            {
                //The dbch_devicetype parameter indicates that the event applies to a device interface.
                //So the structure in LParam is actually a DEV_BROADCAST_INTERFACE structure, 
                //which begins with a DEV_BROADCAST_HDR.

                //The dbcc_name parameter of DevBroadcastDeviceInterface contains the device name. 

                //Compare the name of the newly attached device with the name of the device 
                //the application is accessing (mydevicePathName).

                DeviceManagementApiDeclarations.DEV_BROADCAST_DEVICEINTERFACE_1 devBroadcastDeviceInterface = new DeviceManagementApiDeclarations.DEV_BROADCAST_DEVICEINTERFACE_1();
                DeviceManagementApiDeclarations.DEV_BROADCAST_HDR hdr = new DeviceManagementApiDeclarations.DEV_BROADCAST_HDR();

                // The header is read first because its dbch_devicetype decides whether LParam may
                // be read as the larger interface structure.
                Marshal.PtrToStructure(m.LParam, hdr);

                if ((hdr.dbch_devicetype == DeviceManagementApiDeclarations.DBT_DEVTYP_DEVICEINTERFACE))
                {
                    // Derives the name length from the total broadcast size: it subtracts the
                    // fixed structure size, adds 4 and halves the result. For example, with
                    // dbch_size 100 and a 32-byte structure, (100 - 32 + 4) / 2 gives 36.
                    int stringSize = Convert.ToInt32(
                        (hdr.dbch_size
                            - Marshal.SizeOf(typeof(DeviceManagementApiDeclarations.DEV_BROADCAST_DEVICEINTERFACE))
                            + 4) / 2);
                    Marshal.PtrToStructure(m.LParam, devBroadcastDeviceInterface);

                    // Takes stringSize + 5 characters of dbcc_name from index 0, so 41 characters
                    // in the example above.
                    string deviceNameString = new string(devBroadcastDeviceInterface.dbcc_name, 0, stringSize + 5);

                    Debug.WriteLine("Device Name = " + deviceNameString);
                    Debug.WriteLine("");

                    // Case is ignored, so a path that differs from mydevicePathName only in letter
                    // case still counts as a match.
                    if (string.Compare(deviceNameString, mydevicePathName, true) == 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
                throw;
            }
            return false;
        }

        /// <summary>
        /// Walks every present interface of class myGuid. For each one that qualifies, it writes
        /// path, hardware ID and label at the same index of the three ref arrays, growing each
        /// array by one. The arrays are written only when a device qualifies, so with no match they
        /// come back as passed in. Returns false when the device set cannot be created or no
        /// interface is enumerated; otherwise returns true, even if none qualified.
        /// </summary>
        internal bool FindDeviceFromGuid(Guid myGuid, ref string[] devicePathName, ref string[] hardwareID, ref string[] locationInfo)
        {
            bool bRet = false;
            IntPtr hDevInfoSet;
            bool lastDevice = false;
            UInt32 Cnt = 0;
            UInt32 RequiredSize = 0;
            Int32 listIndex = 0;

            DeviceManagementApiDeclarations.SP_DEVICE_INTERFACE_DETAIL_DATA DevIntfDetailData = new DeviceManagementApiDeclarations.SP_DEVICE_INTERFACE_DETAIL_DATA();
            DeviceManagementApiDeclarations.SP_DEVICE_INTERFACE_DATA DevIntfData = new DeviceManagementApiDeclarations.SP_DEVICE_INTERFACE_DATA();
            DeviceManagementApiDeclarations.SP_DEVINFO_DATA DevData = new DeviceManagementApiDeclarations.SP_DEVINFO_DATA();

            Boolean Success = false;
            string value = null;
            bool ret = true;
            try
            {
                // DIGCF_PRESENT together with DIGCF_DEVICEINTERFACE limits the set to currently
                // attached devices that expose an interface of myGuid.
                hDevInfoSet = DeviceManagementApiDeclarations.SetupDiGetClassDevs(ref myGuid, null, IntPtr.Zero, DeviceManagementApiDeclarations.DIGCF_PRESENT | DeviceManagementApiDeclarations.DIGCF_DEVICEINTERFACE);

                if (DeviceManagementApiDeclarations.INVALID_HANDLE_VALUE == hDevInfoSet)
                    return false;

                bRet = false;
                Cnt = 0;
                listIndex = 0;
                // cbSize is set once before the loop; the same structure is reused for every index
                // Cnt.
                DevIntfData.cbSize = (uint)Marshal.SizeOf(DevIntfData);
                Debug.WriteLine("  MyDeviceInterfaceData.cbSize = " + DevIntfData.cbSize);
                do
                {
                    //Begin with 0 and increment through the device information set until 
                    //  no more devices are available
                    Success = DeviceManagementApiDeclarations.SetupDiEnumDeviceInterfaces(hDevInfoSet, IntPtr.Zero, ref myGuid, Cnt, ref DevIntfData);
                    // Enumeration stops at the first index for which the call fails, which is how
                    // running past the last interface shows up; Cnt is still incremented before
                    // the loop exits.
                    if (false == Success)
                    {
                        //Cleanup and exit
                        lastDevice = true;
                    }
                    else
                    {

                        Debug.WriteLine("  DeviceInfoSet for device #" + Cnt + ": ");
                        Debug.WriteLine("  cbSize = " + DevIntfData.cbSize);
                        Debug.WriteLine("  InterfaceclassGuid = " + DevIntfData.InterfaceClassGuid);
                        Debug.WriteLine("  Flags = " + DevIntfData.Flags.ToString("x"));

                        //Now we've got a device interface and its GUID; allocate memory to
                        //get the device path name.

                        DevData.cbSize = (uint)Marshal.SizeOf(DevData);

                        // This first detail call passes no buffer, so it only fills RequiredSize
                        // with the byte count the detail data needs, along with DevData for the
                        // property lookups; its Success is replaced by the second call below.
                        Success = DeviceManagementApiDeclarations.SetupDiGetDeviceInterfaceDetail(hDevInfoSet, ref DevIntfData, IntPtr.Zero, 0, ref RequiredSize, ref DevData);

                        DevIntfDetailData.cbSize = (uint)Marshal.SizeOf(DevIntfDetailData);
                        Debug.WriteLine("MyDeviceInterfaceDetailData.cbsize = " + DevIntfDetailData.cbSize);

                        // Allocated for every enumerated interface and freed after the property
                        // lookups, whether or not the device qualifies.
                        IntPtr pstruct = Marshal.AllocHGlobal((int)RequiredSize);

                        // The cbSize written into the buffer is the fixed part of
                        // SP_DEVICE_INTERFACE_DETAIL_DATA, not the allocated length. In a 64-bit
                        // process it is the managed structure's size; in a 32-bit process it is 4
                        // plus the default character size, for example 4 + 2 = 6 with two-byte
                        // characters.
                        if (8 == IntPtr.Size)
                        {
                            Marshal.WriteInt32(pstruct, Marshal.SizeOf(DevIntfDetailData));
                        }
                        else
                        {
                            Marshal.WriteInt32(pstruct, (4 + Marshal.SystemDefaultCharSize));
                        }

                        //Now we can get some more detailed information
                        Success = DeviceManagementApiDeclarations.SetupDiGetDeviceInterfaceDetail(hDevInfoSet, ref DevIntfData, pstruct, RequiredSize, ref RequiredSize, ref DevData);

                        // The service name is read before the path is decoded, so interfaces bound
                        // to other services are skipped without building a path string.
                        value = GetDeviceStringRegistryProperty(hDevInfoSet, ref DevData, DeviceManagementApiDeclarations.SPDRP_SERVICE);

                        // The comparison is exact and case-sensitive, so only the service names
                        // usbprint and usbser in exactly that casing pass.
                        if ((Success) && (null != value) && ((value.Equals("usbprint")) || (value.Equals("usbser"))))
                        {
                            string hwid = "";
                            string lInfo = "";
                            bool isSupportUsbser = true;
                            IntPtr pDevicePathName;
                            // The device path starts 4 bytes into the detail buffer, right after
                            // the 32-bit cbSize field; the address is computed as long or int to
                            // match the process pointer width.
                            if (8 == IntPtr.Size)
                            {
                                pDevicePathName = new IntPtr(4 + (long)pstruct);
                            }
                            else
                                pDevicePathName = new IntPtr(4 + pstruct.ToInt32());

                            string path = Marshal.PtrToStringAuto(pDevicePathName);
                            // A usbser device qualifies only if its path holds one of the
                            // supportUsbserList substrings; a usbprint device keeps
                            // isSupportUsbser true and always qualifies.
                            if (value.Equals("usbser"))
                            {
                                isSupportUsbser = false ;
                                foreach (string vid_pid in supportUsbserList)
                                {
                                    if (-1 != path.IndexOf(vid_pid, StringComparison.OrdinalIgnoreCase))
                                    {
                                        isSupportUsbser = true;
                                        break;
                                    }
                                }
                            }

                            if (isSupportUsbser)
                            {
                                // Now add the path name to our list
                                Array.Resize(ref devicePathName, listIndex + 1);
                                // The three arrays grow together and share listIndex, so entry i
                                // of each describes the same device.
                                devicePathName[listIndex] = path;
                                Debug.WriteLine("Device Path = " + devicePathName[listIndex]);
                                Debug.WriteLine("Device Path Length = " + devicePathName[listIndex].Length);

                                // The label falls back from friendly name, to bus-reported
                                // description, to location information. It may still be null, as
                                // may the hardware ID, so their lengths are logged with ?.
                                lInfo = GetDeviceStringRegistryProperty(hDevInfoSet, ref DevData, DeviceManagementApiDeclarations.SPDRP_FRIENDLYNAME);

                                if (null == lInfo)
                                {
                                    lInfo = GetDeviceStringDeviceDesc(hDevInfoSet, ref DevData);
                                    if (null == lInfo)
                                        lInfo = GetDeviceStringRegistryProperty(hDevInfoSet, ref DevData, DeviceManagementApiDeclarations.SPDRP_LOCATION_INFORMATION);
                                }
                                // Stored even when null, so that the three arrays keep the same
                                // length.
                                hwid = GetDeviceStringRegistryProperty(hDevInfoSet, ref DevData, DeviceManagementApiDeclarations.SPDRP_HARDWAREID);
                                //Append item to control array
                                Array.Resize(ref hardwareID, listIndex + 1);
                                hardwareID[listIndex] = hwid;
                                Debug.WriteLine("Hardware ID = " + hardwareID[listIndex]);
                                Debug.WriteLine("Hardware ID Length = " + hardwareID[listIndex]?.Length);

                                //Append item to Control array
                                Array.Resize(ref locationInfo, listIndex + 1);
                                locationInfo[listIndex] = lInfo;
                                Debug.WriteLine("Location Info = " + locationInfo[listIndex]);
                                Debug.WriteLine("Location Info Length = " + locationInfo[listIndex]?.Length);

                                listIndex += 1;
                            }
                        }
                        Marshal.FreeHGlobal(pstruct);

                        // Set for every interface the enumeration returned, whether or not it
                        // qualified.
                        bRet = true;
                    }
                    Cnt += 1;
                } while (!lastDevice);

                Debug.WriteLine("Number of USB Printer found = " + listIndex);

                //Free the memory reserved for hDevInfoSet by SetupDiClassDevs. 
                Success = DeviceManagementApiDeclarations.SetupDiDestroyDeviceInfoList(hDevInfoSet);

            }
            catch
            {
                throw;
            }
            return bRet;
        }

        /// <summary>
        /// Registers formHandle for device-interface broadcasts of classGuid and stores the
        /// resulting handle in deviceNotificationHandle, which UnregisterDeviceNotifications later
        /// releases. The filter is built in managed code, copied into an unmanaged buffer for the
        /// call, and the buffer is freed straight after. Returns false when registration yields a
        /// zero handle.
        /// </summary>
        internal bool RegisterForDeviceNotifications(string devicePathName, IntPtr formHandle,
            Guid classGuid, ref IntPtr deviceNotificationHandle)
        {

            // A DEV_BROADCAST_DEVICEINTERFACE header holds information about the request.

            DeviceManagementApiDeclarations.DEV_BROADCAST_DEVICEINTERFACE devBroadcastDeviceInterface = new DeviceManagementApiDeclarations.DEV_BROADCAST_DEVICEINTERFACE();
            IntPtr devBroadcastDeviceInterfaceBuffer = new IntPtr();
            int size = 0;

            try
            {
                // Set the parameters in the DEV_BROADCAST_DEVICEINTERFACE structure.

                size = Marshal.SizeOf(devBroadcastDeviceInterface);
                // dbcc_size is the marshaled size of the filter, the same size as the unmanaged
                // buffer allocated below.
                devBroadcastDeviceInterface.dbcc_size = (uint)size;
                devBroadcastDeviceInterface.dbcc_devicetype = DeviceManagementApiDeclarations.DBT_DEVTYP_DEVICEINTERFACE;
                devBroadcastDeviceInterface.dbcc_reserved = 0;
                devBroadcastDeviceInterface.dbcc_classguid = classGuid;

                // 'Allocate memory for the buffer that stores the DEV_BROADCAST_DEVICEINTERFACE information.

                devBroadcastDeviceInterfaceBuffer = Marshal.AllocHGlobal(size);

                // Copy the DEV_BROADCAST_DEVICEINTERFACE structure to the buffer.
                // Set fDeleteOld True to prevent memory leaks.

                Marshal.StructureToPtr(devBroadcastDeviceInterface, devBroadcastDeviceInterfaceBuffer, true);

                // Request notifications.

                deviceNotificationHandle = DeviceManagementApiDeclarations.RegisterDeviceNotification(formHandle,
                    devBroadcastDeviceInterfaceBuffer, DeviceManagementApiDeclarations.DEVICE_NOTIFY_WINDOW_HANDLE);

                // Marshal data from native to managed.

                Marshal.PtrToStructure(devBroadcastDeviceInterfaceBuffer, devBroadcastDeviceInterface);

                // Free the memory allocated previously by AllocHGlobal.

                Marshal.FreeHGlobal(devBroadcastDeviceInterfaceBuffer);

                // The buffer has already been freed by this point, so the failure return leaves
                // nothing allocated.
                if (deviceNotificationHandle == IntPtr.Zero)
                {
                    Debug.WriteLine("RegisterDeviceNotification error");
                    return false;
                }
            }
            catch
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Returns the Boolean result of UnregisterDeviceNotification for a handle obtained from
        /// RegisterForDeviceNotifications; exceptions pass through unchanged.
        /// </summary>
        internal bool UnregisterDeviceNotifications(IntPtr deviceNotificationHandle)
        {
            try
            {
                return DeviceManagementApiDeclarations.UnregisterDeviceNotification(deviceNotificationHandle);
            }
            catch
            {
                throw;
            }
        }
    }
}
