/*
 * Starts an installed viewer program on a given file. RunViewer picks a plugin folder prefix from
 * the ReleaseState setting and searches the folder three levels above the working directory for
 * folders whose names start with that prefix. GetHighestVersion picks the highest three-part
 * version among those names. RunViewer then starts the viewer executable in that folder's
 * Application subfolder, passing the file path as the argument. Each failing step throws an
 * Exception with its own message.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using log4net;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;

public static class PluginPathExtension
{

    private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    public static void RunViewer(string filePath)
    {
        var pluginPrefix = "com.brirara.tb.legacy.easyapeviewer";
        try
        {
            AppSettingsReader reader = new AppSettingsReader();
            // Only the value Development switches to the development prefix; Productive and any
            // other value keep the default prefix set above.
            var stateKeyValue = (string) reader.GetValue("ReleaseState", typeof(string));
            if (stateKeyValue == "Development")
            {
                pluginPrefix = "com.brirara.tb.tool.easyapeproviewerdev";
                Log.Info("Development Viewer chosen");
            }
            else if (stateKeyValue == "Productive")
            {
                pluginPrefix = "com.brirara.tb.legacy.easyapeviewer";
                Log.Info("Productive Viewer chosen");
            }
        }
        catch (Exception)
        {
            var exception = "config file could not be loaded or Key 'ReleaseState' in config file missing.";
            Log.Error(exception);
            throw new Exception(exception);
        }

        // Each ..\ step climbs one level from the current working directory, not from the
        // assembly's location, so the result depends on where the process was started.
        var directory = Path.Combine(Directory.GetCurrentDirectory(), @"..\");
        directory = Path.Combine(directory, @"..\");
        directory = Path.Combine(directory, @"..\");
        var pluginsDirectory = new DirectoryInfo(directory);

        var viewerDirectories = pluginsDirectory.GetDirectories().Where(x => x.Name.StartsWith(pluginPrefix));
        var version = GetHighestVersion(viewerDirectories);

        if (version == null)
            throw new Exception("Easy APE Pro Viewer is not installed!");

        var highestVersionViewer = pluginsDirectory.GetDirectories().First(x => x.Name.StartsWith(pluginPrefix + "_" + version));
        directory = Path.Combine(highestVersionViewer.FullName, "Application");
        if (!Directory.Exists(directory))
            throw new Exception("Easy APE Pro Viewer is not installed!");
        var executableFile = Path.Combine(directory, "Report-Viewer.exe");
        if (!File.Exists(executableFile))
            throw new Exception("Easy APE Pro Viewer is not installed!");

        if (!File.Exists(filePath))
            throw new Exception("TTM file could not be located!");

        // The quotes around the path keep a path containing spaces together as a single argument.
        Process.Start(executableFile, "\"" + filePath + "\"");
    }

    private static string GetHighestVersion(IEnumerable<DirectoryInfo> directories)
    {
        Version maxVersion = null;

        foreach (var dir in directories)
        {
            var versionParts = dir.Name.Split('_')[1].Split('.');
            var formatedVersionString = versionParts[0] + "." + versionParts[1] + "." + versionParts[2];
            if (!Version.TryParse(formatedVersionString, out var version))
                continue;
            // wenn die Version im version String höher ist, als die gespeicherte höchste
            if (maxVersion == null || version > maxVersion)
                maxVersion = version;
        }

        return maxVersion?.ToString();
    }
}
