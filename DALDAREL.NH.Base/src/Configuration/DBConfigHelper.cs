/*
 * Loads and saves the database configuration list as XML in a fixed file under the machine-wide
 * application data folder. Both paths go through GetConfigurationFile, which creates the folder if
 * it is absent, so the first save can write the file. Loading returns null when no file exists
 * yet, and callers must handle that before using the result.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DALDAREL.NH.Base.Configuration
{
    public static class DBConfigHelper
    {
        public static DatabaseConfigurations LoadDataConfigurations()
        {
            var configurationFile = GetConfigurationFile();
            if (!File.Exists(configurationFile))
                return null;

            using (var aFileStream = new XmlTextReader(configurationFile))
            {
                // With DTDs prohibited and no resolver, the reader neither expands entity
                // declarations nor fetches external resources while parsing.
                aFileStream.DtdProcessing = DtdProcessing.Prohibit;
                aFileStream.XmlResolver = null;
                var serializer = new XmlSerializer(typeof(DatabaseConfigurations));
                var databaseConfigurations = (DatabaseConfigurations)serializer.Deserialize(aFileStream);
                return databaseConfigurations;
            }
        }

        public static void SaveDatabaseConfigurations(DatabaseConfigurations databaseConfigurations)
        {
            var configurationFile = GetConfigurationFile();

            //Save the serialized DatabaseConfigurations object into the ConfigurationFile
            using (var file = new StreamWriter(configurationFile))
            {
                var serializer = new XmlSerializer(typeof(DatabaseConfigurations));
                // The StreamWriter overwrites any existing file, so each save replaces the whole
                // list.
                serializer.Serialize(file, databaseConfigurations);
            }
        }

        private static string GetConfigurationFile()
        {
            /* get Program stored in All users profile path */
            var programPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                           "EasyAPEPro");
            programPath = Path.Combine(programPath, "DBConfiguration");

            if (!Directory.Exists(programPath))
                Directory.CreateDirectory(programPath);

            programPath = Path.Combine(programPath, "DatabaseConfigurations.xml");
            return programPath;
        }
    }
}
