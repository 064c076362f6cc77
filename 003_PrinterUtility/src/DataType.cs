namespace Printer_Utility
{
    /// <summary>
    /// A printer command code with its display name.
    /// </summary>
    public class CommandData
    {
        public int Command;
        public string Name;
    }

    /// <summary>
    /// A printer query command with its resource name, tooltip and whether it is for the serial port only.
    /// </summary>
    public class CommandDataEx
    {
        public string Name;
        public string Command;
        public bool IsComPort;
        public string ToolTipText;
    }

    public class UnitTypeData
    {
        public int Command;
        public UnitType Type;
        public string Name;
    }

    /// <summary>
    /// Range and step of a numeric input for one unit.
    /// </summary>
    public class NumberCondition
    {
        public UnitType Type;
        public decimal Maximum;
        public decimal Minimum;
        public decimal Increment;
        public int DecimalPlaces;
        public bool Hexadecimal;
    }

    public class FontData
    {
        public int Charset;
        public int Codepage;
        public string Name;
    }

    public class ModelData
    {
        public string Value;
        public string Name;
        public string BTDeviceName;
        public string WIFISSID;
    }

    public class EmulationData
    {
        public int Value;
        public string Name;
    }

    public class DPIData
    {
        public int Value;
        public string Name;
    }

    /// <summary>
    /// A status or error bit of the printer with its resource name.
    /// </summary>
    public class ErrorData
    {
        public uint Value;
        public string Name;
    }

    public class CountryCode
    {
        public int Code;
        public string Country;
        public int min;
        public int max;
    }

    public class VIDSupportPortNumber
    {
        public string VendorID;
        public int[] PortNumber;
    }

    public class AtmelArch
    {
        public int Arch;
        public string Name;
    }

    public class AtmelType
    {
        public uint Magic;
        public int Arch;
        public int Type;
        public string Name;
    }

    /// <summary>
    /// One item of a setnvrr answer: "command,length,data".
    /// </summary>
    public class ReceiveFormat
    {
        public int Command;
        public int Length;
        public byte[] Data;
    }
}
