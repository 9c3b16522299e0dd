/*
 * Turns a configured path into an absolute one: absolute Windows-style paths, starting with a
 * drive letter or a backslash, pass through unchanged, and anything else is resolved against the
 * application's directory.
 */
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DALDAREL.Core.Base.Utilities
{
    public static class FilePathUtility
    {
        public static bool IsValidAbsolutePath(string absolutePath)
        {
            Regex regex = new Regex(@"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$");
            return regex.IsMatch(absolutePath);
        }

        public static string GetCorrectPath(string path)
        {
            if (!string.IsNullOrEmpty(path) && IsValidAbsolutePath(path))
            {
                return path;
            }
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            string codeBase = assembly.CodeBase;
            codeBase = Path.GetDirectoryName(new System.Uri(codeBase).LocalPath);
            // For example, logs becomes <entry assembly directory>\logs, while null or empty
            // yields the directory itself.
            return !string.IsNullOrEmpty(path) ? Path.GetFullPath(Path.Combine(codeBase, path)) : codeBase;
        }
    }
}
