/*
 * Turns a fixed byte table into three strings on demand. The static constructor transforms every
 * byte once, in place, by XOR with its index and with 170. Each accessor then decodes its fixed
 * slice as UTF-8 on its first call and caches the result.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Strings
{
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class StringTable
    {
        internal static byte[] encodedData;

        internal static string[] cache;

        static StringTable()
        {
            cache = new string[3];
            encodedData = new byte[] { 230, 194, 221, 227, 199, 206, 194, 215, 202, 204, 206, 198, 242, 207, 205, 214, 249, 212, 214, 205, 204, 208, 208, 244, 193, 240, 223, 193, 207, 229, 221, 210, 226, 255, 202, 240, 194, 230, 249, 199, 235, 226, 238, 251, 238, 232, 234, 226, 197, 200, 214, 171, 166, 174, 173, 175, 170, 218, 253, 240, 241, 242, 221, 246, 133, 133 };
            // The slices 0..11, 12..56 and 57..65 used by the accessors cover the table end to
            // end.
            for (int i = 0; i < (int)encodedData.Length; i++)
            {
                encodedData[i] = (byte)(encodedData[i] ^ (byte)i ^ 170);
            }
        }

        /// <summary>
        /// Stores the string into cache so later calls skip decoding. There is no locking, so
        /// racing first calls decode the same slice twice with the same result.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            string str = Encoding.UTF8.GetString(encodedData, offset, length);
            cache[index] = str;
            return str;
        }

        public static string FirstLabel()
        {
            return cache[0] ?? Decode(0, 0, 12);
        }

        public static string SecondLabel()
        {
            return cache[1] ?? Decode(1, 12, 45);
        }

        public static string ImageKey()
        {
            return cache[2] ?? Decode(2, 57, 9);
        }
    }
}
