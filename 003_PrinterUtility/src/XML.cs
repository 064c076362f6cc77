using BarcodePrinter_API.Comm;

namespace Printer_Utility
{
    /// <summary>
    /// The utility's settings. The -xml file, the window's own settings file and an exported file
    /// are this class written with XmlSerializer.
    /// </summary>
    public class XML
    {
        /// <summary>
        /// Version of the utility that saved the file.
        /// </summary>
        public string Version = "";

        public int Width = 1000;
        public int Height = 650;

        #region Main
        public string Main_CurrentPortName = "USB";
        public string Main_CurrentModel = "";
        public int Main_CurrentEmulationValue = 0x5A;
        public string Main_CurrentDPI = "203 DPI";
        public string Main_USBDevicePath = "";
        public string Main_USBModelName = "";
        public string Main_COMName = "COM1";
        public int Main_BaudRate = (int)BaudRate.Baud9600;
        public int Main_DataBits = 8;
        public SerialParity Main_Parity = SerialParity.None;
        public SerialStopBits Main_StopBits = SerialStopBits.One;
        public SerialHandshake Main_Handshake = SerialHandshake.None;
        public string Main_LPTName = "LPT1";
        public string Main_LAN_Address = TCPConnection.DefaultAddress;
        public int Main_LAN_PortNumber = TCPConnection.DefaultPort;
        public string Main_MultiLAN_Address = TCPConnection.DefaultAddress;
        public int Main_MultiLAN_PortNumber = TCPConnection.DefaultPort;
        public TCPDialog.TCPListItem[] Main_MultiLAN_AddressList = new TCPDialog.TCPListItem[0];
        public string Main_OutputFileName = "Output.prn";
        #endregion

        #region Menu
        /// <summary>
        /// Seconds; -1 is infinite.
        /// </summary>
        public int Menu_ReadTimeout = 5;
        /// <summary>
        /// Seconds; -1 is infinite.
        /// </summary>
        public int Menu_WriteTimeout = 5;
        public bool Menu_EnabledAddDateTimeInfo = false;
        public bool Menu_EnabledAutoDetectUSB = false;
        /// <summary>
        /// "" is the Windows default language.
        /// </summary>
        public string Menu_Language = "";
        #endregion

        #region PPLZ General
        public int Parameter_PPLZGeneral_SensorTypeIndex = 1;
        public int Parameter_PPLZGeneral_FeedKeyIndex = 0;
        public int Parameter_PPLZGeneral_AutoHeadCheckIndex = 0;
        public int Parameter_PPLZGeneral_AutoCalibrationIndex = 0;
        public int Parameter_PPLZGeneral_ReprintAfterErrorIndex = 0;
        public int Parameter_PPLZGeneral_PrintDarkness = 15;
        public int Parameter_PPLZGeneral_PrintSpeed = 4;
        public int Parameter_PPLZGeneral_CutterIndex = 0;
        public int Parameter_PPLZGeneral_PeelerIndex = 0;
        public int Parameter_PPLZGeneral_BackfeedIndex = 0;
        public UnitType Parameter_PPLZGeneral_LabelUnitType = UnitType.mm;
        /// <summary>
        /// 0.1 mm.
        /// </summary>
        public int Parameter_PPLZGeneral_LabelWidth = 500;
        public int Parameter_PPLZGeneral_LabelHeight = 300;
        /// <summary>
        /// 0.01 inch.
        /// </summary>
        public int Parameter_PPLZGeneral_LabelWidth_inch = 197;
        public int Parameter_PPLZGeneral_LabelHeight_inch = 118;
        /// <summary>
        /// Dots.
        /// </summary>
        public int Parameter_PPLZGeneral_PositionX = 0;
        public int Parameter_PPLZGeneral_PositionY = 0;
        /// <summary>
        /// 0.1 mm.
        /// </summary>
        public int Parameter_PPLZGeneral_TearOff = 0;
        public int Parameter_PPLZGeneral_Cutter = 0;
        #endregion

