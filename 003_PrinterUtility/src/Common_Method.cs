using System;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

namespace Common_Method
{
    /// <summary>
    /// The texts of the application's resources in the chosen language.
    /// </summary>
    public static class GetResourceString
    {
        private static ResourceManager resourceManager;
        private static CultureInfo culture = CultureInfo.InstalledUICulture;

        public static void Set(string baseName, Assembly assembly)
        {
            resourceManager = new ResourceManager(baseName, assembly);
        }

        /// <summary>
        /// "" is the installed UI culture.
        /// </summary>
        public static void Set(string language)
        {
            culture = string.IsNullOrEmpty(language) ? CultureInfo.InstalledUICulture : new CultureInfo(language);
        }

        public static ResourceManager GetResourceManager(string baseName, Assembly assembly)
        {
            return new ResourceManager(baseName, assembly);
        }

        /// <summary>
        /// The text of the key; the key itself when it has none.
        /// </summary>
        public static string GetString(string key)
        {
            string text = null;
            try
            {
                text = resourceManager.GetString(key, culture);
            }
            catch (MissingManifestResourceException)
            {
            }
            return text ?? key;
        }

        /// <summary>
        /// Refills each combo's items from the resources ("name.Items", "name.Items1", ...) in the
        /// current culture, keeping the selected index.
        /// </summary>
        public static void ApplyToolStripComboBox(ToolStripComboBox[] comboBoxes, ResourceManager manager)
        {
            foreach (ToolStripComboBox comboBox in comboBoxes)
            {
                int selected = comboBox.SelectedIndex;
                for (int i = 0; i < comboBox.Items.Count; i++)
                {
                    string text = manager.GetString(comboBox.Name + ".Items" + ((0 == i) ? "" : i.ToString(CultureInfo.InvariantCulture)), culture);
                    if (null != text) comboBox.Items[i] = text;
                }
                comboBox.SelectedIndex = selected;
            }
        }
    }

    public static class ShowException
    {
        public static void Show(string form, string method, Exception exception)
        {
            MessageBox.Show(GetExceptionMessage(exception) + Environment.NewLine + "(" + form + "." + method + ")",
                Printer_Utility.FormMain.appTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static string GetExceptionMessage(Exception exception)
        {
            return exception.Message;
        }
    }

    /// <summary>
    /// The lines of the progress form.
    /// </summary>
    public static class CombineString
    {
        public static string StartMessageForProgressBar(string progressInfo)
        {
            return progressInfo + GetResourceString.GetString("MSG_START");
        }

        public static string FinishedMessageForProgressBar(string progressInfo)
        {
            return progressInfo + GetResourceString.GetString("MSG_FINISHED");
        }

        public static string ExceptionForProgressBar(string progressInfo, string message)
        {
            return progressInfo + GetResourceString.GetString("MSG_ERROR") + ": " + message;
        }

        public static string ErrorDataForProgressBar(string item, string value)
        {
            return string.Format(GetResourceString.GetString("FORMAT_ERROR_DATA"), item, value);
        }
    }

    /// <summary>
    /// Little-endian numbers of 1 to 4 bytes.
    /// </summary>
    public static class ByteArrayConverter
    {
        public static UInt32 ToUInt32(byte[] data)
        {
            if (null == data || data.Length < 1 || data.Length > 4) throw new ArgumentException();
            UInt32 value = 0;
            for (int i = data.Length - 1; i >= 0; i--)
            {
                value = (value << 8) | data[i];
            }
            return value;
        }

        /// <summary>
        /// The highest bit of the last byte is the sign, so { 0xFF } is -1.
        /// </summary>
        public static Int32 ToInt32(byte[] data)
        {
            UInt32 value = ToUInt32(data);
            int bits = data.Length * 8;
            if (bits < 32 && 0 != (value & (1u << (bits - 1))))
            {
                value |= uint.MaxValue << bits;
            }
            return (Int32)value;
        }
    }

    public static class CharCheck
    {
        public static bool IsDigit(string text)
        {
            foreach (char c in text)
            {
                if (!IsDigit(c)) return false;
            }
            return true;
        }

        public static bool IsDigit(char c)
        {
            return '0' <= c && c <= '9';
        }

        public static bool IsLetterOrDigitOrSpaceDashUnderscore(string text)
        {
            foreach (char c in text)
            {
                if (!(('a' <= c && c <= 'z') || ('A' <= c && c <= 'Z') || IsDigit(c) || ' ' == c || '-' == c || '_' == c)) return false;
            }
            return true;
        }
    }

    public static class MACAddressConverter
    {
        /// <summary>
        /// "0011223344AA" becomes "00:11:22:33:44:AA"; anything but 12 hex digits throws.
        /// </summary>
        public static string AddColon(string address)
        {
            if (12 != address.Length) throw new FormatException(address);
            string result = "";
            for (int i = 0; i < 12; i += 2)
            {
                byte.Parse(address.Substring(i, 2), NumberStyles.HexNumber);
                result += ((0 == i) ? "" : ":") + address.Substring(i, 2).ToUpperInvariant();
            }
            return result;
        }
    }
}
