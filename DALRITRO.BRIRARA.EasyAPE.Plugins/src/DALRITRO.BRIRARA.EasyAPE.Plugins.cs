using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Configuration;

namespace DALRITRO.BRIRARA.EasyAPE.Plugins
{
    using DALDAREL.Gui.WPF.ViewModels;
    using System.Windows.Input;

    /// <summary>
    /// Un/Defines the motions and concequences of a command 
    /// </summary>
    public class CommandModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">The name of the command or command model</param>
        /// <param name="commandToolTip">The text of the Tooltip of the command</param>
        /// <param name="command">The implementation of the <see href="ICommand"/></param>
        public CommandModel(string commandName, string commandToolTip, ICommand command)
        {
            this.CommandName = commandName;
            this.CommandToolTip = commandToolTip;
            this.Command = command;
        }
        /// <summary>
        /// The name or headline of the command
        /// </summary>
        public string CommandName { get; set; }
        /// <summary>
        /// The text for the tooltip
        /// </summary>
        public string CommandToolTip { get; set; }
        /// <summary>
        /// The command behind the command or clicked element
        /// </summary>
        public ICommand Command { get; set; }
    }
    /// <summary>
    /// Singleton class for managing all plugins
    /// </summary>
    public sealed class PluginManager
    {
        /// <summary>
        /// Relative to the entry executable folder, so plugin folders are looked for two levels up.
        /// </summary>
        private const string PluginPath = @"..\..\";
        private const string ApplicationDirectory = "application";
        private readonly List<IFileHandlerPlugin> _fileHandlerPlugins;


        private string ProductivePrefix = "com.brirara.tb.legacy.easyapeextttm";
        private string DevelopmentPrefix = "com.brirara.tb.tool.easyapeproviewerttmextensiondev";
        private string ExternPrefix = "com.brirara.tb.bool.easyapeproviewerttmextension";
        private static PluginManager _manager;

        /// <summary>
        /// Constructor, initializes listing and loads TTM plugin
        /// </summary>
        private PluginManager()
        {
            this._fileHandlerPlugins = new List<IFileHandlerPlugin>();
            this.LoadTTMPlugin();
        }

        /// <summary>
        /// Exposes the current PluginManager-Singleton instance.
        /// 
        /// </summary>
        public static PluginManager Instance
        {
            get
            {
                // Lazy creation is not guarded by a lock, so two threads reaching this first could
                // each build a manager and load plugins twice.
                return PluginManager._manager ?? (PluginManager._manager = new PluginManager());
            }
        }

        /// <summary>
        /// Implements the way plugins should be loaded.
        /// </summary>
        private void LoadTTMPlugin()
        {
            try
            {
                string pluginPrefix = this.ProductivePrefix;
                DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), PluginManager.PluginPath));
                AppSettingsReader appSettingsReader = new AppSettingsReader();
                // Throws if ReleaseState is missing from the configuration, which the catch turns
                // into a message box with no plugins loaded.
                string releaseState = (string)appSettingsReader.GetValue("ReleaseState", typeof(string));
                // A setting value only picks its family when such a folder exists; otherwise the
                // extern family is tried. If no family has a folder, the productive prefix stays
                // and the version search finds nothing.
                if (releaseState == "Development" && directoryInfo.GetDirectories().Any(x => x.Name.StartsWith(this.DevelopmentPrefix)))
                    pluginPrefix = this.DevelopmentPrefix;
                else if (releaseState == "Productive" && directoryInfo.GetDirectories().Any(x => x.Name.StartsWith(this.ProductivePrefix)))
                    pluginPrefix = this.ProductivePrefix;
                else if (directoryInfo.GetDirectories().Any(x => x.Name.StartsWith(this.ExternPrefix)))
                    pluginPrefix = this.ExternPrefix;
                string highestVersion = this.GetHighestVersion(directoryInfo.GetDirectories().Where(x => x.Name.StartsWith(pluginPrefix)));
                if (string.IsNullOrEmpty(highestVersion)) return;
                // First is used because several folders can share a version after the first three
                // parts; SingleOrDefault throws if more than one subfolder is named application.
                DirectoryInfo applicationDirectory = directoryInfo.GetDirectories().First(x => x.Name.StartsWith(pluginPrefix + "_" + highestVersion)).GetDirectories().SingleOrDefault(x => x.Name == ApplicationDirectory);
                if (applicationDirectory == null) return;
                foreach (FileInfo file in applicationDirectory.GetFiles("*.exe"))
                {
                    // LoadFile loads each executable by full path, so the same file loaded twice
                    // gives a separate assembly with distinct types.
                    Assembly assembly = Assembly.LoadFile(file.FullName);
                    foreach (Type exportedType in assembly.ExportedTypes)
                    {
                        // Matches the interface by simple name only, so a type implementing a
                        // like-named interface from another assembly passes here and is then
                        // dropped by the cast below.
                        if (exportedType.GetInterface("IFileHandlerPlugin") != null)
                        {
                            // CreateInstance needs a public parameterless constructor; otherwise
                            // it throws and stops loading the remaining files.
                            IFileHandlerPlugin fileHandlerPlugin = assembly.CreateInstance(exportedType.FullName) as IFileHandlerPlugin;
                            if (fileHandlerPlugin != null)
                            {
                                this._fileHandlerPlugins.Add(fileHandlerPlugin);
                                // The plugin is already added before its resources are asked for,
                                // so an exception here leaves it registered without merged
                                // resources.
                                ResourceDictionary resourceDictionary = fileHandlerPlugin.GetResourceDictionary();
                                if (resourceDictionary != null)
                                    Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure loading plugins is reported to the user instead of ending the
                // application; plugins added before the failure stay in the list.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Inspects the given directories for the most up to date plugin folder.
        /// </summary>
        /// <param name="directories">The DirectoryInfo-Enumeration to search in.</param>
        /// <returns>Returns the most up to date version as string.</returns>
        private string GetHighestVersion(IEnumerable<DirectoryInfo> directories)
        {
            Version maxVersion = null;
            foreach (DirectoryInfo directory in directories)
            {
                string[] versionParts = directory.Name.Split('_')[1].Split('.');
                string formattedVersion = versionParts[0] + "." + versionParts[1] + "." + versionParts[2];
                Version version;
                // Names that do not parse as a version are skipped; if none parse, null is
                // returned and no plugin is loaded.
                if (Version.TryParse(formattedVersion, out version) && (maxVersion == null || version > maxVersion))
                    maxVersion = version;
            }
            // Version.ToString gives only the parsed parts, so 2.04.1 comes back as 2.4.1 and the
            // folder lookup by prefix_2.4.1 then fails to match.
            return maxVersion?.ToString();
        }

        /// <summary>
        /// Public method to add a <see cref="IFileHandlerPlugin"/> to the internal list of plugins. 
        /// </summary>
        /// <param name="plugin">The <see cref="IFileHandlerPlugin"/> that should be added. It must be an instance of the class that implements <see cref="IFileHandlerPlugin"/>.</param>
        public void AddPlugin(IFileHandlerPlugin plugin)
        {
            // Added plugins are not checked for null or duplicates; their resources are merged as
            // for loaded plugins.
            this._fileHandlerPlugins.Add(plugin);
            ResourceDictionary resourceDictionary = plugin.GetResourceDictionary();
            if (resourceDictionary != null)
                Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
        }

        /// <summary>
        /// Loads the <see cref="PluginBundle"/> avaliable through the path specified. 
        /// </summary>
        /// <param name="path">The file to load the <see cref="PluginBundle"/> from.</param>
        /// <returns>The <see cref="PluginBundle"/> with its elements. Can be null if no plugin can handle the given file.</returns>
        public PluginBundle GetPluginViewModel(string path)
        {
            // Plugins are asked in the order they were added; the first one that accepts the name
            // handles the file and returns null if no plugin matches or the list is empty.
            foreach (IFileHandlerPlugin fileHandlerPlugin in this._fileHandlerPlugins)
            {
                FileInfo fileInfo = new FileInfo(path);
                // Only the file name with extension is passed, not the directory part.
                if (fileHandlerPlugin.CanHandleFileType(fileInfo.Name))
                    return fileHandlerPlugin.HandleFile(path);
            }
            return null;
        }
    }

    /// <summary>
    /// Holds the view model and button commands a plugin provides for a file.
    /// </summary>
    public class PluginBundle
    {
        /// <summary>
        /// List of the <see cref="CommandModel"/>
        /// </summary>
        public List<CommandModel> ButtonCommands { get; set; }
        /// <summary>
        /// Right model of the Workspace
        /// </summary>
        public WorkspaceViewModel ViewModel { get; set; }
        /// <summary>
        /// Standard - Empty - constructor.
        /// </summary>
        public PluginBundle() { }
    }

    /// <summary>
    /// Plugins implement this interface and can then be loaded by the <see cref="PluginManager"/>
    /// </summary>
    public interface IFileHandlerPlugin
    {
        /// <summary>
        /// Tells if this plugin can handle the specified file.
        /// </summary>
        /// <param name="filename">The file name to inspect.</param>
        /// <returns>True if the plugin does support it.</returns>
        bool CanHandleFileType(string filename);
        /// <summary>
        /// Loads the plugin for the given path and returns a <see cref="PluginBundle"/>.
        /// </summary>
        /// <param name="path">The file path to use.</param>
        /// <returns>The <see cref="PluginBundle"/>instance.</returns>
        PluginBundle HandleFile(string path);
        /// <summary>
        /// Returns a resource dictionary of this plugin.
        /// </summary>
        /// <returns>The basic <see cref="ResourceDictionary"/></returns>
        ResourceDictionary GetResourceDictionary();
    }
}
