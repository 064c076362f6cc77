/*
 * Defines the numeric codes of the printer's settings entries, the values of the printer-type
 * entry, the page bits chosen on the command line and the XML output choice. It also adds an
 * extension that reads an InterfaceType member's Description text through reflection and falls
 * back to the member name.
 */
using System.ComponentModel;
using System.Reflection;

namespace Printer_Utility
{
    /// <summary>
    /// Codes of the printer's settings entries ("code,length,value;"). The codes that the Parameter
    /// page reads back keep the numbers its SetData methods name.
    /// </summary>
    public enum INFO_PARAMETER_CODE
    {
        // General
        PRINTER_METHOD = 23,
        /// <summary>
        /// No two members of this enum share a value, so casting a code read back from the printer
        /// to this enum maps to exactly one name.
        /// </summary>
        FEED_MODE = 24,
        AUTO_HEADCHECK = 25,
        AUTO_CALIBRATION = 26,
        PRINTER_TYPE = 40,
        PRINT_OFFSET_X = 41,
        PRINT_OFFSET_Y = 42,
        LANGUAGE = 43,
        WIDTH = 100,
        LENGTH = 101,
        PRINT_METHOD = 110,
        PRINT_PRESUM = 111,
        TEAROFF = 120,
        CUTTER_OFFSET = 136,
        BACKFEED = 150,
        STRIPPER_OFFSET = 151,
        PRINT_SPEED = 161,
        PRINT_DARKNESS = 181,
        REPRINT_AFTER_ERROR = 190,
        ZERO_SLASH = 200,
        TEAROFF_WAIT_TIME = 201,
        PRINT_POSITION_X = 202,
        PRINT_POSITION_Y = 203,
        TEAROFF_OFFSET = 204,
        CONTINUOUS_OFFSET = 205,
        AUTOCUT_OFFSET = 206,
        // SBPL
        SSCL_AUTO_CUT_A = 220,
        SSCL_UPPER_VALUE = 221,
        SSCL_FAIL_SAFE_PLUS = 222,
        SSCL_ERROR_CHECKING = 223,
        SSCL_SOFT_SWITCH_VALUE = 224,
        SSCL_STARTING_CODE = 225,
        SSCL_TERMINATING_CODE = 226,
        SSCL_ESC_CODE = 227,
        SSCL_ENQ_CODE = 228,
        SSCL_CAN_CODE = 229,
        SSCL_NULL_CODE = 230,
        SSCL_OFFLINE_CODE = 231,
        // COM
        COM_BAUDRATE = 300,
        COM_DATALENGTH = 301,
        COM_PARITY = 302,
        COM_STOPBIT = 303,
        COM_HANDSHAKE = 304,
        // LAN
        LAN_IP = 400,
        LAN_NETMASK = 401,
        LAN_GATEWAY = 402,
        LAN_PORTNUMBER = 403,
        LAN_TRAP1_IPVER = 404,
        LAN_TRAP1_IP = 405,
        LAN_TRAP2_IPVER = 406,
        LAN_TRAP2_IP = 407,
        LAN_OPTION_TCPSO = 408,
        LAN_OPTION_DHCP = 409,
        LAN_OPTION_SNMP = 410,
        LAN_OPTION_LPR = 411,
        LAN_OPTION_TCPRAW = 412,
        LAN_OPTION_POST = 413,
        LAN_IPV6 = 420,
        LAN_IPV6_TYPE = 421,
        LAN_IPV6_PREFIXLEN = 422,
        LAN_IPV6_AUTOSTATUS = 423,
        /// <summary>
        /// The LAN codes resume here at 2000 and the WLAN ones at 2100, so the hundreds digit alone
        /// does not tell which group a code belongs to.
        /// </summary>
        LAN_OPTION_HOSTNAME = 2000,
        LAN_OPTION_CLIENTID = 2001,
        LAN_OPTION_WINS = 2002,
        LAN_OPTION_NETBIOS = 2003,
        LAN_IPV6_IP = 2004,
        LAN_IPV6_ID = 2005,
        // WLAN
        WLAN_STATUS = 500,
        WLAN_INIT = 501,
        WLAN_SECURITYMODE = 502,
        WLAN_DHCP = 503,
        WLAN_PORTNUMBER = 504,
        WLAN_TRAP1_IPVER = 505,
        WLAN_TRAP2_IPVER = 506,
        WLAN_MODE = 507,
        WLAN_CHANNEL = 508,
        WLAN_AUTHENTICATION = 509,
        WLAN_WEP = 510,
        WLAN_WEP_KEYINDEX = 511,
        WLAN_WPA_ENCRYPTION = 512,
        WLAN_EAP = 513,
        WLAN_OPTION_LPR = 514,
        WLAN_OPTION_TCPRAW = 515,
        WLAN_OPTION_TCPSO = 516,
        WLAN_IP = 2100,
        WLAN_NETMASK = 2101,
        WLAN_GATEWAY = 2102,
        WLAN_TRAP1_IP = 2103,
        WLAN_DEVICEID = 2104,
        WLAN_SSID = 2105,
        WLAN_WEP_KEY1 = 2106,
        WLAN_WEP_KEY2 = 2107,
        WLAN_WEP_KEY3 = 2108,
        WLAN_WEP_KEY4 = 2109,
        WLAN_WPA_KEY = 2110,
        WLAN_EAP_USERNAME = 2111,
        WLAN_EAP_PASSWORD = 2112,
        // Bluetooth
        BLUETOOTH_INQUIRY = 60,
        /// <summary>
        /// These codes equal the SendCommand values 3100 to 3103 used by the Bluetooth page, so
        /// both enums address the same entries.
        /// </summary>
        BLUETOOTH_INIT = 3100,
        BLUETOOTH_PINCODE = 3101,
        BLUETOOTH_DEVICENAME = 3102,
        BLUETOOTH_SERIAL_NUMBER = 3103
    }

    /// <summary>
    /// Values of the PRINTER_TYPE entry.
    /// </summary>
    public enum PRINTER_TYPE
    {
        SBPL = 0,
        ZPL = 1
    }

    /// <summary>
    /// Page bits selected with -p= (hexadecimal), in ConvertToCommand's page order.
    /// </summary>
    public static class SETTING_PROJECT
    {
        /// <summary>
        /// Each page has its own bit, so pages combine by OR; for example, -p=21 is 0x21, which
        /// selects PPLZ_GENERAL (0x1) and BLUETOOTH (0x20).
        /// </summary>
        public const uint PPLZ_GENERAL = 0x1;
        public const uint COM = 0x2;
        public const uint LAN = 0x4;
        public const uint LAN6 = 0x8;
        public const uint WLAN = 0x10;
        public const uint BLUETOOTH = 0x20;
    }

    public enum OutputXMLCommand
    {
        /// <summary>
        /// None is the zero member, so an OutputXMLCommand that is never assigned holds None.
        /// </summary>
        None,
        XMLFile
    }

    public static class InterfaceTypeExtension
    {
        /// <summary>
        /// The member's Description text ("Multi-LAN" for MultiLAN), or its name without one.
        /// </summary>
        public static string ToDescriptionString(this InterfaceType value)
        {
            // A value with no named member, such as a cast number, prints as digits; GetField then
            // returns null, and the next line throws NullReferenceException.
            FieldInfo field = value.GetType().GetField(value.ToString());
            // Only attributes declared on the field itself are read (inherit false), and the
            // returned array is typed as DescriptionAttribute, so the cast holds.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return (attributes.Length > 0) ? attributes[0].Description : value.ToString();
        }
    }
}