        #region SBPL General
        public int Parameter_SBPLGeneral_SensorTypeIndex = 0;
        public int Parameter_SBPLGeneral_FeedKeyIndex = 0;
        public int Parameter_SBPLGeneral_AutoHeadCheckIndex = 0;
        public int Parameter_SBPLGeneral_AutoCalibrationIndex = 0;
        public int Parameter_SBPLGeneral_ReprintAfterErrorIndex = 0;
        public int Parameter_SBPLGeneral_PrintMethodIndex = 0;
        public int Parameter_SBPLGeneral_PrintDarkness = 3;
        public int Parameter_SBPLGeneral_PrintSpeed = 4;
        public int Parameter_SBPLGeneral_LabelWidth = 500;
        public int Parameter_SBPLGeneral_LabelHeight = 300;
        public int Parameter_SBPLGeneral_PositionX = 0;
        public int Parameter_SBPLGeneral_PositionY = 0;
        public int Parameter_SBPLGeneral_TearOff = 0;
        public int Parameter_SBPLGeneral_Cutter = 0;
        public int Parameter_SBPLGeneral_Continuous = 0;
        public int Parameter_SBPLGeneral_TearOffWaitIndex = 0;
        public int Parameter_SBPLGeneral_TearOffWaitTime = 0;
        public int Parameter_SBPLGeneral_ZeroSlashIndex = 0;
        public int Parameter_SBPLGeneral_StatusIndex = 0;
        public int Parameter_SBPLGeneral_StopPositionForCutterIndex = 0;
        public int Parameter_SBPLGeneral_StopPositionForDispenserIndex = 0;
        public bool Parameter_SBPLGeneral_CheckedNonProtocol = false;
        public int Parameter_SBPLGeneral_STXCode = 0x02;
        public int Parameter_SBPLGeneral_ETXCode = 0x03;
        public int Parameter_SBPLGeneral_ESCCode = 0x1B;
        public int Parameter_SBPLGeneral_ENQCode = 0x05;
        public int Parameter_SBPLGeneral_CANCode = 0x18;
        public int Parameter_SBPLGeneral_NULLCode = 0x00;
        public int Parameter_SBPLGeneral_OfflineCode = 0x40;
        #endregion

        #region COM
        public int Parameter_COM_BaudRate = (int)BaudRate.Baud9600;
        public int Parameter_COM_DataLength = 8;
        public int Parameter_COM_ParityIndex = 0;
        public int Parameter_COM_StopBit = 1;
        public int Parameter_COM_FlowControlIndex = 0;
        #endregion

        #region LAN
        public int Parameter_LAN_DHCPIndex = 0;
        public string Parameter_LAN_IP = "0.0.0.0";
        public string Parameter_LAN_Submask = "255.255.255.0";
        public string Parameter_LAN_Gateway = "0.0.0.0";
        public int Parameter_LAN_PortNumber = TCPConnection.DefaultPort;
        public int Parameter_LAN_Trap1Index = 0;
        public string Parameter_LAN_Trap1Address = "0.0.0.0";
        public int Parameter_LAN_Trap2Index = 0;
        public string Parameter_LAN_Trap2Address = "0.0.0.0";
        public int Parameter_LAN_SocketIndex = 0;
        public int Parameter_LAN_SNMPIndex = 0;
        public string Parameter_LAN_HostName = "";
        public string Parameter_LAN_ClientID = "";
        public string Parameter_LAN_WINS = "";
        public string Parameter_LAN_NetBIOSName = "";
        #endregion

        #region LAN IPv6
        public int Parameter_LANIPV6_ModeIndex = 0;
        public int Parameter_LANIPV6_TypeIndex = 0;
        public string Parameter_LANIPV6_IP = "";
        public string Parameter_LANIPV6_InterfaceID = "";
        #endregion

        #region WLAN
        public bool Parameter_WLAN_CheckedInit = false;
        public int Parameter_WLAN_DHCPIndex = 0;
        public string Parameter_WLAN_IP = "0.0.0.0";
        public string Parameter_WLAN_Submask = "255.255.255.0";
        public string Parameter_WLAN_Gateway = "0.0.0.0";
        public int Parameter_WLAN_PortNumber = TCPConnection.DefaultPort;
        public string Parameter_WLAN_Device_ID = "";
        public int Parameter_WLAN_JoinIndex = 0;
        public string Parameter_WLAN_SSID = "";
        public int Parameter_WLAN_Channel = 1;
        /// <summary>
        /// The WLAN security values are the printer's command values; -1 is Disable.
        /// </summary>
        public int Parameter_WLAN_Authentication = -1;
        public int Parameter_WLAN_WEP = -1;
        public int Parameter_WLAN_WEP_InputTypeIndex = 0;
        public int Parameter_WLAN_WEP_KeyIndex = 1;
        public string Parameter_WLAN_WEP_Key1 = "";
        public string Parameter_WLAN_WEP_Key2 = "";
        public string Parameter_WLAN_WEP_Key3 = "";
        public string Parameter_WLAN_WEP_Key4 = "";
        public int Parameter_WLAN_WPA_Encryption = -1;
        public string Parameter_WLAN_WPA_Key = "";
        public int Parameter_WLAN_EAP_Method = -1;
        public string Parameter_WLAN_EAP_UserName = "";
        public string Parameter_WLAN_EAP_Password = "";
        #endregion

        #region Bluetooth
        public string Parameter_Bluetooth_Pincode = "0000";
        public string Parameter_Bluetooth_DeviceName = "";
        public int Parameter_Bluetooth_InquiryIndex = 0;
        #endregion

        public XML()
        {
            Init2("");
        }

        /// <summary>
        /// Sets the model's Bluetooth device name and WLAN SSID defaults; a model that is not listed
        /// takes the row whose Value is "".
        /// </summary>
        public void Init2(string model)
        {
            foreach (ModelData data in Constant.strModel)
            {
                if (data.Value == model || string.IsNullOrEmpty(data.Value))
                {
                    Parameter_Bluetooth_DeviceName = data.BTDeviceName;
                    Parameter_WLAN_SSID = data.WIFISSID;
                    break;
                }
            }
        }
    }
}
