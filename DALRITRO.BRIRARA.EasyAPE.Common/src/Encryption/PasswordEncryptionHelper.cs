/*
 * Turns a string into a URL-safe token and back using ASP.NET MachineKey protection bound to one
 * fixed purpose string. Unprotect reverses Protect only when both calls use the same machine key
 * and purpose.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Encryption {
    public static class PasswordEncryptionHelper {
        private const string Purpose = "DALRITRO.BRIRARA.EasyAPE.Password.Encryption.PurposeKey";

        public static String Protect(String text) {

            // Null or empty input gives null, so an empty string comes back as null after a round
            // trip.
            if (String.IsNullOrEmpty(text))
                return null;

            byte[] stream = Encoding.UTF8.GetBytes(text);
            byte[] encodedValue = MachineKey.Protect(stream, Purpose);
            return HttpServerUtility.UrlTokenEncode(encodedValue);
        }

        public static String Unprotect(String text) {

            if (String.IsNullOrEmpty(text))
                return null;

            byte[] stream = HttpServerUtility.UrlTokenDecode(text);
            // A token that was tampered with or protected under another key or purpose makes this
            // call throw.
            byte[] decodedValue = MachineKey.Unprotect(stream, Purpose);
            return Encoding.UTF8.GetString(decodedValue);
        }
    }
}
