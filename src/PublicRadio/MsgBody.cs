/*
 * Holds one fixed-layout message record: packed byte buffers for user name, BCD date, read flag,
 * reserved bytes and content, each exposed through a property that converts via RadioHelper. The
 * int constructor allocates every buffer, so it must run before the UserName or Content setters,
 * which write into the existing arrays.
 */
using Device.Core;
using ArrayExtensions;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace PublicRadio
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    [Serializable]
    public struct MsgBody
    {
        public const int LEN_USER_NAME = 32;
        public const int LEN_DATETIME = 6;
        public const int LEN_CONTENT = 80;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LEN_USER_NAME)]
        private byte[] userName;

        [DisplayName("用户名")]
        public string UserName
        {
            get
            {
                var name = RadioHelper.BytesToString(userName);
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }
                // An empty decoded name reads as "NULL", and the setter turns "NULL" back into an
                // empty string, so the value round-trips.
                return "NULL";
            }
            set
            {
                if (value == "NULL")
                {
                    value = string.Empty;
                }
                var bytes = RadioHelper.StringToBytes(value);
                // Filling with 255 first stops bytes from an older, longer name surviving; a
                // 3-byte name leaves 29 bytes of 255, and input over 32 bytes is cut off.
                ArrayUtil.Fill<byte>(userName, 255);
                Array.Copy(bytes, 0, userName, 0, Math.Min(bytes.Length, userName.Length));
            }
        }

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LEN_DATETIME)]
        private byte[] dateTime;

        [DisplayName("日期")]
        public string DateTime
        {
            get
            {
                return RadioHelper.BcdToDateString(dateTime);
            }
            set
            {
                dateTime = RadioHelper.DateStringToBcd(value);
            }
        }

        private byte readedState;
        [DisplayName("状态")]
        public bool ReadedState
        {
            get
            {
                return readedState != 0;
            }
            set
            {
                if (value)
                {
                    readedState = 1;
                }
                else
                {
                    readedState = 0;
                }
            }
        }

        /// <summary>
        /// These 9 bytes put content at offset 32 + 6 + 1 + 9 = 48 in the packed layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        private byte[] _reserve;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LEN_CONTENT)]
        private byte[] content;

        [DisplayName("内容")]
        public string Content
        {
            get
            {
                return RadioHelper.BytesToString(content);
            }
            set
            {
                var bytes = RadioHelper.StringToBytes(value);
                ArrayUtil.Fill<byte>(content, 255);
                Array.Copy(bytes, 0, content, 0, Math.Min(bytes.Length, content.Length));
            }
        }


        public MsgBody(int index)
        {
            // Assigning the default struct zeroes every field, including readedState, before the
            // arrays are sized.
            this = new MsgBody();
            userName =new byte[LEN_USER_NAME];
            _reserve = new byte[9];
            dateTime = new byte[LEN_DATETIME];
            content = new byte[LEN_CONTENT];
        }
    }
}
