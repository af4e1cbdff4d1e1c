/*
 * Extension helpers that read, clear, set, overwrite and toggle single bits or runs of bits in a
 * byte, and clear a run of bits in a ushort. Bit index 0 is the least significant bit. The
 * multi-bit methods build a right-aligned mask of length ones with GetMask and shift it left by
 * index. Each method returns the new value, leaving the caller's variable unchanged.
 */
using System;

namespace SG
{
    public static class BitHelper
    {
        /// <summary>
        /// 获取二进制第index位的值
        /// </summary>
        public static bool GetBit(this byte byt, int index)
        {
            return Convert.ToBoolean((byt >> index) & 1);
        }
        /// <summary>
        /// 获取二进制第index位起的length位的值
        /// </summary>
        public static byte GetBit(this byte byt, int index, int length)
        {
            byte mask = GetMask(length);
            // For example, 0b10110110 with index 2 and length 3 shifts to 0b00101101, and masking
            // with 0b111 gives 5.
            return (byte)((byt >> index) & mask);
        }
        /// <summary>
        /// 获取掩码,长度为length,index 从0开始:例如:length=4:00001111
        /// </summary>
        /// <returns> 掩码</returns>
        public static byte GetMask(int length)
        {
            // Length 4 gives 16 - 1 = 15 and length 8 gives 255. Longer runs are cut to the low 8
            // bits by the cast.
            return (byte)((1 << length) - 1);
        }
        /// <summary>
        /// 从左边开始获取掩码,长度为length,index 从0开始:例如:1,4:01111000
        /// </summary>
        public static byte GetMask(int index, int length)
        {
            byte mask = GetMask(length);
            // For example, index 2 and length 3 shift 0b111 to 0b00011100.
            return (byte)(mask << index);
        }
        /// <summary>
        /// 将二进制中的第index位清除
        /// </summary>
        /// <returns> 清除后的值</returns>
        public static byte ClearBit(this byte byt, int index)
        {
            byt = (byte)(byt & ~(1 << index));
            return byt;
        }
        /// <summary>
        /// 将二进制中的index位起始到index+length位清除
        /// </summary>
        public static byte ClearBit(this byte byt, int index, int length)
        {
            byte mask = GetMask(index, length);
            byt = (byte)(byt & ~mask);
            return byt;
        }
        /// <summary>
        /// 将二进制中的第index位设置为1
        /// </summary>
        public static byte SetBit(this byte byt, int index)
        {
            byt = (byte)(byt | (1 << index));
            return byt;
        }
        /// <summary>
        /// 将二进制中的index位起length位设置为1
        /// </summary>
        public static byte SetBit(this byte byt, int index, int length)
        {
            byte mask = GetMask(index, length);
            byt = (byte)(byt | mask);
            return byt;
        }
        /// <summary>
        /// 将二进制中的index位起length位的值改为value的length位的值
        /// </summary>
        public static byte SetBit(this byte byt, int index, int length, int value)
        {
            int mask = GetMask(length);
            // Clearing first lets the OR write zeros as well as ones, and value is masked to
            // length bits so its higher bits cannot spill into neighbouring bits. For example,
            // 0b11110000 with index 2, length 3 and value 5 becomes 0b11100000 and then
            // 0b11110100.
            byt = byt.ClearBit(index, length);
            byt = (byte)(((value & mask) << index) | byt);
            return byt;
        }
        /// <summary>
        /// 将n位置1的位,在二进制中反置
        /// </summary>
        public static byte ReverseBit(this byte byt, int index, int length)
        {
            byte mask = GetMask(index, length);
            byt = (byte)(byt ^ mask);
            return byt;
        }

        /// <summary>
        /// 将index位反置
        /// </summary>
        public static byte ReverseBit(this byte byt, int index)
        {
            byt = (byte)(byt ^ (1 << index));
            return byt;
        }

        /// <summary>
        /// 将二进制中的index位起始到index+length位清除
        /// </summary>
        public static ushort ClearBit(this ushort data, int index, int length)
        {
            // Builds the mask as an int instead of calling GetMask, whose byte result would cap
            // runs at 8 bits. For example, length 12 gives 0x0FFF.
            int n = (1 << length) - 1;
            data = (ushort)(data & ~(n << index));
            return data;
        }
    }
}
