/*
 * Reads whole files into byte arrays and writes byte arrays out as files, for use by the import
 * code. Read failures surface as a plain Exception, while write failures caused by IO problems are
 * logged and reported as false.
 */
using System;
using System.IO;
using log4net;
using System.Reflection;

namespace Report_Viewer.Calculation.Services
{
    public class FileService : IFileService
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public byte[] FileToByteArray(string fileName) {
            byte[] buff = null;
            FileStream fs = null;
            BinaryReader br = null;
            try {
                // FileShare.ReadWrite lets the file be opened even while another handle has it
                // open for reading or writing.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                br = new BinaryReader(fs);
                // The byte count comes from a separate FileInfo lookup, and ReadBytes returns
                // fewer bytes if the stream ends sooner.
                long numBytes = new FileInfo(fileName).Length;
                buff = br.ReadBytes((int)numBytes);
            }
            catch (Exception exc) {
                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(exc.Message);
            }
            finally {
                br?.Close();
                fs?.Close();
                fs?.Dispose();
            }
            return buff;
        }

        public bool ByteArrayToFile(byte[] content, string fileName) {
            FileStream fs = null;
            try {
                // FileMode.Create truncates an existing file or creates a new one.
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                fs.Write(content, 0, content.Length);
                return true;
            }
            catch (IOException ioException) {
                // An IO failure is logged and falls through to return false; any other failure,
                // such as null content, is rethrown.
                Log.Error("Could not write file: " + fileName, ioException);
            }
            catch (Exception exc) {
                throw new Exception(exc.Message);
            }
            finally {
                // The finally block also runs after return true, so the stream is closed on
                // success as well.
                if (fs != null) {
                    fs.Close();
                }
            }
            return false;
        }
    }
}
