/*
 * Compares two SecureString values by copying each into an unmanaged BSTR and comparing the copies
 * byte by byte. The finally block zeroes and frees both copies, also when the method returns
 * early.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods
{
    public static class SecureStringExtension
    {
        public static bool IsEqualTo(this SecureString ss1, SecureString ss2)
        {
            var bstr1 = IntPtr.Zero;
            var bstr2 = IntPtr.Zero;
            try
            {
                bstr1 = Marshal.SecureStringToBSTR(ss1);
                bstr2 = Marshal.SecureStringToBSTR(ss2);
                // The four bytes in front of a BSTR hold its length in bytes. Strings of different
                // lengths are therefore unequal at once, and the loop covers every byte of the
                // UTF-16 text.
                var length1 = Marshal.ReadInt32(bstr1, -4);
                var length2 = Marshal.ReadInt32(bstr2, -4);
                if (length1 == length2)
                {
                    for (int x = 0; x < length1; ++x)
                    {
                        var b1 = Marshal.ReadByte(bstr1, x);
                        var b2 = Marshal.ReadByte(bstr2, x);
                        if (b1 != b2)
                            return false;
                    }
                }
                else return false;
                return true;
            }
            finally
            {
                if (bstr2 != IntPtr.Zero) Marshal.ZeroFreeBSTR(bstr2);
                if (bstr1 != IntPtr.Zero) Marshal.ZeroFreeBSTR(bstr1);
            }
        }
    }

}
