using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Security;
using System.Net;

namespace DALDAREL.Core.Base.Security {
    public static class SHA1_Hasher {
        /// <summary>
        /// The input is encoded with Encoding.Default, so non-ASCII text can hash differently on
        /// systems with a different default encoding.
        /// </summary>
        public static string GetSHA1HashData(string data) {
            //create new instance of sha1
            SHA1 sha1 = SHA1.Create();
            //convert the input text to array of bytes
            byte[] hashData = sha1.ComputeHash(Encoding.Default.GetBytes(data));
            //create new instance of StringBuilder to save hashed data
            StringBuilder returnValue = new StringBuilder();
            //loop for each byte and add it to StringBuilder
            foreach (byte b in hashData) {
                // Unpadded and unseparated, e.g. bytes 7 and 200 give "7200", so the length varies
                // from 20 to 60 characters.
                returnValue.Append(b.ToString());
            }
            // return the decimal digits of the hash bytes
            return returnValue.ToString();
        }

        public static string GetSHA1HashData(SecureString data) {
            return GetSHA1HashData(SecureStringToString(data));
        }

        public static string SecureStringToString(SecureString value) {
            // Produces a plain managed string copy of the secure content.
            return new NetworkCredential(string.Empty, value).Password;
        }
    }
}
