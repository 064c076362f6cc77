/*
 * Holds the fixed tables and strings that the printer utility reads. These include unit, port,
 * serial, font, Wi-Fi, country and model choices, and per-unit numeric limits for inputs. There
 * are also raw printer command strings, firmware image type keys, printer-side folder paths, SNMP
 * object identifiers, and bit-flag tables for status and error words. Every member is static, so
 * the whole program shares one copy, and no field initializer reads another field. Most tables
 * pair a number that is sent to or read from the printer with display text or a TITLE_/STATUS_
 * key.
 */
using System;
using BarcodePrinter_API.Comm;

namespace Printer_Utility
{
    /// <summary>
    /// Declared with no access modifier, so it is internal to its assembly and has no instance
    /// members. Fields that are neither const nor readonly can be reassigned at run time. Array
    /// elements can also be changed in place by any caller, and that change is then seen by every
    /// other reader.
    /// </summary>
    class Constant
    {
        /// <summary>
        /// This is a bare file name with no folder, so where it is found depends on how the caller
        /// resolves a relative path.
        /// </summary>
        public static string HelpFile = "Manual.chm"; 

        /// <summary>
        /// Read and write timeout of the status queries, in seconds as CreateInterface takes them.
        /// </summary>
        public static int GetStatusRWTimeout = 3;
        /// <summary>
        /// In milliseconds, unlike GetStatusRWTimeout above, which is in seconds: 180000 ms / 1000
        /// = 180 s = 3 minutes. Mixing up the two units would make one timeout a thousand times
        /// off.
        /// </summary>
        public static int CheckFontDownloadTimeout = 180000;//3 minutes

        /// <summary>
        /// Custom DateTime format: a four-digit year, then a two-digit month and day joined by
        /// hyphens. Upper-case MM is month; lower-case mm would be minutes.
        /// </summary>
        public const string FormatDateTimeNow = "yyyy-MM-dd";
        /// <summary>
        /// Uses a 24-hour clock (HH, so 2 PM shows as 14), then minutes, seconds and three-digit
        /// milliseconds (fff). Two stamps taken at least a millisecond apart therefore print
        /// differently.
        /// </summary>
        public const string FormatDateTimeTick = "HH:mm:ss.fff";

        /// <summary>
        /// Declared const, so its value is compiled into every place that reads it; callers in
        /// another assembly must be rebuilt to pick up a change. Unlike the static fields, it
        /// cannot be reassigned at run time.
        /// </summary>
        public const string strUpdateURL = "https://www.vendor.example/docfile/software/PrinterTool.xml";

        //USB
        public static string USBDeviceUUID = "a5dcbf10-6530-11d2-901f-00c04fb951ed";
        /// <summary>
        /// Four connection kinds as display text. Anything that maps an index in this array to a
        /// port kind must follow this order.
        /// </summary>
        public static string[] strPort = new string[] { "USB", "COM", "LAN", "Multi-LAN" };

        //Label Setting
        public static CommandData[] CalibrationModeList = new CommandData[]{
            new CommandData{Command = 1,Name= "Intelli Print"},
            new CommandData{Command = 3,Name= "Smart Print"},
            new CommandData{Command = 4,Name= "Manual Print"},

        };
        /// <summary>
        /// Label size units are mm and inch only, with no dots row; strPositionUnit below adds
        /// dots. Command is the UnitType value cast to int, so it follows the enum's numbering, not
        /// the row's position.
        /// </summary>
        public static UnitTypeData[] strLabelUnit = new UnitTypeData[]{
            new UnitTypeData{Command = (int)UnitType.mm, Type = UnitType.mm,Name="mm"},
            new UnitTypeData{Command = (int)UnitType.inch, Type = UnitType.inch,Name="inch"}                 
        };
        /// <summary>
        /// Position units add dots as a third row. The position and offset limit tables below each
        /// carry a matching dots row.
        /// </summary>
        public static UnitTypeData[] strPositionUnit = new UnitTypeData[]{
            new UnitTypeData{Command = (int)UnitType.mm, Type = UnitType.mm,Name="mm"},
            new UnitTypeData{Command = (int)UnitType.inch, Type = UnitType.inch,Name="inch"},
            new UnitTypeData{Command = (int)UnitType.dots, Type = UnitType.dots,Name="dots"}
        };

        /// <summary>
        /// Each limits table holds one row per UnitType. SetNumericUpDownCondition picks a row by
        /// matching Type to the selected unit, so array order is not what links a row to a unit. Increment
        /// and DecimalPlaces go together: 0.1 with 1 place, 0.01 with 2, 1 with 0.
        /// </summary>
        public static NumberCondition[] strLabelWidth = new NumberCondition[]{
            new NumberCondition{Type = UnitType.mm,Maximum = 56.8M,Minimum = 0,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
            new NumberCondition{Type = UnitType.inch,Maximum = 2.23622047244094M  ,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
         };
        /// <summary>
        /// The inch row is the mm row converted at 25.4 mm per inch: 999 / 25.4 = 39.3307086614173.
        /// The width table follows the same rule (56.8 / 25.4 = 2.23622047244094), so changing an
        /// mm limit means recomputing its inch partner.
        /// </summary>
        public static NumberCondition[] strLabelHeight = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 999M,Minimum = 0,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 39.3307086614173M,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
         };

        /// <summary>
        /// Here only the dots row has a non-zero range, from -800 to 800 dots. The mm and inch rows
        /// have Maximum and Minimum both 0, so SetNumericUpDownCondition converts the dots range
        /// for them.
        /// </summary>
        public static NumberCondition[] strPOSPPLZPositionX = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 0,Minimum = 0,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 0,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
             new NumberCondition{Type = UnitType.dots,Maximum = 800,Minimum = -800,Increment=1,DecimalPlaces = 0,Hexadecimal =false}
         };
        /// <summary>
        /// Same limits as strPOSPPLZPositionX. A dots range maps to different lengths at different
        /// resolutions. For example, 800 dots is 800 / 203 ≈ 3.94 inch (about 100.1 mm) at 203 DPI,
        /// but 800 / 300 ≈ 2.67 inch (about 67.7 mm) at 300 DPI.
        /// </summary>
        public static NumberCondition[] strPOSPPLZPositionY = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 0,Minimum = 0,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 0,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
             new NumberCondition{Type = UnitType.dots,Maximum = 800,Minimum = -800,Increment=1,DecimalPlaces = 0,Hexadecimal =false}
         };

