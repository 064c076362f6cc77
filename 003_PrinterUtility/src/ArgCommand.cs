using System.Globalization;

namespace Printer_Utility
{
    /// <summary>
    /// The printer's service commands, framed as OutputXML.ConvertToCommand frames them.
    /// </summary>
    public static class ArgCommand
    {
        /// <summary>
        /// The info query, which the printer answers with "model,emulation,dpi".
        /// </summary>
        public static string Info()
        {
            return Constant.strSpecial + Constant.strInfo;
        }

        /// <summary>
        /// Reads one entry.
        /// </summary>
        public static string Setnvrr(int code)
        {
            return Setnvrr(false, 1, code.ToString(CultureInfo.InvariantCulture) + ";");
        }

        /// <summary>
        /// Reads count "code;" entries; the caller sends the ESC Arg prefix before and the exit
        /// after, as FormMain.CallBack_GetParameter does. A read never restarts the printer.
        /// </summary>
        public static string Setnvrr(bool isRestart, int count, string entries)
        {
            return "\u001B\u001Bsetnvrr " + count.ToString(CultureInfo.InvariantCulture) + "\r\n" + entries;
        }

        /// <summary>
        /// Writes count "code,length,value;" entries, with the reboot command when isRestart.
        /// </summary>
        public static string Setnvrs(bool isRestart, int count, string entries)
        {
            return Constant.strSpecial
                + "\u001B\u001Bsetnvrs " + count.ToString(CultureInfo.InvariantCulture) + "\r\n"
                + entries
                + (isRestart ? Constant.strReboot1 : "")
                + Constant.strExit;
        }
    }

    public static class IPAddressConverter
    {
        /// <summary>
        /// "address:port", with an IPv6 address in brackets.
        /// </summary>
        public static string ToString(string address, int port)
        {
            string text = address.Contains(":") ? "[" + address + "]" : address;
            return text + ":" + port.ToString(CultureInfo.InvariantCulture);
        }
    }
}

namespace Printer_Utility.Atmel_Module
{
    public static class ATMEL_Control
    {
        /// <summary>
        /// A USB device in SAM-BA mode, which DeviceManagement lists as vid_03eb&amp;pid_6124.
        /// </summary>
        public static bool IsAtmelDevice(string portName, string portInfo)
        {
            return "USB" == portName && null != portInfo
                && -1 != portInfo.IndexOf("vid_03eb&pid_6124", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
