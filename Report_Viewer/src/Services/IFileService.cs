/*
 * Converts between a file on disk and its contents as a byte array.
 */
namespace Report_Viewer.Calculation.Services
{
    public interface IFileService
    {
        byte[] FileToByteArray(string fileName);
        /// <summary>
        /// The bool result reports the outcome of the write.
        /// </summary>
        bool ByteArrayToFile(byte[] content, string filename);
    }
}
