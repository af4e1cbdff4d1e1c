using System;
using System.Runtime.InteropServices;

namespace PublicRadio
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class Gain
    {
        /// <summary>
        /// 基级扬声器增益
        /// </summary>
        public static readonly decimal BASE_SPK_GAIN = -127.5M; 
        /// <summary>
        /// 扬声器最小增益级数
        /// </summary>
        public const int MIN_SPK_GAIN = 0;
        /// <summary>
        /// 扬声器最大增益级数
        /// </summary>
        public const int MAX_SPK_GAIN = 255;
        /// <summary>
        /// 扬声器级联增益
        /// </summary>
        public static readonly decimal SCL_SPK_GAIN = 0.5M;
        /// <summary>
        /// 扬声器增益级数增量
        /// </summary>
        public const int INC_SPK_GAIN = 1;
        /// <summary>
        /// 扬声器增益解码长度
        /// </summary>
        public const int LEN_SPK_GAIN = 5;
        /// <summary>
        /// 基级麦克风增益
        /// </summary>
        public const int BASE_MIC_GAIN = -12;
        /// <summary>
        /// 麦克风最小增益级数
        /// </summary>
        public const int MIN_MIC_GAIN = 0;
        /// <summary>
        /// 麦克风最大增益级数
        /// </summary>
        public const int MAX_MIC_GAIN = 63;
        /// <summary>
        /// 麦克风级联增益
        /// </summary>
        public static readonly decimal SCL_MIC_GAIN = 0.75M;
        /// <summary>
        /// 麦克风增益级数增量
        /// </summary>
        public const int INC_MIC_GAIN = 1;
        /// <summary>
        /// 麦克风增益解码长度
        /// </summary>
        public const int LEN_MIC_GAIN = 5;

        /// <summary>
        /// Field order spkGain then micGain gives a 2-byte layout.
        /// </summary>
        private byte spkGain;
        private byte micGain;

        /// <summary>
        /// 扬声器增益(-127.5~0)
        /// </summary>
        public decimal SpkGain
        {
            get
            {
                // Raw steps 0..255 map to -127.5..0 dB, for example 200 gives -127.5 + 100 =
                // -27.5.
                return BASE_SPK_GAIN + spkGain * SCL_SPK_GAIN;
            }
            set
            {
                // Fractions truncate toward zero, so -27.3 dB gives 200.4, stored as 200. Results
                // outside 0..255 make the decimal-to-byte cast throw OverflowException.
                spkGain = (byte)((value - BASE_SPK_GAIN) / SCL_SPK_GAIN);
            }
        }

        public decimal MicGain
        {
            get
            {
                if (micGain >= MIN_MIC_GAIN && micGain <= MAX_MIC_GAIN)
                {
                    // Raw steps 0..63 map to -12..35.25 dB, for example 16 gives 0 dB.
                    return BASE_MIC_GAIN + micGain * SCL_MIC_GAIN;
                }
                else
                {
                    // Raw values above 63 read as 0 dB.
                    return 0;
                }
            }//get
            set
            {
                // Steps past MAX_MIC_GAIN throw, as steps outside a byte do, so none is stored for
                // the getter to read as 0.
                byte step = (byte)((value - BASE_MIC_GAIN) / SCL_MIC_GAIN);
                if (step > MAX_MIC_GAIN)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                micGain = step;
            }
        }

    }
}
