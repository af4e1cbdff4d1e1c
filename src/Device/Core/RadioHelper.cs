/*
 * Process-wide static helpers for the radio programming code. The static constructor sets the
 * current model bytes and resets the opening-screen settings, and the static fields then carry the
 * password, colour-screen flag and opening-screen choices between forms. Text is converted to and
 * from bytes with the CharCode setting, and strings read back end at a 0xFF or 0x00 terminator.
 * Dates are packed as six BCD bytes, and fixed-layout structs are copied to and from byte arrays
 * through unmanaged memory. The remaining helpers fill combo boxes with inclusive integer ranges
 * and set numeric-input limits from a ValueRange.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Gain.Settings;
using ArrayExtensions;
using ComboBoxes;

namespace Device.Core
{
    ///<summary>system全体に渡る共通定数</summary>
    class RadioHelper
    {
        ///<summary>パスワードに使用できる文字</summary>
        public const string SZ_PWD = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz\b";
        public const string SUPER_PWD = "<SUPER_PASSWORD>";

        ///<summary>現在の機種</summary>
        public static byte[] CUR_MODEL;

        public static readonly uint EEROM_SPACE = 128 * 1024; // 128K


        ///<summary>命令pass word</summary>
        static private string pass_word;

        ///<summary>colorscreenの使用有無</summary>
        static private bool is_color_screen;

        ///<summary>オープニング画面を書き込むかどうか</summary>
        static private bool is_write_intro_screen;

        ///<summary>オープニング画面のファイル名</summary>
        static private string intro_screen_path;

        /// <summary>
        /// Runs once, before the first use of any member. It encodes DeviceInfo.ModelName with the
        /// configured CharCode, so CUR_MODEL's length depends on that encoding. It then starts the
        /// opening-screen settings as an empty path and "do not write", the values IntroScreenForm
        /// shows until the user changes them.
        /// </summary>
        static RadioHelper()
        {
            CUR_MODEL = System.Text.Encoding.GetEncoding(PublicRadio.Properties.Settings.Default.CharCode).GetBytes(DeviceInfo.ModelName);

            SetIntroScreenPath("");
            SetWriteIntroScreen(false);
        }

        #region 設定値

        /// <summary>
        /// The static constructor never sets the password, so this returns null until
        /// SetCurrentPassword is called.
        /// </summary>
        public static string GetCurrentPassword()
        {
            return pass_word;
        }

        public static void SetCurrentPassword(string value)
        {
            pass_word = value;
        }

        /// <summary>
        /// Starts false, the bool default, because the static constructor leaves it untouched.
        /// </summary>
        public static bool ColorScreen
        {
            get
            {
                return is_color_screen;
            }
            set
            {
                is_color_screen = value;
            }
        }

        public static bool GetWriteIntroScreen()
        {
            return is_write_intro_screen;
        }

        public static void SetWriteIntroScreen(bool value)
        {
            is_write_intro_screen = value;
        }

        public static string GetIntroScreenPath()
        {
            return intro_screen_path;
        }

        public static void SetIntroScreenPath(string value)
        {
            intro_screen_path = value;
        }

        #endregion


        #region byteとstringの変換

        ///<summary>
        ///<para>stringをbyte配列に変換</para>
        ///</summary>
        ///<param name="data">string</param>
        ///<returns>byte配列</returns>
        static public byte[] StringToBytes(string data)
        {
            // No terminator or padding is added; the array length is whatever the configured
            // encoding produces for the text.
            return StringToBytesWithEncoding(data, PublicRadio.Properties.Settings.Default.CharCode);
        }

        ///<summary>
        ///<para>stringをbyte配列に変換</para>
        ///</summary>
        ///<param name="data">string</param>
        ///<param name="charcode">文字コード</param>
        ///<returns>byte配列</returns>
        static public byte[] StringToBytesWithEncoding(string data, String charcode)
        {
            Encoding encoding = Encoding.GetEncoding(charcode);

            if (encoding == null)
            {
                encoding = Encoding.Default;
            }

            return encoding.GetBytes(data);
        }

        static public String BytesToString(byte[] data)
        {
            return BytesToStringWithEncoding(data, PublicRadio.Properties.Settings.Default.CharCode);
        }

        ///<summary>
        ///<para>byte配列stringの変換</para>
        ///</summary>
        ///<param name="data">byte配列</param>
        ///<param name="charcode">文字コード</param>
        ///<returns>string</returns>
        static public String BytesToStringWithEncoding(byte[] data, String charcode)
        {
            Encoding encoding = Encoding.GetEncoding(charcode);

            if (encoding == null)
            {
                encoding = Encoding.Default;
            }

            // A 0xFF byte is looked for first, and 0x00 only when no 0xFF exists.
            // {0x41,0x42,0xFF,0x00} gives "AB", while {0x41,0x00,0x42,0xFF} cuts at index 3 and
            // keeps the 0x00 as a character. With neither byte present, the whole array is
            // decoded.
            Int32 i = Array.IndexOf<byte>(data, 0xff);

            if (i == -1)
            {
                i = Array.IndexOf<byte>(data, 0x00);
                if (i == -1) i = data.Length;
            }

            return encoding.GetString(data, 0, i);
        }

        //--------------------------------------------------------
        static public byte ToBcdByte(int num)
        {
            // Reads the decimal digits as hex, so 23 gives "23" and then 0x23. Values above 99
            // give three digits, for example 0x100, which Convert.ToByte rejects with an
            // OverflowException.
            return Convert.ToByte(num.ToString(), 16);
        }

        //--------------------------------------------------------
        static public byte FromBcdByte(byte data)
        {
            // The reverse of ToBcdByte: 0x23 becomes "23", which parses as decimal 23. A nibble
            // above 9, such as 0x2A, gives "2a" and a FormatException.
            return Convert.ToByte(Convert.ToString(data, 16));
        }

        //--------------------------------------------------------
        static public string BcdToDateString(byte[] data)
        {
            // Expects six BCD bytes in the order century, year-in-century, month, day, hour,
            // minute; seconds are set to 0. Any exception, including a short array, an invalid BCD
            // byte or an impossible date, returns an empty string.
            try
            {
                DateTime date = new DateTime(FromBcdByte(data[0]) * 100 + FromBcdByte(data[1]), FromBcdByte(data[2]), 
                    FromBcdByte(data[3]), FromBcdByte(data[4]), FromBcdByte(data[5]), 0);
                return date.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
		
        static public byte[] DateStringToBcd(string data)
        {
            DateTime date;
            byte[] buffer = new byte[6];
			// Writes the same six-byte layout that BcdToDateString reads, dropping seconds. The
			// year is split by /100 and %100 so each half fits one BCD byte. Text
			// DateTime.TryParse cannot read fills all six bytes with 0xFF.
			if(DateTime.TryParse(data, out date))
			{
				buffer[0] = ToBcdByte(date.Year / 100);
				buffer[1] = ToBcdByte(date.Year % 100);
				buffer[2] = ToBcdByte(date.Month);
				buffer[3] = ToBcdByte(date.Day);
				buffer[4] = ToBcdByte(date.Hour);
				buffer[5] = ToBcdByte(date.Minute);
			}
			else
			{
                ArrayUtil.Fill<byte>(buffer, 0xff);
			}
            return buffer;
        }
        #endregion

        /// <summary>
        /// カスタム構造体をbyte配列に変換
        /// </summary>
        /// <param name="structObj"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        static public byte[] StructureToBytes(object structObj, int size)
        {
            // size sets both the unmanaged buffer and the returned array, and StructureToPtr
            // writes the full marshaled size of the struct, so size must be at least that. false
            // is passed because the freshly allocated buffer holds no earlier structure to
            // release.
            byte[] bytes = new byte[size];
            IntPtr structPtr = Marshal.AllocHGlobal(size);

            Marshal.StructureToPtr(structObj, structPtr, false);
            Marshal.Copy(structPtr, bytes, 0, size);
            Marshal.FreeHGlobal(structPtr);

            return bytes;
        }

        /// <summary>
        /// byte配列を指定したタイプのカスタム構造体に変換
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        static public object BytesToStructure(byte[] bytes, Type type)
        {
            // Only the first Marshal.SizeOf(type) bytes are used, so a longer array is accepted
            // and its extra bytes are ignored. A shorter one throws ArgumentException before any
            // memory is allocated.
            int size = Marshal.SizeOf(type);

            if (size > bytes.Length) throw new ArgumentException();

            IntPtr structPtr = Marshal.AllocHGlobal(size);

            Marshal.Copy(bytes, 0, structPtr, size);
            object obj = Marshal.PtrToStructure(structPtr, type);
            Marshal.FreeHGlobal(structPtr);

            return obj;
        }


        #region Combobox用set

        /// <summary>
        /// Comboboxに配列を使ってSet
        /// </summary>
        /// <param name="comb">Combobox</param>
        /// <param name="data"></param>
        public static void FillComboBoxFromArray(ComboBox comb, string[] data)
        {
            Int32 i = 0;

            // Comboboxのアイテムを初期化
            comb.Items.Clear();

            // Items keep the array's order; an empty array leaves the box empty.
            for (i = 0; i < data.Length; i++)
            {
                comb.Items.Add(data[i]);
            }
        }

        /// <summary>
        /// Comboboxにmin, maxを使ってSet
        /// </summary>
        /// <param name="comb">Combobox</param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public static void FillComboBoxRange(ComboBox comb, Int32 min, Int32 max)
        {
            Int32 i;

            // Comboboxのアイテムを初期化
            comb.Items.Clear();
            // Both ends are inclusive, and min greater than max yields no items. Items are added
            // as Int32 values, not strings, unlike the label variants below.
            for (i = min; i <= max; i++)
            {
                comb.Items.Add(i);
            }
        }

        /// <summary>
        /// Comboboxにmin, max, cmpitemを使ってSet
        /// </summary>
        /// <param name="comb">Combobox</param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="cmp"></param>
        /// <param name="cmpitem"></param>
        public static void FillComboBoxRangeWithLabel(ComboBox comb, Int32 min, Int32 max, Int32 cmp, string cmpitem)
        {
            Int32 i;

            // Comboboxのアイテムを初期化
            comb.Items.Clear();
            for (i = min; i <= max; i++)
            {
                // With min 0, max 3, cmp 0 and cmpitem "Off", the items are "Off","1","2","3", so
                // item positions still line up with min..max.
                if (cmp == i)
                {
                    comb.Items.Add(cmpitem);
                }
                else
                {
                    comb.Items.Add(i.ToString());
                }
            }
        }

        /// <summary>
        /// Comboboxにデータを指定してSet
        /// </summary>
        /// <param name="comb">Combobox</param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="pitch">1項あたりの数値</param>
        public static void FillComboBoxMultiples(ComboBox comb, Int32 min, Int32 max, Int32 pitch)
        {
            Int32 i;

            // Comboboxのアイテムを初期化
            comb.Items.Clear();
            for (i = min; i <= max; i++)
            {
                // Each item is a multiple of pitch: min 1, max 3, pitch 5 gives 5, 10, 15 as Int32
                // values.
                comb.Items.Add(i * pitch);
            }
        }

        /// <summary>
        /// Comboboxにデータを指定してSet
        /// </summary>
        /// <param name="comb">Combobox</param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="pitch">1項あたりの値</param>
        /// <param name="cmp"></param>
        /// <param name="cmpitem"></param>
        public static void FillComboBoxMultiplesWithLabel(ComboBox comb, Int32 min, Int32 max, Int32 pitch, Int32 cmp, string cmpitem)
        {
            int i, num;

            // Comboboxのアイテムを初期化
            comb.Items.Clear();
            for (i = min; i <= max; i++)
            {
                num = i * pitch;
                // cmp is compared with the product, not with i; with pitch 5, cmp 10 replaces the
                // item for i = 2.
                if (cmp == num)
                {
                    comb.Items.Add(cmpitem);
                }
                else
                {
                    comb.Items.Add(num.ToString());
                }
            }
        }

        #endregion


        /// <summary>
        /// 指定した番号の名前と値をリストにSet
        /// </summary>
        /// <param name="items"></param>
        /// <param name="names"></param>
        /// <param name="indices"></param>
        /// <param name="values"></param>
        public static void PopulateListItems(ListItemSink items, string[] names, int[] indices, int[] values)
        {
            items.ClearItems();

            // names and values are read at the same index, so indices chooses both which entries
            // appear and in what order, and every index must be valid in both arrays.
            foreach (int i in indices)
            {
                items.AddItem(names[i], values[i]);
            }
        }

        public static void ConfigureNumericInput(NumericInput num, ValueRange range)
        {
            // A negative scale reverses the bounds, so end×scale becomes the minimum. For start 0,
            // end 10, step 1 and scale -0.5, this gives minimum -5, maximum 0 and increment 0.5,
            // with Abs keeping the increment positive.
            if (range.GetScale() < 0)
            {
                num.Minimum = range.GetEnd() * range.GetScale();
                num.Maximum = range.GetStart() * range.GetScale();
                num.Increment = Math.Abs(range.GetStep() * range.GetScale());
            }
            else
            {
                num.Minimum = range.GetStart() * range.GetScale();
                num.Maximum = range.GetEnd() * range.GetScale();
                num.Increment = range.GetStep() * range.GetScale();
            }

            num.SetDecimalPlaces(range.GetDecimalPlaces());
        }

        public static void ConfigureNumericInputWithOffset(NumericInput num, ValueRange range, decimal add)
        {
            if (range.GetScale() < 0)
            {
                // add shifts both bounds but not the increment. The example above with add 100
                // gives minimum 95, maximum 100 and increment 0.5.
                num.Minimum = add + range.GetEnd() * range.GetScale();
                num.Maximum = add + range.GetStart() * range.GetScale();
                num.Increment = Math.Abs(range.GetStep() * range.GetScale());
            }
            else
            {
                num.Minimum = add + range.GetStart() * range.GetScale();
                num.Maximum = add + range.GetEnd() * range.GetScale();
                num.Increment = range.GetStep() * range.GetScale();
            }

            num.SetDecimalPlaces(range.GetDecimalPlaces());
        }
    }
}
