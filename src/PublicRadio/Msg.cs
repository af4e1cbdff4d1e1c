/*
 * Holds sixteen message slots as two parallel fixed-length arrays, one index byte and one MsgBody
 * per slot, laid out in that order for marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace PublicRadio
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Msg
    {
        public const int CNT_MSG = 16;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CNT_MSG)]
        byte[] msgIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CNT_MSG)]
        MsgBody[] msgBody;

        public byte[] MsgIndex
        {
            get
            {
                return msgIndex;
            }
        }

        public MsgBody[] MsgBody
        {
            get
            {
                return msgBody;
            }
        }

        public Msg()
        {
            msgIndex = new byte[CNT_MSG];
            msgBody = new MsgBody[CNT_MSG];
            for (int i = 0; i < CNT_MSG; i++)
            {
                // Each body is created with its slot position i. The getters hand out these arrays
                // themselves, so callers edit them in place.
                msgBody[i] = new MsgBody(i);
            }
        }
    }
}
