using System.IO;
namespace Report_Viewer.Calculation.ExtensionMethods
{
    public static class PathValidatorExtension
    {
        /// <summary>
        /// Looks in the folder for file with specific extenstion.
        /// </summary>
        /// <param name="path">path to folder where the file could be.</param>
        /// <returns>return file path with extenstion.</returns>
        public static string PreparePathToTtmFile(this string path)
        {
            string result = path + ".ttm";
            if (File.Exists(result))
            {
                return result;
            }
            result = path + ".ttmp";
            if (!File.Exists(result))
            {
                return string.Empty;
            }
            return result;
        }
    }
}
