// Stand-in for the host program's logger configuration: one shared instance, read from and
// written to an XML file in the user's application-data folder, with defaults when there is none.
using System;
using System.IO;
using System.Xml.Serialization;

namespace ZalsaZaFsxLogger.Styles.Helpers
{
    public class LoggerConfiguration
    {
        private static readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalsaZaFsxLogger", "LoggerConfiguration.xml");
        private static LoggerConfiguration configuration;

        /// <summary>
        /// KML "AABBGGRR" colours.
        /// </summary>
        public string LineStyleColor { get; set; } = "ff0000ff";

        public string PolyStyleColor { get; set; } = "7f00ff00";

        public int LineWidth { get; set; } = 2;

        public bool IncludeKml { get; set; } = true;

        /// <summary>
        /// A culture name, such as "en-US".
        /// </summary>
        public string Language { get; set; } = "en-US";

        public static LoggerConfiguration GetConfiguration()
        {
            if (configuration == null)
            {
                if (File.Exists(path))
                {
                    using (FileStream stream = File.OpenRead(path))
                    {
                        configuration = (LoggerConfiguration)new XmlSerializer(typeof(LoggerConfiguration)).Deserialize(stream);
                    }
                }
                else
                {
                    configuration = new LoggerConfiguration();
                }
            }

            return configuration;
        }

        public static void SaveConfiguration()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(typeof(LoggerConfiguration)).Serialize(stream, GetConfiguration());
            }
        }
    }
}
