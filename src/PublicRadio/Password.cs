/*
 * Stores a password on/off byte followed by a 15-byte ASCII password buffer for marshalling, with
 * no terminator after the text.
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
    public class Password
    {
        public const int LEN_PWD = 15;

        byte pwdSwitch;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LEN_PWD)]
        private byte[] pwd;

        public bool PwdSwitch
        {
            get
            {
                // Any nonzero stored byte reads as on, while the setter writes only 0 or 1.
                return pwdSwitch != 0;
            }
            set
            {
                if (value)
                {
                    pwdSwitch = 1;
                }
                else
                {
                    pwdSwitch = 0;
                }
            }
        }

        public string Pwd
        {
            get
            {
                // Reading stops at the first non-printable byte, such as the 255 fill. For
                // example, "abc" reads back as "abc", and a full 15-character value is read whole.
                var array = pwd.TakeWhile(c => c >= ' ' && c <= '~').ToArray();
                return Encoding.ASCII.GetString(array);
            }
            set
            {
                ArrayUtil.Fill(pwd, (byte)255);
                var bytes = Encoding.ASCII.GetBytes(value);
                Array.Copy(bytes, pwd, Math.Min(bytes.Length, LEN_PWD));
            }
        }

        public Password()
        {
            pwd = new byte[LEN_PWD];
        }
    }
}
