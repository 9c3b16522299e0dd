/*
 * Supplies fixed file and folder names and builds per-project extraction folders under the user's
 * local application data. Each path puts the current process ID between the extract folder and the
 * kind of content, so two running instances write to separate folder trees.
 */
using System.Diagnostics;
using System.IO;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;

public static class PathExtension
{
    public static readonly string FileDirectory = "Files";
    public static readonly string TopologyImages = "TopologyImages";
    public static readonly string FileNameOfXml = "Data.xml";
    public static readonly string FileNameOfProto = "Data.proto";
    public static readonly string VersionFile = "Version.xml";
    public static readonly string DisclaimerFile = "Disclaimer.txt";
    public static readonly string SupportedVersion = "1.0";
    public static readonly string TtmFiles = "TTM-Files";

    public static string PathToAppData => Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), @"EasyAPEPro\EasyAPE");
    public static string ProcessId => Process.GetCurrentProcess().Id.ToString();
    public static readonly string CategoryImage = "CategoryImages";

    /// <summary>
    /// For project ID 42 and process 1234, this gives the app data folder, then
    /// extract\1234\TTM-Files\42. GetPathToFiles differs only in using the Files folder. Both
    /// methods only build the path and create no directories.
    /// </summary>
    public static string GetPathToTtmFiles(this string calcProjectId)
    {
        var path = PathToAppData;
        path = Path.Combine(path, "extract");
        path = Path.Combine(path, ProcessId);
        path = Path.Combine(path, TtmFiles);
        path = Path.Combine(path, calcProjectId);
        return path;
    }

    public static string GetPathToFiles(this string calcProjectId)
    {
        var path = PathToAppData;
        path = Path.Combine(path, "extract");
        path = Path.Combine(path, ProcessId);
        path = Path.Combine(path, FileDirectory);
        path = Path.Combine(path, calcProjectId);
        return path;
    }
}
