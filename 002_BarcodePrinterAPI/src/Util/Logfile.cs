/*
 * Static, switchable log that appends raw bytes to one file at LogPath, "logger.dat" by default.
 * Create makes sure the file exists, because Append opens it with FileMode.Open and fails without
 * it. Nothing is written while Enabled is false. Each method reports failure by returning false,
 * except that an unknown code page passed to Append throws.
 */
using System.Text;
using System.IO;

namespace BarcodePrinter_API.Util
{
    /// <summary>
    /// Log File
    /// Enabledで有効/無効を設定
    /// LogPathでログファイルの場所を指定
    /// </summary>
    internal static class LogFile
    {
        public const string szLogFile = "logger.dat";

        public static string LogPath
        {
            get
            {
                return logPath;
            }
            set
            {
                logPath = value;
            }
        }
        
        public static bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }
        
        public static bool Exists()
        {
            return File.Exists(logPath);
        }

        public static bool Create()
        {
            bool ret = true;
            FileStream fs = null;
            try
            {
                // FileMode.Append creates a missing file and keeps existing content; the stream is
                // closed again straight away.
                fs = File.Open(logPath, FileMode.Append);
            }catch{
                ret = false;
            }finally{
                if( null != fs) fs.Close();
            }
            return ret;
        }

        public static bool Delete()
        {
            try{
                File.Delete(logPath);
                return true;
            }catch{
                return false;
            }
        }
        
        internal static bool Append(string str)
        {
            Encoding encode= Encoding.Default;
            // The string is encoded with Encoding.Default, and GetByteCount gives the same length
            // as the array from GetBytes.
            return Append(encode.GetBytes(str), 0, encode.GetByteCount(str));
        }

        internal static bool Append(string str, int codepage)
        {
            // GetEncoding runs outside any catch, so an unknown code page throws to the caller
            // instead of returning false.
            Encoding encode= Encoding.GetEncoding(codepage);
            return Append(encode.GetBytes(str), 0, encode.GetByteCount(str));
        }

        internal static bool Append(byte[] array, int offset, int count)
        {
            bool ret = true;
            FileStream fs= null;
            try
            {
                // With logging disabled or a zero count, this returns false without opening the
                // file; the finally still runs with fs null.
                if (!enabled || 0 == count) return false;
                fs = File.Open(logPath, FileMode.Open);
                // Seeking to the end turns each write into an append.
                fs.Seek(0, SeekOrigin.End);
                fs.Write(array, offset, count);
            }
            catch
            {
                ret = false;
            }
            finally
            {
                if (null != fs) fs.Close();
            }
            return ret;
        }

        static string logPath= szLogFile;
        static bool enabled= false;
    }
}
