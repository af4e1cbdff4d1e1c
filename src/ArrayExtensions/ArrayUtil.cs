/*
 * In-place helpers for arrays. They fill all of an array or part of it with one value, delete an
 * element by shifting the tail left one slot and filling the freed last slot, and test a byte
 * array for a leading byte sequence. Each method works on the array passed in and creates no new
 * array.
 */
using System;

namespace ArrayExtensions
{
    internal static class ArrayUtil
    {
        public static void Fill<T>(this T[] array, T value) where T : struct
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = value;
            }
        }

        public static void FillRange<T>(this T[] array, T value, int start, int count) where T : struct
        {
            // Only the upper end is checked. For example, with length 10, start 8 and count 3, 11
            // > 10 throws before any write.
            if (start + count > array.Length)
            {
                throw new IndexOutOfRangeException();
            }
            for (int i = 0; i < count; i++)
            {
                array[start + i] = value;
            }
        }

        public static void RemoveAt<T>(this T[] array, int index)
        {
            int i = index;
            // Index must lie within the array. After the loop i equals Length - 1, so only the
            // last slot is overwritten after the shift.
            for (; i < array.Length - 1; i++)
            {
                array[i] = array[i + 1];
            }
            array[i] = default(T);
        }

        public static void RemoveAndSet<T>(this T[] array, int index, T last) where T : struct
        {
            int i = index;
            for (; i < array.Length - 1; i++)
            {
                array[i] = array[i + 1];
            }
            array[i] = last;
        }

        public static bool StartsWith(this byte[] array, byte[] prefix)
        {
            if (array.Length < prefix.Length)
            {
                return false;
            }
            int i = 0;
            foreach (byte b in prefix)
            {
                // The length check above keeps i inside array while walking the whole prefix.
                if (b != array[i++])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
