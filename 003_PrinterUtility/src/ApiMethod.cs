/*
 * Declares shared types: a contract for pages that load and save their settings, delegate
 * signatures for callbacks, and enumerations of buttons, comparisons, fonts, units, selections,
 * timers and printer interfaces.
 */
namespace Printer_Utility {
    public interface IPageControl {
        void LoadSetting();
        void SaveSetting();
    }

    /// <summary>
    /// The XML argument is passed by ref, so a callback may replace the caller's object, not only
    /// change its contents.
    /// </summary>
    public delegate void LoadSettingCB(ref XML paraValue);
    public delegate void ProcessDataFunction(byte[] src);
    public delegate void SaveSettingCB();
    public delegate string SetDataToPageObject(object myForm, ReceiveFormat src);
    public delegate void VoidFunction();

    public enum ButtonType {
        Send,
        Get,
        Stop,
        Clear
    }
    public enum CompareType {
        NotImage,
        Difference,
        TheSame
    } 
    public enum FontType {
        BitmapFont,
        TrueTypeFont,
        Unknown
    }
    public enum UnitType {
        mm,
        inch,
        dots
    }
    public enum SelectType {
        SelectAll,
        RejectAll,
        InvertAll
    }
    public enum TimerType {
        DetectUSB,
        SyncPrinter,
        GetStatus
    }
    public enum InterfaceType {
        [System.ComponentModel.Description("FILE")] FILE,
        [System.ComponentModel.Description("USB")] USB,
        [System.ComponentModel.Description("COM")] COM,
        [System.ComponentModel.Description("LPT")] LPT,
        [System.ComponentModel.Description("LAN")] LAN,
        /// <summary>
        /// Only this member's Description text differs from its name; code reading the attribute
        /// gets the hyphenated form.
        /// </summary>
        [System.ComponentModel.Description("Multi-LAN")] MultiLAN
    }
}
