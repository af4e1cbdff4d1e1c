/*
 * Holds a packed block of radio settings: eight single-byte fields followed by a 16-byte logo
 * buffer, in declaration order, plus string tables whose lengths bound some options. Ranged
 * properties drop out-of-range writes and read an out-of-range stored byte as their minimum. flag1
 * and flag2 each pack several settings that are read and written through SG.BitHelper. The valid
 * backlight range depends on RadioHelper.ColorScreen, and PocPlatform shares the logo's first
 * byte.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Device.Core;
using ArrayExtensions;

namespace PublicRadio
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Basic
    {
        #region Constant

        public const int MIN_TOT = 0;
        public const int MAX_TOT = 9;
        public const int SCL_TOT = 30;
        public const int MIN_BRIGHTNESS = 0;
        public const int MAX_BRIGHTNESS = 3;
        public const int MIN_MIC_GAIN = 0;
        public const int MAX_MIC_GAIN = 10;
        public const int MIN_NO_OPERATION_RETURN = 0;
        public const int MAX_NO_OPERATION_RETURN = 9;
        public const int SCL_NO_OPERATION_RETURN = 10;
        public const int MIN_PRIVATE_CALL_AUTO_RETURN = 0;
        public const int MAX_PRIVATE_CALL_AUTO_RETURN = 9;
        public const int SCL_PRIVATE_CALL_AUTO_RETURN = 30;
        public const int LEN_LOGO = 16;

        /// <summary>
        /// VoicePrompt reads back only 0 or 1, matching the two entries here.
        /// </summary>
        public static readonly string[] SZ_VOICE_PROMPT = new string[]
        {
            "中文",//中文
            "British English"//英语
        };

        public static readonly string[] SZ_KYE_TONE = new string[]
        {
            "",//关
            "DTMF音"//DTMF音
        };

        public static readonly string[] SZ_TX_DISABLE = new string[]
        {
            "",//关
            "DTMF音"//DTMF音
        };

        public static readonly string[] SZ_BREATH_LAMP = new string[]
        {
            "",//关
            "DTMF音"//DTMF音
        };

        /// <summary>
        /// BacklightMode takes its valid count from this table (3 entries) or from
        /// SZ_BACKLIGHT_MODE_COLOR_SCREEN (7 entries), so changing either length changes which
        /// stored bytes are accepted.
        /// </summary>
        public static readonly string[] SZ_BACKLIGHT_MODE = new string[]
        {
            "自动",//自动
            "长开",//长开
            ""//关
        };

        public static readonly string[] SZ_BACKLIGHT_MODE_COLOR_SCREEN = new string[]
        {
            "长开",//长开
            "15秒",//15秒
            "30秒",//30秒
            "1分钟",//1分钟
            "5分钟",//5分钟
            "15分钟",//15分钟
            "30分钟",//30分钟
        };

        public static readonly string[] SZ_KEY_LOCK_MODE = new string[]
        {
            "手动",//手动
            "自动"//自动
        };

        public static readonly string[] SZ_SCREEN_OFF_MODE = new string[]
        {
            "手动",//手动
            "自动"//自动
        };

        public static readonly string[] SZ_RADIO_TONE = new string[]
        {
            "",//关
            "专业",//专业
            "欧式",//欧式
            "随意"//随意
        };

        public static readonly string[] SZ_TIMBRE_TYPE = new string[]
        {
            "MALE",//男声
            "FEMALE"//女声
        };

        public static readonly string[] SZ_POC_PLATFORM = new string[]
        {
            "普通",//普通
            "集群",//集群
            "私网",//私网
            "JALSAZA "
        };

        enum BacklightModeE
        {
            Auto,
            Always,
            Close
        }

        enum BacklightModeColorScreenE
        {
            Always
        }

        /// <summary>
        /// KyeLockMode accepts only the values defined here, 0 and 1.
        /// </summary>
        enum KeyLockModeE
        {
            Manual,
            Auto
        }
        #endregion

        #region Member

        /// <summary>
        /// Field order and Pack = 1 fix the byte layout, so reordering or adding fields moves every
        /// later setting in the marshalled block.
        /// </summary>
        byte backlightMode;
        byte keyLockMode;
        byte tot;
        byte noOperationReturn;
        byte privateCallAutoReturn;
        /// <summary>
        /// flag1 is used by Gps (7), KeyTone and KeyToneInt (6), RadioToneCheck (5), TxDisable and
        /// TxDisableInt (4), BreathLamp and BreathLampInt (3), VoicePrompt (1, 2) and ScreenOffMode
        /// (0). flag2 is used by Brightness (6, 2), RadioTone (4, 2) and TimbreType (0, 1). The
        /// numbers are the arguments each property passes to SG.BitHelper.
        /// </summary>
        byte flag1;
        byte flag2;
        byte micGain;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LEN_LOGO)]
        byte[] logo;

        #endregion

        #region Property

        public int BacklightMode
        {
            get
            {
                // Example: on a color screen the count is 7, so a stored 9 reads as 0; otherwise
                // the count is 3 and a stored 5 reads as 1, even though 5 is valid on a color
                // screen.
                var modeCount = RadioHelper.ColorScreen ? SZ_BACKLIGHT_MODE_COLOR_SCREEN.Length : SZ_BACKLIGHT_MODE.Length;
                if (backlightMode < modeCount)
                {
                    return backlightMode;
                }
                return RadioHelper.ColorScreen ? 0 : 1;
            }
            set
            {
                var modeCount = RadioHelper.ColorScreen ? SZ_BACKLIGHT_MODE_COLOR_SCREEN.Length : SZ_BACKLIGHT_MODE.Length;

                if (value < modeCount)
                {
                    backlightMode = (byte)value;
                }
                else
                {
                    // An out-of-range value leaves a valid stored mode untouched and only replaces
                    // an invalid one with 1. For example, with a count of 3, writing 4 over a
                    // stored 2 keeps 2, while writing 4 over a stored 200 stores 1.
                    if (backlightMode >= modeCount)
                    {
                        backlightMode = 1;
                    }
                }
            }
        }

        public int KyeLockMode
        {
            get
            {
                // The byte is widened to int because Enum.IsDefined needs a value of the enum's
                // underlying type and throws on a byte; an undefined stored value reads as 0.
                return Enum.IsDefined(typeof(KeyLockModeE), (int)keyLockMode) ? keyLockMode : 0;
            }
            set
            {
                // Values other than 0 and 1 are ignored and the stored mode is kept.
                if (Enum.IsDefined(typeof(KeyLockModeE), value))
                {
                    keyLockMode = (byte)value;
                }
            }
        }

        public int Tot
        {
            get
            {
                // A stored byte above 9 reads as 0, since the lower bound always holds for a byte.
                // The setter drops values outside 0 to 9 instead of clamping them.
                return (tot >= MIN_TOT && tot <= MAX_TOT) ? tot : MIN_TOT;
            }
            set
            {
                if (value >= MIN_TOT && value <= MAX_TOT)
                {
                    tot = (byte)value;
                }
            }
        }

        public int NoOperationReturn
        {
            get
            {
                // Same guard as Tot with range 0 to 9: invalid stored bytes read as 0 and
                // out-of-range writes are dropped.
                return (noOperationReturn >= MIN_NO_OPERATION_RETURN && noOperationReturn <= MAX_NO_OPERATION_RETURN) ?
                    noOperationReturn : MIN_NO_OPERATION_RETURN;
            }
            set
            {
                if (value >= MIN_NO_OPERATION_RETURN && value <= MAX_NO_OPERATION_RETURN)
                {
                    noOperationReturn = (byte)value;
                }
            }
        }

        public int PrivateCallAutoReturn
        {
            get
            {
                // Same pattern again: stored bytes above 9 read as 0, and the setter ignores
                // values outside 0 to 9.
                return (privateCallAutoReturn >= MIN_PRIVATE_CALL_AUTO_RETURN
                    && privateCallAutoReturn <= MAX_PRIVATE_CALL_AUTO_RETURN) ?
                    privateCallAutoReturn : MIN_PRIVATE_CALL_AUTO_RETURN;
            }
            set
            {
                if (value >= MIN_PRIVATE_CALL_AUTO_RETURN && value <= MAX_PRIVATE_CALL_AUTO_RETURN)
                {
                    privateCallAutoReturn = (byte)value;
                }
            }
        }

        public bool Gps
        {
            get
            {
                return SG.BitHelper.GetBit(flag1, 7);
            }
            set
            {
                if (value)
                {
                    flag1 = SG.BitHelper.SetBit(flag1, 7);
                }
                else
                {
                    flag1 = SG.BitHelper.ClearBit(flag1, 7);
                }
            }
        }

        public bool KeyTone
        {
            get
            {
                return SG.BitHelper.GetBit(flag1, 6);
            }
            set
            {
                if (value)
                {
                    flag1 = SG.BitHelper.SetBit(flag1, 6);
                }
                else
                {
                    flag1 = SG.BitHelper.ClearBit(flag1, 6);
                }
            }
        }

        public int KeyToneInt
        {
            get
            {
                // Exposes the same flag1 argument as KeyTone, as 0 or 1, and its setter makes the
                // same calls, so a write through either property is seen by the other.
                return SG.BitHelper.GetBit(flag1, 6, 1);
            }
            set
            {
                // Values other than 0 and 1 leave flag1 unchanged.
                if (value == 0)
                {
                    flag1 = SG.BitHelper.ClearBit(flag1, 6);
                }
                else if (value == 1)
                {
                    flag1 = SG.BitHelper.SetBit(flag1, 6);
                }
            }
        }

        public bool RadioToneCheck
        {
            get
            {
                return SG.BitHelper.GetBit(flag1, 5);
            }
            set
            {
                if (value)
                {
                    flag1 = SG.BitHelper.SetBit(flag1, 5);
                }
                else
                {
                    flag1 = SG.BitHelper.ClearBit(flag1, 5);
                }
            }
        }

        public bool TxDisable
        {
            get
            {
                return SG.BitHelper.GetBit(flag1, 4);
            }
            set
            {
                if (value)
                {
                    flag1 = SG.BitHelper.SetBit(flag1, 4);
                }
                else
                {
                    flag1 = SG.BitHelper.ClearBit(flag1, 4);
                }
            }
        }

        public int TxDisableInt
        {
            get
            {
                // Int view of the TxDisable setting; as with KeyToneInt, the setter ignores values
                // other than 0 and 1.
                return SG.BitHelper.GetBit(flag1, 4, 1);
            }
            set
            {
                if (value == 0)
                {
                    flag1 = SG.BitHelper.ClearBit(flag1, 4);
                }
                else if (value == 1)
                {
                    flag1 = SG.BitHelper.SetBit(flag1, 4);
                }
            }
        }

        public bool BreathLamp
        {
            get
            {
                return SG.BitHelper.GetBit(flag1, 3);
            }
            set
            {
                if (value)
                {
                    flag1 = SG.BitHelper.SetBit(flag1, 3);
                }
                else
                {
                    flag1 = SG.BitHelper.ClearBit(flag1, 3);
                }
            }
        }

        public int BreathLampInt
        {
            get
            {
                // Int view of the BreathLamp setting, sharing its flag1 argument; the setter
                // ignores values other than 0 and 1.
                return SG.BitHelper.GetBit(flag1, 3, 1);
            }
            set
            {
                if (value == 0)
                {
                    flag1 = SG.BitHelper.ClearBit(flag1, 3);
                }
                else if (value == 1)
                {
                    flag1 = SG.BitHelper.SetBit(flag1, 3);
                }
            }
        }

        public int VoicePrompt
        {
            get
            {
                // Masking with 1 means the getter returns only 0 or 1, whatever value the setter
                // stored.
                return SG.BitHelper.GetBit(flag1, 1, 2) & 1;//强制消除英语的因素
            }
            set
            {
                flag1 = SG.BitHelper.SetBit(flag1, 1, 2, value);
            }
        }

        public int ScreenOffMode
        {
            get
            {
                return SG.BitHelper.GetBit(flag1, 0, 1);
            }
            set
            {
                flag1 = SG.BitHelper.SetBit(flag1, 0, 1, value);
            }
        }

        public int Brightness
        {
            get
            {
                return SG.BitHelper.GetBit(flag2, 6, 2);
            }
            set
            {
                // Brightness, RadioTone and TimbreType all write back the whole flag2 byte
                // returned by SG.BitHelper, so they share it.
                flag2 = SG.BitHelper.SetBit(flag2, 6, 2, value);
            }
        }

        public int RadioTone
        {
            get
            {
                return SG.BitHelper.GetBit(flag2, 4, 2);
            }
            set
            {
                flag2 = SG.BitHelper.SetBit(flag2, 4, 2, value);
            }
        }

        public int TimbreType
        {
            get
            {
                return SG.BitHelper.GetBit(flag2, 0, 1);
            }
            set
            {
                flag2 = SG.BitHelper.SetBit(flag2, 0, 1, value);
            }
        }

        public int MicGain
        {
            get
            {
                // A stored byte above 10 reads as 0, and writes outside 0 to 10 are dropped.
                return (micGain >= MIN_MIC_GAIN && micGain <= MAX_MIC_GAIN) ? micGain : MIN_MIC_GAIN;
            }
            set
            {
                if (value >= MIN_MIC_GAIN && value <= MAX_MIC_GAIN)
                {
                    micGain = (byte)value;
                }
            }
        }

        public string Logo
        {
            get
            {
                return RadioHelper.BytesToString(logo);
            }
            set
            {
                // The conversion runs before the fill, so if it throws, the old logo is left
                // intact. The copy takes at most 16 bytes and adds no terminator, so bytes past a
                // shorter value stay 255.
                var bytes = RadioHelper.StringToBytes(value);
                ArrayUtil.Fill(logo, (byte)255);
                Array.Copy(bytes, 0, logo, 0, Math.Min(bytes.Length, logo.Length));
            }
        }

        public int PocPlatform
        {
            get
            {
                // PocPlatform lives in logo[0], so writing Logo also changes it, and setting
                // PocPlatform changes the first logo byte. Convert.ToByte throws OverflowException
                // for values outside 0 to 255.
                return logo[0];
            }
            set
            {
                logo[0] = Convert.ToByte(value);
            }
        }

        #endregion

        public Basic()
        {
            // Only logo needs allocating. The byte fields start at 0, which every ranged getter
            // accepts, so a new instance reads 0 for each of them.
            logo = new byte[LEN_LOGO];
        }
    }
}
