using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Printer_Utility
{
    /// <summary>
    /// A settings file: the XML settings read from and written to folder\fileName.
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// Name of the window's own settings file.
        /// </summary>
        public static string SettingFile = "Setting.xml";

        private readonly string filePath;

        public XML AppInfo = new XML();

        /// <summary>
        /// folder is "" for a file in the current directory.
        /// </summary>
        public Setting(string folder, string fileName)
        {
            filePath = Path.Combine(folder ?? "", fileName);
        }

        private static XML Read(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(XML));
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return (XML)serializer.Deserialize(stream);
            }
        }

        private void Write(string path, string version)
        {
            AppInfo.Version = version;
            XmlSerializer serializer = new XmlSerializer(typeof(XML));
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(stream, AppInfo);
            }
        }

        /// <summary>
        /// Reads the settings file; throws when it is missing or not valid.
        /// </summary>
        public void Load()
        {
            AppInfo = Read(filePath);
        }

        /// <summary>
        /// Reads a settings file chosen for import; throws when it is missing or not valid.
        /// </summary>
        public void ImportFile()
        {
            AppInfo = Read(filePath);
        }

        public void Delete()
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Fresh settings.
        /// </summary>
        public void Reset()
        {
            AppInfo = new XML();
        }

        /// <summary>
        /// Gives every value a file left out its default, so no string or list is null.
        /// </summary>
        public void Modify()
        {
            XML defaults = new XML();
            foreach (FieldInfo field in typeof(XML).GetFields())
            {
                if (null == field.GetValue(AppInfo))
                {
                    field.SetValue(AppInfo, field.GetValue(defaults));
                }
            }
        }

        public void Save(string version)
        {
            Write(filePath, version);
        }

        public void ExportFile(string path, string version)
        {
            Write(path, version);
        }
    }
}
