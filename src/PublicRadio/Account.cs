/*
 * Holds three fixed-size ASCII text fields for marshalling as a packed block. Each setter fills
 * its 16-byte buffer with 255, copies at most 15 bytes and writes a ';' right after the text. Each
 * getter reads back only the leading bytes that pass its character filter, so the terminator or
 * the fill ends the string.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ArrayExtensions;

namespace PublicRadio
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Account
    {
        /// <summary>
        /// Each LEN is one less than its SPACE, so the ';' written after a full 15-byte value still
        /// fits at index 15 of the buffer.
        /// </summary>
        public const int LEN_IP = 15;
        public const int SPACE_IP = 16;
        public const int LEN_ACCOUNT_NUMBER = 15;
        public const int SPACE_ACCOUNT_NUMBER = 16;
        public const int LEN_ACCOUNT_PASSWORD = 15;
        public const int SPACE_ACCOUNT_PASSWORD = 16;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = SPACE_IP)]
        private byte[] ip;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = SPACE_ACCOUNT_NUMBER)]
        private byte[] number;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = SPACE_ACCOUNT_PASSWORD)]
        private byte[] password;

        public string IP
        {
            get
            {
                // Only digits and '.' are kept, so reading stops at the ';' terminator or the 255
                // fill; any other character written through the setter also cuts the value short
                // at that point.
                var array = ip.TakeWhile(c => c >= '0' && c <= '9' || c == '.' && c != ';').ToArray();
                var s = Encoding.ASCII.GetString(array);
                if (string.IsNullOrEmpty(s))
                {
                    s = "";
                }
                return s;
            }
            set
            {
                ArrayUtil.Fill(ip, (byte)255);
                // A null value makes GetBytes throw after the fill, leaving the buffer all 255,
                // which the getter reads as an empty string.
                var bytes = Encoding.ASCII.GetBytes(value);
                // Example: for a 5-byte value, bytes 0 to 4 are copied, ';' goes at index 5 and
                // indexes 6 to 15 stay 255.
                Array.Copy(bytes, ip, Math.Min(bytes.Length, LEN_IP));
                ip[Math.Min(bytes.Length, LEN_IP)] = Convert.ToByte(';');
            }
        }

        public string Number
        {
            get
            {
                // Accepts printable ASCII except ';', so the terminator or the 255 fill ends the
                // value.
                var array = number.TakeWhile(c => c >= 32 && c <= 126 && c != ';').ToArray();
                return Encoding.ASCII.GetString(array);
            }
            set
            {
                ArrayUtil.Fill(number, (byte)255);
                var bytes = Encoding.ASCII.GetBytes(value);
                Array.Copy(bytes, number, Math.Min(bytes.Length, LEN_ACCOUNT_NUMBER));
                number[Math.Min(bytes.Length, LEN_ACCOUNT_NUMBER)] = Convert.ToByte(';');
            }
        }

        public string Password
        {
            get
            {
                var array = password.TakeWhile(c => c >= 32 && c <= 126 && c != ';').ToArray();
                return Encoding.ASCII.GetString(array);
            }
            set
            {
                ArrayUtil.Fill(password, (byte)255);
                var bytes = Encoding.ASCII.GetBytes(value);
                Array.Copy(bytes, password, Math.Min(bytes.Length, LEN_ACCOUNT_PASSWORD));
                password[Math.Min(bytes.Length, LEN_ACCOUNT_PASSWORD)] = Convert.ToByte(';');
            }
        }

        public Account()
        {
            // The arrays must exist at these lengths before any setter runs, because the setters
            // write up to the last index.
            ip = new byte[SPACE_IP];
            number = new byte[SPACE_ACCOUNT_NUMBER];
            password = new byte[SPACE_ACCOUNT_PASSWORD];
        }
    }
}