        /// <summary>
        /// Same layout as the PPLZ position tables but with a narrower dots range, -792 to 792.
        /// Again only the dots row is set, and the mm and inch rows stay at 0 to be converted.
        /// </summary>
        public static NumberCondition[] strPOSSBPLPositionX = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 0,Minimum = 0,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 0,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
             new NumberCondition{Type = UnitType.dots,Maximum = 792,Minimum = -792,Increment=1,DecimalPlaces = 0,Hexadecimal =false}
         };
        /// <summary>
        /// The Y counterpart of strPOSSBPLPositionX, with identical rows. Each is its own array, so
        /// editing one does not change the other.
        /// </summary>
        public static NumberCondition[] strPOSSBPLPositionY = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 0,Minimum = 0,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 0,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
             new NumberCondition{Type = UnitType.dots,Maximum = 792,Minimum = -792,Increment=1,DecimalPlaces = 0,Hexadecimal =false}
         };

        /// <summary>
        /// The opposite of the position tables: only mm has a range, ±12 mm, which the inch and dots
        /// rows take converted.
        /// </summary>
        public static NumberCondition[] strPOSTearOff = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 12M,Minimum = -12M,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 0,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
             new NumberCondition{Type = UnitType.dots,Maximum = 0,Minimum = 0,Increment=1,DecimalPlaces = 0,Hexadecimal =false}
         };

        /// <summary>
        /// Only mm has a range, ±4 mm, which the inch and dots rows take converted.
        /// </summary>
        public static NumberCondition[] strPOSCutter = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 4M,Minimum = -4M,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 0,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
             new NumberCondition{Type = UnitType.dots,Maximum = 0,Minimum = 0,Increment=1,DecimalPlaces = 0,Hexadecimal =false}
         };

        /// <summary>
        /// The three SBPL offset tables (continuous, tear-off, cutter) share one range, ±90 dots,
        /// set only on the dots row. As a length that is 90 / 203 ≈ 0.443 inch (about 11.3 mm) at
        /// 203 DPI, or 0.3 inch (7.62 mm) at 300 DPI. That is a little under the ±12 mm of
        /// strPOSTearOff.
        /// </summary>
        public static NumberCondition[] strPOSSBPLContinuous = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 0,Minimum = 0,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 0,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
             new NumberCondition{Type = UnitType.dots,Maximum = 90,Minimum = -90,Increment=1,DecimalPlaces = 0,Hexadecimal =false}
         };
        /// <summary>
        /// Same ±90 dots range as strPOSSBPLContinuous. A change meant for all SBPL offsets has to
        /// be made in each of the three tables.
        /// </summary>
        public static NumberCondition[] strPOSSBPLTearOff = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 0,Minimum = 0,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 0,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
             new NumberCondition{Type = UnitType.dots,Maximum = 90,Minimum = -90,Increment=1,DecimalPlaces = 0,Hexadecimal =false}
         };
        /// <summary>
        /// Same rows as the two SBPL tables above, so any edit there should be repeated here if the
        /// three are to stay alike.
        /// </summary>
        public static NumberCondition[] strPOSSBPLCutter = new NumberCondition[]{
             new NumberCondition{Type = UnitType.mm,Maximum = 0,Minimum = 0,Increment=0.1M,DecimalPlaces = 1,Hexadecimal =false},
             new NumberCondition{Type = UnitType.inch,Maximum = 0,Minimum = 0,Increment=0.01M,DecimalPlaces = 2,Hexadecimal =false},
             new NumberCondition{Type = UnitType.dots,Maximum = 90,Minimum = -90,Increment=1,DecimalPlaces = 0,Hexadecimal =false}
         };
        
        public static CommandDataEx[] strStatusCommandData = new CommandDataEx[]{
            new CommandDataEx{Name= "TITLE_ONLY_OPEN_INTERFACE", Command = "",IsComPort = false, ToolTipText = ""},
            new CommandDataEx{Name= "TITLE_GET_BOOT_VERSION", Command = "\u001B\u001Bver 0\r\n",IsComPort = false, ToolTipText = ""},
            new CommandDataEx{Name= "TITLE_GET_FIRMWARE_VERSION", Command = "\u001B\u001Bver 1\r\n",IsComPort = false, ToolTipText = ""},
            new CommandDataEx{Name= "TITLE_GET_KERNEL_FONT_VERSION", Command = "\u001B\u001Bver 2\r\n",IsComPort = false, ToolTipText = ""},
            new CommandDataEx{Name= "TITLE_GET_SYSTEM_VERSION", Command = "\u001B\u001Bsv\r\n",IsComPort = true, ToolTipText = ""},//COM only
            new CommandDataEx{Name= "TITLE_GET_CONFIG", Command = "\u001B\u001Bconfig 0\r\n",IsComPort = false, ToolTipText = ""},
            new CommandDataEx{Name= "TITLE_GET_MEDIA_INFO", Command = "\u001B\u001Bshowmi\r\n",IsComPort = true, ToolTipText = ""},
            new CommandDataEx{Name= "TITLE_GET_TPH_INFO", Command = "\u001B\u001Btphinfo 1\r\n",IsComPort = false, ToolTipText = ""},
            new CommandDataEx{Name= "TITLE_GET_TPH_BAD_INFO", Command = "\u001B\u001Btphinfo 2\r\n",IsComPort = false, ToolTipText = ""},               
            new CommandDataEx{Name= "TITLE_GET_FORM_LIST", Command = "\u001B\u001Bobjinquiry 0 0 1\r\n",IsComPort = false, ToolTipText = ""},
            new CommandDataEx{Name= "TITLE_GET_FONT_LIST", Command = "\u001B\u001Bobjinquiry 0 0 3\r\n",IsComPort = false, ToolTipText = ""},
            new CommandDataEx{Name= "TITLE_GET_GRAPHICS_LIST", Command = "\u001B\u001Bobjinquiry 0 0 2\r\n",IsComPort = false, ToolTipText = ""}
         };
     
        //Print Setting
        public static int PrintSpeedMin = 2;
        /// <summary>
        /// Together with PrintSpeedMin this gives a speed range of 2 through 7. Both are plain
        /// ints, so an edit must keep PrintSpeedMin no greater than PrintSpeedMax.
        /// </summary>
        public static int PrintSpeedMax = 7;

        //TCP/IP Setting
        public static int[] PortNumberList = new int[] { 2000, 8000, 9100 };

        //Serial Port Setting
        public static int[] BaudRateList = new int[]{
             (int)BarcodePrinter_API.Comm.BaudRate.Baud2400 ,
             (int)BarcodePrinter_API.Comm.BaudRate.Baud4800 ,
             (int)BarcodePrinter_API.Comm.BaudRate.Baud9600 ,
             (int)BarcodePrinter_API.Comm.BaudRate.Baud19200 ,
             (int)BarcodePrinter_API.Comm.BaudRate.Baud38400 ,
             (int)BarcodePrinter_API.Comm.BaudRate.Baud57600 ,
             (int)BarcodePrinter_API.Comm.BaudRate.Baud115200 
         };
        /// <summary>
        /// Offers only seven or eight data bits.
        /// </summary>
        public static int[] DataBitsList = new int[] { 7, 8 };
        /// <summary>
        /// Three parity choices: none, odd and even.
        /// </summary>
        public static SerialParity[] ParityList = new SerialParity[] { SerialParity.None, SerialParity.Odd, SerialParity.Even };
        /// <summary>
        /// One or two stop bits; there is no 1.5 entry.
        /// </summary>
        public static SerialStopBits[] StopBitsList = new SerialStopBits[] { SerialStopBits.One, SerialStopBits.Two};
        /// <summary>
        /// Lists the same three modes, in the same order, as HandshakeCommandDataList below, so
        /// position i names the same mode in both arrays.
        /// </summary>
        public static SerialHandshake[] HandshakeList = new SerialHandshake[] {SerialHandshake.XonXoff, SerialHandshake.RequestToSend,SerialHandshake.None};
        /// <summary>
        /// Command is the number for each mode: 0 for XON/XOFF, 3 for RTS, 4 for none. These
        /// numbers are not positions; for example, position 1 carries Command 3. Converting between
        /// a list position and a Command must therefore go through this table.
        /// </summary>
        public static CommandData[] HandshakeCommandDataList = new CommandData[]{
            new CommandData{Command = 0,Name = "XON/XOFF(DC1/DC3)"},
            new CommandData{Command = 3,Name = "RTS"},
            new CommandData{Command = 4,Name = "NONE"}
        };

        //Content
        public static FontData[] strFontList = new FontData[]{
           new FontData{Charset= 0,Codepage=1252,Name="Western"},
           new FontData{Charset= 0x88,Codepage=950,Name="Traditional Chinese (Big5)"},
           new FontData{Charset= 0x86,Codepage=936,Name="Chinese Simplified (GB2312)"},
           new FontData{Charset= 0x86,Codepage=54936,Name="Chinese Simplified (GB18030)"},
           new FontData{Charset= 0x81,Codepage=949,Name="Korean"},
           new FontData{Charset= 0x80,Codepage=932,Name="Japanese (Shift-JIS)"},
           new FontData{Charset= 0xFE,Codepage=1201,Name="UTF-16"},
           new FontData{Charset= 0xFE,Codepage=12001,Name="UTF-32"}
        };

        //Label
        public static string strARX = ".ARX";

        /// <summary>
        /// The byte form of strSpecial: the per-byte notes give ESC, A, r, g, the same four
        /// characters as the string below. Edit both together so they stay equal.
        /// </summary>
        public static byte[] byteSpecial = new byte[] { 0x1B/*<ESC>*/, 0x41/*A*/, 0x72/*r*/, 0x67/*g*/};
        /// <summary>
        /// Starts with a single ESC, unlike the two-ESC commands that follow.
        /// </summary>
        public static string strSpecial = "\u001BArg";

        /// <summary>
        /// Eight bytes that match strExit character for character: two ESC bytes, the letters of
        /// exit, then 0x0D and 0x0A (CR LF).
        /// </summary>
        public static byte[] byteExit = new byte[] { 0x1B/*<ESC>*/, 0x1B/*<ESC>*/, 0x65/*e*/, 0x78/*x*/, 0x69/*i*/, 0x74/*t*/, 0x0D/*0x0D*/, 0x0A/*0x0A*/ };
        /// <summary>
        /// The string form of byteExit. It uses the same two-ESC, keyword, CR LF framing as the
        /// other command strings in this class.
        /// </summary>
        public static string strExit = "\u001B\u001Bexit\r\n";

        /// <summary>
        /// Same framing, with the keyword info and no argument.
        /// </summary>
        public static string strInfo = "\u001B\u001Binfo\r\n";

        /// <summary>
        /// The three reboot strings differ only in the numeric argument: 0, 1 or 3.
        /// </summary>
        public static string strReboot0 = "\u001B\u001Breboot 0\r\n";

        /// <summary>
        /// The reboot command with argument 1.
        /// </summary>
        public static string strReboot1 = "\u001B\u001Breboot 1\r\n";

        /// <summary>
        /// The reboot command with argument 3.
        /// </summary>
        public static string strReboot3 = "\u001B\u001Breboot 3\r\n";

        /// <summary>
        /// A query with no argument, framed like the others.
        /// </summary>
        public static string strTaskStatus = "\u001B\u001Btaskstatus\r\n";
        /// <summary>
        /// Keyword burnstatus, no argument, same framing as strTaskStatus.
        /// </summary>
        public static string strBurnStatus = "\u001B\u001Bburnstatus\r\n";

        /// <summary>
        /// Sends laststate with argument 3.
        /// </summary>
        public static string strLastState = "\u001B\u001Blaststate 3\r\n";

        /// <summary>
        /// facreset with argument 0. As with the reboot strings, the argument is part of the fixed
        /// text, so a different argument needs its own string.
        /// </summary>
        public static string strFactoryReset = "\u001B\u001Bfacreset 0\r\n";

        /// <summary>
        /// Same pattern: the keyword and its argument 0 are baked into the string, here and in
        /// strSelfTest.
        /// </summary>
        public static string strResetCommand = "\u001B\u001Bresetcommand 0\r\n";

        public static string strSelfTest = "\u001B\u001Bselftest 0\r\n";

        //Firmware
        public static string[] strNavigationPane = new string[] { "TITLE_VIEW", "TITLE_INTERNAL" };
        /// <summary>
        /// Two architecture codes, 255 and 254, each with a TITLE_ key. strAtmelType below also
        /// uses Arch 0, which has no row here, so looking up Arch 0 in this table finds nothing.
        /// </summary>
        public static AtmelArch[] strAtmelArch = new AtmelArch[]{
             new AtmelArch{Arch = 255,Name="TITLE_CPU_9260"},
             new AtmelArch{Arch = 254,Name="TITLE_CPU_9X60"}
         };
        /// <summary>
        /// Twenty rows in four groups of five, each group holding Type 0 to 4. Magic 0x46215401
        /// appears only with Arch 255, while 0x46215402 appears with Arch 254, 255 and 0. A Type
        /// value alone matches four rows, so only Magic, Arch and Type together single out one row.
        /// For example, Magic 0x46215402, Arch 254, Type 3 gives TITLE_FIRMWARE_V2_9X60.
        /// </summary>
        public static AtmelType[] strAtmelType = new AtmelType[] {
             new AtmelType{Magic = 0x46215401,Arch = 255,Type = 0,Name="TITLE_UNUSED"},
             new AtmelType{Magic = 0x46215401,Arch = 255,Type = 1,Name="TITLE_BOOT_STRAP"},
             new AtmelType{Magic = 0x46215401,Arch = 255,Type = 2,Name="TITLE_BOOT"},
             new AtmelType{Magic = 0x46215401,Arch = 255,Type = 3,Name="TITLE_FIRMWARE"},
             new AtmelType{Magic = 0x46215401,Arch = 255,Type = 4,Name="TITLE_FONT"},

             new AtmelType{Magic = 0x46215402,Arch = 254,Type = 0,Name="TITLE_UNUSED_V2_9X60"},
             new AtmelType{Magic = 0x46215402,Arch = 254,Type = 1,Name="TITLE_BOOT_STRAP_V2_9X60"},
             new AtmelType{Magic = 0x46215402,Arch = 254,Type = 2,Name="TITLE_BOOT_V2_9X60"},
             new AtmelType{Magic = 0x46215402,Arch = 254,Type = 3,Name="TITLE_FIRMWARE_V2_9X60"},
             new AtmelType{Magic = 0x46215402,Arch = 254,Type = 4,Name="TITLE_FONT_V2_9X60"},

             new AtmelType{Magic = 0x46215402,Arch = 255,Type = 0,Name="TITLE_UNUSED_V2_9260_9X60"},
             new AtmelType{Magic = 0x46215402,Arch = 255,Type = 1,Name="TITLE_BOOT_STRAP_V2_9260"},
             new AtmelType{Magic = 0x46215402,Arch = 255,Type = 2,Name="TITLE_BOOT_V2_9260"},
             new AtmelType{Magic = 0x46215402,Arch = 255,Type = 3,Name="TITLE_FIRMWARE_V2_9260"},
             new AtmelType{Magic = 0x46215402,Arch = 255,Type = 4,Name="TITLE_FONT_V2_9260"},

             new AtmelType{Magic = 0x46215402,Arch = 0,Type = 0,Name="TITLE_UNUSED_V2_NONE"},
             new AtmelType{Magic = 0x46215402,Arch = 0,Type = 1,Name="TITLE_BOOT_STRAP_V2_NONE"},
             new AtmelType{Magic = 0x46215402,Arch = 0,Type = 2,Name="TITLE_BOOT_V2_NONE"},
             new AtmelType{Magic = 0x46215402,Arch = 0,Type = 3,Name="TITLE_FIRMWARE_V2_NONE"},
             new AtmelType{Magic = 0x46215402,Arch = 0,Type = 4,Name="TITLE_FONT_V2_NONE"}
         };
        /// <summary>
        /// Two sub-type keys: master first, backup second.
        /// </summary>
        public static string[] strAtmelSubType = new string[] { "TITLE_MASTER", "TITLE_BACKUP" };
        public static string[] strGereralType = new string[] {"TITLE_FILE"};
        /// <summary>
        /// Three font kinds; the last key is the unknown kind, for neither bitmap nor TrueType.
        /// </summary>
        public static string[] strFontType = new string[] {"TITLE_BITMAP_FONT", "TITLE_TRUE_TYPE_FONT", "TITLE_UNKNOWN" };
        public static string[] strFontInfo = new string[] { "TITLE_FONT_INFORMATION" };
        public static string[] strSNMPInfo = new string[] { "TITLE_SNMP" };
        public static string[] strStatusInfo = new string[] { "TITLE_COMMAND"};

        /// <summary>
        /// Three outcomes in this order: not an image, different, the same.
        /// </summary>
        public static string[] strCompareResult = new string[] { "TITLE_NOT_IMAGE", "TITLE_DIFFERENCE" ,"TITLE_THE_SAME" };

        //SNMP & Search Printer
        public static InterfaceType[] strSearchInfo = new InterfaceType[] { InterfaceType.USB, InterfaceType.LAN };
        /// <summary>
        /// These are printer-side paths. Each is absolute and ends in '/', so a file name can
        /// follow with no separator added. This TTF folder sits one level deeper than
        /// strSaveFontTTFFolder below.
        /// </summary>
        public static string strSaveFontFolder = "/FS/FONT/ZENLAVO/TTF/";
        public static string strSaveFontGeneralFolder = "/FS/FONT/BITMAP/";
        public static string strSaveFontTTFFolder = "/FS/FONT/TTF/";
        /// <summary>
        /// The code folder is a subfolder of strSaveBasicDataFolder. Files of the same name saved
        /// to each therefore land in different directories.
        /// </summary>
        public static string strSaveBasicMainCodeFolder = "/FS/FORM/E/CODE/";
        public static string strSaveBasicDataFolder = "/FS/FORM/E/";

        /// <summary>
        /// Ends in '/', so joined with strSNMPSetting it gives /FS/SETTING/LAN.INI.
        /// </summary>
        public static string strLANFolder = "/FS/SETTING/";
        /// <summary>
        /// A bare file name with no slash, unlike the folder paths above.
        /// </summary>
        public static string strBasicFilename = "MAIN.BAS";
        public static string strSNMPSetting = "LAN.INI";

        /// <summary>
        /// The two model rows share the same Bluetooth device name and Wi-Fi SSID and differ only
        /// in Value and Name. The last row has empty Value and Name and its own pair of wireless
        /// names.
        /// </summary>
        public static ModelData[] strModel = new ModelData[]{
             new ModelData{Value = "WS208", Name="WS208",BTDeviceName="TELRIVIA WS2",WIFISSID="TELRIVIA_PRINTER"},
             new ModelData{Value = "WS212",  Name="WS212",BTDeviceName="TELRIVIA WS2",WIFISSID="TELRIVIA_PRINTER"},
             new ModelData{Value = "",  Name="",BTDeviceName="BT PRINTER",WIFISSID="WIRELESS PRINTER"}
         };

        /// <summary>
        /// Value is a single byte per emulation and Name is its display text. Rows are told apart
        /// by Value, not by position.
        /// </summary>
        public static EmulationData[] strEmulation = new EmulationData[]{
             new EmulationData{Value = 0x41 ,  Name = "SDPL"},
             new EmulationData{Value = 0x42 ,  Name = "SEPL"},
             new EmulationData{Value = 0x5A ,  Name = "SZPL"},
             new EmulationData{Value = 0x30 ,  Name = "AUTO"},
         };

        /// <summary>
        /// Value holds the resolution as a number and Name holds the same number as text, so the
        /// two must be kept consistent when editing.
        /// </summary>
        public static DPIData[] strDPI = new DPIData[]{
             new DPIData{Value = 203 , Name = "203 DPI"},
             new DPIData{Value = 300 , Name = "300 DPI"}, 
         };

        /// <summary>
        /// The SNMP community string sent with v1/v2c requests; public is the conventional
        /// read-only default.
        /// </summary>
        public static string strCommunity = "public";

        /// <summary>
        /// MIB-II system group OIDs: sysObjectID is .2, and below are sysDescr (.1) and sysName
        /// (.5). The trailing .0 selects the scalar instance, so each can be fetched with a plain
        /// GET.
        /// </summary>
        public static string sysObjectID = "1.3.6.1.2.1.1.2.0";

        /// <summary>
        /// VendorID values carry a leading dot, unlike every other OID string in this class.
        /// Comparing them as text with an OID written without the dot will not match. Each row
        /// gives the port numbers listed for that enterprise prefix.
        /// </summary>
        public static VIDSupportPortNumber[] strVIDSupportPNList = new VIDSupportPortNumber[]{
           new VIDSupportPortNumber{VendorID =".1.3.6.1.4.1.42406.1.1", PortNumber=new int[]{21,80,515,1024,1025}},
           new VIDSupportPortNumber{VendorID =".1.3.6.1.4.1.1240", PortNumber=new int[]{23,80,515,9200}}
        };

        public static string sysDescr = "1.3.6.1.2.1.1.1.0";
        public static string sysName = "1.3.6.1.2.1.1.5.0";
        /// <summary>
        /// tcpConnLocalPort is a column of the MIB-II tcpConnTable and has no .0 suffix, because
        /// its rows are indexed by connection. It is read by walking the table with GETNEXT or
        /// GETBULK, not by a single GET.
        /// </summary>
        public static string tcpConnLocalPort = "1.3.6.1.2.1.6.13.1.3";

        /// <summary>
        /// Private OIDs under the enterprises arc 1.3.6.1.4.1, prefix 1129.1.2.1.1, each ending in
        /// .0 as a scalar. The next level groups them: .1 device (reset request, model), .3
        /// counters, .4.1 parameters, .4.2 adjustments, .5.1 TCP/IP, .5.2 DHCP and .6.2 BASIC.
        /// </summary>
        public static string strRequestReset = "1.3.6.1.4.1.1129.1.2.1.1.1.5.1.0";
        public static string strDeviceModel = "1.3.6.1.4.1.1129.1.2.1.1.1.2.1.0";

        /// <summary>
        /// The counters are leaves .3.2, .3.3 and .3.4, for feed, print and cut.
        /// </summary>
        public static string strCounterFeed = "1.3.6.1.4.1.1129.1.2.1.1.3.2.0";
        public static string strCounterPrint = "1.3.6.1.4.1.1129.1.2.1.1.3.3.0";
        public static string strCounterCut = "1.3.6.1.4.1.1129.1.2.1.1.3.4.0";

        //ZENLAVO Parameter
        public static string strParamFont = "1.3.6.1.4.1.1129.1.2.1.1.4.1.1.0";
        /// <summary>
        /// The parameter leaves are listed out of numeric order. Font is .1, Zero .2, Speed .3,
        /// DataLength .4, StopBit .5, Parity .6, Control .7, ForwardWait .9, FeedKey .19 and
        /// EuroCode .21.
        /// </summary>
        public static string strParamZero = "1.3.6.1.4.1.1129.1.2.1.1.4.1.2.0";
        public static string strParamEuroCode = "1.3.6.1.4.1.1129.1.2.1.1.4.1.21.0";

        public static string strParamForwardWait = "1.3.6.1.4.1.1129.1.2.1.1.4.1.9.0";
        public static string strParamFeedKey = "1.3.6.1.4.1.1129.1.2.1.1.4.1.19.0";
        public static string strParamSpeed = "1.3.6.1.4.1.1129.1.2.1.1.4.1.3.0";
        public static string strParamDataLength = "1.3.6.1.4.1.1129.1.2.1.1.4.1.4.0";
        /// <summary>
        /// These are SNMP objects named after serial settings. Nothing in this class ties their
        /// values to the local enum lists StopBitsList, ParityList or HandshakeList.
        /// </summary>
        public static string strParamStopBit = "1.3.6.1.4.1.1129.1.2.1.1.4.1.5.0";
        public static string strParamParity = "1.3.6.1.4.1.1129.1.2.1.1.4.1.6.0";
        public static string strParamControl = "1.3.6.1.4.1.1129.1.2.1.1.4.1.7.0";

        /// <summary>
        /// BASIC enable sits on its own branch, .6.2.1.
        /// </summary>
        public static string strBASICEnable = "1.3.6.1.4.1.1129.1.2.1.1.6.2.1.0";

        /// <summary>
        /// The adjustment leaves are .1, .2, .3 and .8, for feed, cut, back and X adjust.
        /// </summary>
        public static string strAdjustFeed = "1.3.6.1.4.1.1129.1.2.1.1.4.2.1.0";
        public static string strAdjustCut = "1.3.6.1.4.1.1129.1.2.1.1.4.2.2.0";
        public static string strAdjustBack = "1.3.6.1.4.1.1129.1.2.1.1.4.2.3.0";
        public static string strAdjustXAdjust = "1.3.6.1.4.1.1129.1.2.1.1.4.2.8.0";
        //LAN
        public static string strTCPIPAddress = "1.3.6.1.4.1.1129.1.2.1.1.5.1.1.0";
        /// <summary>
        /// The gateway and subnet mask follow the address leaf .1 as .2 and .3. The socket port
        /// enable and number are .4 and .5.
        /// </summary>
        public static string strTCPGatewayAddress = "1.3.6.1.4.1.1129.1.2.1.1.5.1.2.0";
        public static string strTCPSubnewMask = "1.3.6.1.4.1.1129.1.2.1.1.5.1.3.0";
        public static string strTCPSocketPortEnable = "1.3.6.1.4.1.1129.1.2.1.1.5.1.4.0";
        public static string strTCPSocketPortNumber = "1.3.6.1.4.1.1129.1.2.1.1.5.1.5.0";

        /// <summary>
        /// DHCP has its own sub-branch, .5.2, next to the TCP/IP one at .5.1.
        /// </summary>
        public static string strDHCPEnable = "1.3.6.1.4.1.1129.1.2.1.1.5.2.1.0";
        public static string strDHCPID = "1.3.6.1.4.1.1129.1.2.1.1.5.2.2.0";

        //System
        public static ErrorData[] strStatus = new ErrorData[]{
            new ErrorData{Value = 0x00000000 , Name = "STATUS_ON_LINE_READY"},
            new ErrorData{Value = 0x00000001 , Name = "STATUS_HEAD_OPEN"},
            new ErrorData{Value = 0x00000002 , Name = "STATUS_ON_LINE_OPERATING"},
            new ErrorData{Value = 0x00000004 , Name = "STATUS_ACCESSED_BY_OTHER"},
            new ErrorData{Value = 0x00000008 , Name = "STATUS_PAUSE"},
            new ErrorData{Value = 0x00000010 , Name = "STATUS_ON_LINE_WAITING"},
            new ErrorData{Value = 0x00000020 , Name = "STATUS_SAVING"},
            new ErrorData{Value = 0x00000040 , Name = "STATUS_SAVING"},
            new ErrorData{Value = 0x00000080 , Name = "STATUS_UPDATING_FW_NOW"},
            new ErrorData{Value = 0x00000100 , Name = "STATUS_ON_LINE_READY"},
            new ErrorData{Value = 0x00000200 , Name = "STATUS_ON_LINE_READY"},
            new ErrorData{Value = 0x00000400 , Name = "STATUS_ON_LINE_READY"},
            new ErrorData{Value = 0x00000800 , Name = ""},
            new ErrorData{Value = 0x00001000 , Name = "STATUS_ON_LINE_READY"},
            new ErrorData{Value = 0x00002000 , Name = ""},
            new ErrorData{Value = 0x00004000 , Name = "STATUS_MEDIA_CALIBRATION"},
            new ErrorData{Value = 0x00008000 , Name = "STATUS_MEDIA_CALIBRATION"},
            new ErrorData{Value = 0x00010000 , Name = "STATUS_MEDIA_CALIBRATION"},
            new ErrorData{Value = 0x00020000 , Name = "STATUS_MEDIA_CALIBRATION"},
            new ErrorData{Value = 0x00040000 , Name = ""},
            new ErrorData{Value = 0x00080000 , Name = ""},
            new ErrorData{Value = 0x00100000 , Name = ""},
            new ErrorData{Value = 0x00200000 , Name = "STATUS_STANDBY"},
            new ErrorData{Value = 0x00800000 , Name = ""},
            new ErrorData{Value = 0x40000000 , Name = ""},
            new ErrorData{Value = 0x80000000 , Name = ""}
         };

        /// <summary>
        /// Bit flags: every row after the first has exactly one bit set, from 0x00000001 up to
        /// 0x04000000 (bit 26), 28 rows in all. Under a bitwise AND, a word such as 0x14 = 0x04 +
        /// 0x10 matches both STATUS_PAPER_JAM and STATUS_NO_PAPER. The 0x00000000 row can only
        /// equal a word with no bits set. Some bits share a name and some names are empty;
        /// strStatus above uses the same layout, with several repeated names.
        /// </summary>
        public static ErrorData[] strError = new ErrorData[]{
            new ErrorData{Value = 0x00000000 , Name = "STATUS_ON_LINE_READY"},
            new ErrorData{Value = 0x00000001 , Name = "STATUS_COMMAND_ERROR"},
            new ErrorData{Value = 0x00000002 , Name = "STATUS_COMMS_ERROR"},
            new ErrorData{Value = 0x00000004 , Name = "STATUS_PAPER_JAM"},
            new ErrorData{Value = 0x00000008 , Name = "STATUS_CUTTER_ERROR"},
            new ErrorData{Value = 0x00000010 , Name = "STATUS_NO_PAPER"},
            new ErrorData{Value = 0x00000020 , Name = "STATUS_EXCESS_HEAD_TEMP"},
            new ErrorData{Value = 0x00000040 , Name = "STATUS_RIBBON_ERROR"},
            new ErrorData{Value = 0x00000080 , Name = "STATUS_NO_PAPER_LAST_LABEL"},
            new ErrorData{Value = 0x00000100 , Name = "STATUS_UM_WRITE_ERROR"},
            new ErrorData{Value = 0x00000200 , Name = "STATUS_UM_ERASE_ERROR"},
            new ErrorData{Value = 0x00000400 , Name = "STATUS_UM_SAVING_ERROR"},
            new ErrorData{Value = 0x00000800 , Name = "STATUS_LOW_BATTERY"},
            new ErrorData{Value = 0x00001000 , Name = ""},
            new ErrorData{Value = 0x00002000 , Name = ""},
            new ErrorData{Value = 0x00004000 , Name = ""},
            new ErrorData{Value = 0x00008000 , Name = "STATUS_BLUETOOTH_ERROR"},
            new ErrorData{Value = 0x00010000 , Name = "STATUS_BLUETOOTH_ERROR"},
            new ErrorData{Value = 0x00020000 , Name = "STATUS_WIRELESSLAN_ERROR"},
            new ErrorData{Value = 0x00040000 , Name = "STATUS_WIRELESSLAN_ERROR"},
            new ErrorData{Value = 0x00080000 , Name = "STATUS_HEAD_ERROR"},
            new ErrorData{Value = 0x00100000 , Name = "STATUS_EEPROM_BACKUP_ERROR"},
            new ErrorData{Value = 0x00200000 , Name = ""},
            new ErrorData{Value = 0x00400000 , Name = ""},
            new ErrorData{Value = 0x00800000 , Name = "STATUS_EMERGENCY_STOP_ERROR"},
            new ErrorData{Value = 0x01000000 , Name = "STATUS_HEAD_OPEN_ERROR"},
            new ErrorData{Value = 0x02000000 , Name = "STATUS_UPDATING_FW_ERROR"},
            new ErrorData{Value = 0x04000000, Name = "STATUS_TPH_ERROR"}
        };

        /// <summary>
        /// Five rows with the same Values and Names as in strError. There is no zero row, so a word
        /// of 0 matches nothing here under a bitwise test. A name changed in strError should be
        /// changed here too.
        /// </summary>
        public static ErrorData[] strBurnError = new ErrorData[] {
            new ErrorData{Value = 0x00000001 , Name = "STATUS_COMMAND_ERROR"},
            new ErrorData{Value = 0x00000100 , Name = "STATUS_UM_WRITE_ERROR"},
            new ErrorData{Value = 0x00000200 , Name = "STATUS_UM_ERASE_ERROR"},
            new ErrorData{Value = 0x00000400 , Name = "STATUS_UM_SAVING_ERROR"},
            new ErrorData{Value = 0x02000000 , Name = "STATUS_UPDATING_FW_ERROR"},
        };

        //WIFI Setting
        public static CommandData[] strAuthentication = new CommandData[]{
            new CommandData{Command = -1,Name = "Disable"},
            new CommandData{Command = 0,Name = "Open"},
            new CommandData{Command = 1,Name = "WPA-Personal"},
            new CommandData{Command = 2,Name = "WPA2-Personal"},
            new CommandData{Command = 3,Name = "802.1X"},
            new CommandData{Command = 4,Name = "WPA-Enterprise"},
            new CommandData{Command = 5,Name = "WPA2-Enterprise"}
        };

        /// <summary>
        /// Like strAuthentication above, this and the next two tables start with Command -1 for
        /// Disable, then number the real choices from 0.
        /// </summary>
        public static CommandData[] strWEP = new CommandData[]{
            new CommandData{Command = -1,Name = "Disable"},
            new CommandData{Command = 0,Name = "OFF"},
            new CommandData{Command = 1,Name = "ON"}
        };

        /// <summary>
        /// After the -1 row, AUTO is 0, TKIP is 1 and AES is 2.
        /// </summary>
        public static CommandData[] strWPAEncryption = new CommandData[]{
            new CommandData{Command = -1,Name = "Disable"},
            new CommandData{Command = 0,Name = "AUTO"},
            new CommandData{Command = 1,Name = "TKIP"},
            new CommandData{Command = 2,Name = "AES"}
        };
        /// <summary>
        /// Five EAP methods, numbered 0 to 4, follow the -1 Disable row.
        /// </summary>
        public static CommandData[] strEAP = new CommandData[]{
            new CommandData{Command = -1,Name = "Disable"},
            new CommandData{Command = 0,Name = "LEAP"},
            new CommandData{Command = 1,Name = "EAP-TLS"},
            new CommandData{Command = 2,Name = "EAP-TTLS"},
            new CommandData{Command = 3,Name = "PEAP"},
            new CommandData{Command = 4,Name = "EAP-FAST"}
        };
        /// <summary>
        /// Code values are sparse (0, 1, 5, 7, 24, and so on), so a row must be found by Code,
        /// never by using the code as an index. The min/max range is 1 to 11 for U.S.A., Canada and
        /// Brazil, and 1 to 13 for the other fourteen rows, 17 rows in all.
        /// </summary>
        public static CountryCode[] strCountryList = new CountryCode[] {
            new CountryCode{Code = 0, Country = "U.S.A.", min = 1, max = 11},
            new CountryCode{Code = 1, Country = "Australia", min = 1, max = 13},
            new CountryCode{Code = 5, Country = "Canada", min = 1, max = 11},
            new CountryCode{Code = 7, Country = "China", min = 1, max = 13},
            new CountryCode{Code = 24, Country = "South Korea", min = 1, max = 13},
            new CountryCode{Code = 33, Country = "New Zealand", min = 1, max = 13},
            new CountryCode{Code = 42, Country = "Europe", min = 1, max = 13},
            new CountryCode{Code = 43, Country = "Malaysia", min = 1, max = 13},
            new CountryCode{Code = 44, Country = "Singapore", min = 1, max = 13},
            new CountryCode{Code = 45, Country = "Vietnam", min = 1, max = 13},
            new CountryCode{Code = 46, Country = "Philippines", min = 1, max = 13},
            new CountryCode{Code = 47, Country = "Indonesia", min = 1, max = 13},
            new CountryCode{Code = 48, Country = "Thailand", min = 1, max = 13},
            new CountryCode{Code = 49, Country = "India", min = 1, max = 13},
            new CountryCode{Code = 50, Country = "Brazil", min = 1, max = 11},
            new CountryCode{Code = 51, Country = "Argentina", min = 1, max = 13},
            new CountryCode{Code = 53, Country = "Russia", min = 1, max = 13},
        };
    }
}
