using System;
using System.IO;
using System.Configuration;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Services.Configuration
{
    /// <summary>
    /// Default implementation to load different and splitted
    /// configuration informationclass stored in .addin files
    /// </summary>
	public class DefaultConfigurationLoader : IConfigurationLoader
    {
        #region || IConfigurationLoader Members ( inherited abstract ) ...
        /// <summary>
        /// Method where the implementing class is supposed to load the configuration
        /// </summary>
        /// <param name="tree">The <see cref="ConfigTree"/> that is supposed to be used with the loaded configuration</param>
        public void LoadConfigurationTree(ref ConfigTree tree)
        {
            // If the AddInDir setting is missing or unreadable, the exception is swallowed and the
            // initial value is kept.
            string addInDir = "";
            // Get the Add-In dir path
            try
            {
                AppSettingsReader reader = new AppSettingsReader();
                addInDir = (string)reader.GetValue("AddInDir", typeof(string));
            }
            catch (Exception) { }

            addInDir = FilePathUtility.GetCorrectPath(addInDir);
            // When the directory does not exist, tree is left exactly as passed in, which may be
            // null.
            if (Directory.Exists(addInDir))
            {
                // Directory.GetFiles does not guarantee an order, so the merge order of the files
                // follows whatever order it returns.
                string[] cfgFilePaths = Directory.GetFiles(addInDir, "*.addin");

                IFormatter formatter = new BinaryFormatter();
                foreach (string cfgFilePath in cfgFilePaths)
                {
                    Stream stream = null;
                    try
                    {
                        // FileShare.None keeps other readers and writers off each file while it is
                        // being read.
                        stream = new FileStream(cfgFilePath, FileMode.Open, FileAccess.Read, FileShare.None);
                        var newTree = formatter.Deserialize(stream);

                        // The first file initialises tree when the caller passed null, and later
                        // files are merged into it. A file that is not a ConfigTree yields null
                        // from the as-cast.
                        if (tree == null)
                            tree = newTree as ConfigTree;
                        else
                            tree.Merge(newTree as ConfigTree);
                    }
                    finally
                    {
                        // Closing in finally releases the file even when deserialization throws.
                        // The exception still propagates and stops the remaining files from
                        // loading.
                        stream?.Close();
                    }
                }
            }
        }
        #endregion
    }
}
