/*
 * Builds ZPL commands for storing, deleting and recalling label formats on the printer and hands
 * each command string to Out.__CopyToBuffer with the parent PPLZ's queueBuf; nothing is sent from
 * here. A stored format is written by calling StoreFormatStart, adding the label content through
 * the parent emulation, and then calling StoreFormatEnd. Each named command first checks the name
 * with InternalFun.__IsObjectName and requires storageType to be a defined PPLZStorage member,
 * throwing BarcodePrinterIllegalArgumentException otherwise.
 */
using System;
using System.Runtime.InteropServices;
using BarcodePrinter_API.Util;

namespace BarcodePrinter_API.Emulation.PPLZ
{
    /// <summary>Class for ZPL with store format management functions</summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PPLZ_FormatUtil
    {
        /// <summary>
        /// The emulation whose queueBuf receives every command; it is set once in the constructor
        /// and is never null.
        /// </summary>
        private PPLZ parent;

        /// <summary>Constructor</summary>
        /// <param name="emulation">Emulation Object</param>
        public PPLZ_FormatUtil(PPLZ emulation)
        {
            #region Log Debuging
            // Logging runs before validation, so a rejected call is still recorded.
            if (LogFile.Enabled)
            {
                string logstring = "PPLZ.PPLZ_FormatUtil.PPLZ_FormatUtil()\r\n";
                logstring += "\temulation : ";
                if (null == emulation) { logstring += "(NULL)"; }
                else { logstring += emulation.ToString(); }
                LogFile.Append(logstring);
            }
            #endregion
            // A null emulation is refused here rather than failing later at parent.queueBuf.
            if (null == emulation)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            parent = emulation;
        }

        /// <summary>Store format start function</summary>
        /// <param name="storageType">store class to transmit the information</param>
        /// <param name="name">store format name to register</param>
        public void StoreFormatStart(PPLZStorage storageType, string name)
        {
            #region Log Debuging
            if (LogFile.Enabled)
            {
                string logstring = "PPLZ.FormatUtil.StoreFormatStart()\r\n";
                logstring += "\tname: " + (string.IsNullOrEmpty(name) ? "(NULL)" : name) + "\r\n";
                logstring += "\tstorageType: " + storageType + "\r\n";
                LogFile.Append(logstring);
            }
            #endregion
            // Enum.IsDefined rejects values cast from integers that match no PPLZStorage member,
            // as well as names that __IsObjectName refuses.
            if (!InternalFun.__IsObjectName(name)
                || !Enum.IsDefined(typeof(PPLZStorage), storageType))
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            // The enum's numeric value, converted to a character, becomes the storage letter. For
            // example, a member whose value is the code of 'R' with name "LBL" gives
            // "^DFR:LBL.ZPL\r\n".
            string s = "^DF" + Convert.ToChar(storageType) +
                       ":" + name + ".ZPL\r\n";
            Out.__CopyToBuffer(s, parent.queueBuf);
        }

        /// <summary>Store format end function</summary>
        public void StoreFormatEnd()
        {
            #region Log Debuging
            if (LogFile.Enabled)
            {
                string logstring = "PPLZ.FormatUtil.StoreFormatEnd()\r\n";
                LogFile.Append(logstring);
            }
            #endregion
            // ^XZ closes the format being stored, and ^XA opens a new label, so later commands
            // land in a fresh format.
            string s = "^XZ\r\n^XA\r\n";
            Out.__CopyToBuffer(s, parent.queueBuf);
        }

        /// <summary>Delete store format function</summary>
        /// <param name="storageType">store class which to delete the information</param>
        /// <param name="name">store format name to delete</param>
        public void DeleteStoreFormat(PPLZStorage storageType, string name)
        {
            #region Log Debuging
            if (LogFile.Enabled)
            {
                string logstring = "PPLZ.FormatUtil.DeleteStoreFormat()\r\n";
                logstring += "\tstorageType: " + storageType + "\r\n";
                logstring += "\tname: " + (string.IsNullOrEmpty(name) ? "(NULL)" : name) + "\r\n";
                LogFile.Append(logstring);
            }
            #endregion
            if (!InternalFun.__IsObjectName(name)
                || !Enum.IsDefined(typeof(PPLZStorage), storageType))
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            // ^ID deletes the stored object with the same storage-letter and ".ZPL" naming that
            // StoreFormatStart used.
            string s = "^ID" + Convert.ToChar(storageType) +
                       ":" + name + ".ZPL\r\n";
            Out.__CopyToBuffer(s, parent.queueBuf);
        }

        /// <summary>Print stored format function</summary>
        /// <param name="storageType">store class to print in format</param>
        /// <param name="name">store format name to print in format</param>
        public void PrintStoreFormat(PPLZStorage storageType, string name)
        {
            #region Log Debuging
            if (LogFile.Enabled)
            {
                string logstring = "PPLZ.FormatUtil.PrintStoreFormat()\r\n";
                logstring += "\tname: " + (string.IsNullOrEmpty(name) ? "(NULL)" : name) + "\r\n";
                logstring += "\tstorageType: " + storageType + "\r\n";
                LogFile.Append(logstring);
            }
            #endregion
            if (!InternalFun.__IsObjectName(name)
                || !Enum.IsDefined(typeof(PPLZStorage), storageType))
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            // ^XF recalls the stored format into the current label; the same name and storage
            // letter used when storing must be given.
            string s = "^XF" + Convert.ToChar(storageType) +
                       ":" + name + ".ZPL\r\n";
            Out.__CopyToBuffer(s, parent.queueBuf);
        }
    }
}
