/*
 * Forwards to native RSA encode and decode entries, each with and without padding, plus a
 * self-test entry. The four pass-through methods hand their arguments on untouched. Encrypt and
 * Decrypt add a fixed StringTable value as the first argument and a 512-character output buffer.
 * They return the output text on a 0 result and the GetString63 value otherwise. DeviceMatcher
 * calls DecodeNoPadding with its own keys.
 */
using System.Runtime.InteropServices;
using System.Text;
using App.Strings;

namespace App.Startup
{
    // # 这些函数提供的基本功能如下：
    // # 1. 使用RSA私钥加密一个Hex数据
    // # 2. 使用RSA公钥解密一个Hex数据
    internal class RsaCipher
    {
        /// <summary>
        /// Unlike the other native wrappers, these imports use the Cdecl convention, and the four
        /// codec entries marshal strings as Ansi.
        /// </summary>
        [DllImport("GTRSADll_x64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "Test")]
        static extern int Test();

        [DllImport("GTRSADll_x64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "GTRSAEncode")]
        static extern int RsaEncode(string bl, int bm, string bm1, int bm2, StringBuilder sb, int sb_size);

        [DllImport("GTRSADll_x64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "GTRSADecode")]
        static extern int RsaDecode(string bl, int bm, string bm1, int bm2, StringBuilder sb, int sb_size);

        [DllImport("GTRSADll_x64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "GTRSAEncode_NoPadding")]
        static extern int RsaEncodeNoPadding(string bl, int bm, string bm1, int bm2, StringBuilder sb, int sb_size);

        [DllImport("GTRSADll_x64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "GTRSADecode_NoPadding")]
        static extern int RsaDecodeNoPadding(string bl, int bm, string bm1, int bm2, StringBuilder sb, int sb_size);



        public static int Encode(string a0, int a1, string a2, int a3, StringBuilder out0, int out_str_length)
        {
            return RsaEncode(a0, a1, a2, a3, out0, out_str_length);
        }

        public static int Decode(string a0, int a1, string a2, int a3, StringBuilder out0, int out_str_length)
        {
            return RsaDecode(a0, a1, a2, a3, out0, out_str_length);
        }

        public static int EncodeNoPadding(string a0, int a1, string a2, int a3, StringBuilder out0, int out_str_length)
        {
            return RsaEncodeNoPadding(a0, a1, a2, a3, out0, out_str_length);
        }

        public static int DecodeNoPadding(string a0, int a1, string a2, int a3, StringBuilder out0, int out_str_length)
        {
            return RsaDecodeNoPadding(a0, a1, a2, a3, out0, out_str_length);
        }

        /// <summary>
        /// The int returned by Test is widened to long.
        /// </summary>
        public static long RunSelfTest()
        {
            return Test();
        }

        public static string Encrypt(string base64bin)
        {
            // Encrypt uses GetString67 and Decrypt uses GetString68 as the first argument, each
            // passed with its character count.
            string libPath = StringTable.GetString67();
            StringBuilder builder = new StringBuilder(512);
            builder.Clear();
            // A null base64bin throws at .Length before any native call.
            if (RsaEncode(libPath, libPath.Length, base64bin, base64bin.Length, builder, 512) == 0)
            {
                return builder.ToString();
            }
            // The caller cannot tell this failure value from a successful output that equals the
            // GetString63 value.
            return StringTable.GetString63();
        }

        public static string Decrypt(string hexbin)
        {
            string libPath = StringTable.GetString68();
            StringBuilder builder = new StringBuilder(512);
            builder.Clear();
            // Same flow as Encrypt: 512 is both the capacity and the size passed, and only a 0
            // result returns the builder's text.
            if (RsaDecode(libPath, libPath.Length, hexbin, hexbin.Length, builder, 512) == 0)
            {
                return builder.ToString();
            }
            return StringTable.GetString63();
        }
    }
}
