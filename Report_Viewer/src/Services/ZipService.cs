/*
 * Unpacks a zip archive into a folder named after the given process id under the extraction path,
 * so each process id gets its own target folder.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;
using log4net;
using System.IO;

namespace Report_Viewer.Calculation.Services
{
    public class ZipService
    {

        /// <summary>
        /// Logger named after the declaring type, ZipService, and shared by every call.
        /// </summary>
        private static readonly ILog Log =
            LogManager.GetLogger(MethodBase
                .GetCurrentMethod().DeclaringType);

        public static void ExtractFiles(string filename, string extractionPath, string processId)
        {
            string testPath = Path.Combine(extractionPath, processId);
            try
            {

                FastZip zip = new FastZip();
                // Existing files are never overwritten; failures are logged and passed on.
                zip.ExtractZip(filename, testPath, FastZip.Overwrite.Never, null, "", "", true, false);
            }
            catch (Exception e)
            {
                Log.Error("Could not unpack file.", e);
                // Rethrowing with a bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
    }
}
