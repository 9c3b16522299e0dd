/*
 * Salts and hashes passwords. GenerateSalt fills 50 random bytes. The string and SecureString
 * overloads turn the password into SHA1_Hasher's decimal-digit text, take its ASCII bytes and pass
 * them with the salt to Rfc2898DeriveBytes for 5 iterations, returning 50 derived bytes.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Security;
using DALDAREL.Core.Base.Security;

namespace DALDAREL.Core.Base.Security {
    public class EncryptionProvider {

        public static int GetSaltLength() {
            return 50;
        }

        public static int GetWorkFactor() {
            return 5;
        }

        public static byte[] GenerateSalt() {
            byte[] salt = new byte[GetSaltLength()];

            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider()) {
                random.GetBytes(salt);
            }
            return salt;
        }

        public static byte[] GenerateHash(string password, byte[] salt) {
            if (string.IsNullOrEmpty(password))
                password = string.Empty;
            return GenerateHash(Encoding.ASCII.GetBytes(SHA1_Hasher.GetSHA1HashData(password)), salt);
        }

        /// <summary>
        /// A null SecureString returns a one-element array without deriving anything.
        /// </summary>
        public static byte[] GenerateHash(SecureString password, byte[] salt) {
            if (password == null)
                return new byte[1];
            return GenerateHash(Encoding.ASCII.GetBytes(SHA1_Hasher.GetSHA1HashData(password)), salt);
        }

        public static byte[] GenerateHash(byte[] password, byte[] salt) {
            // A null or empty salt throws here; Rfc2898DeriveBytes itself rejects salts shorter
            // than eight bytes.
            if (salt == null || salt.Length == 0)
                throw new Exception("Salt is empty");

            using (Rfc2898DeriveBytes hash = new Rfc2898DeriveBytes(password, salt, GetWorkFactor())) {
                return hash.GetBytes(GetSaltLength());
            }
        }


    }
}
