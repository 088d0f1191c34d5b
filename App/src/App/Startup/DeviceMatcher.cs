/*
 * Decides whether a signature belongs to a device ID by decoding it with the no-padding RSA call
 * under each of three StringTable keys in turn. TryMatchDevice first rejects null inputs and two
 * StringTable values. It then tries the keys from GetString62, GetString64 and GetString65 in that
 * order. It reports the AppServices code tied to the first key whose decoded text equals the
 * device ID, so when several keys would match, the earliest one wins.
 */
using System.Text;
using App.Strings;

namespace App.Startup
{
    //# 用RSA公钥解码设备签名，并与设备标识比较，返回匹配到的代码
    internal class DeviceMatcher
    {
        // [摘要]
        // 用指定的密钥解码签名，解码结果与设备标识相同（且不为空）时返回true
        private static bool MatchKey(string key, string deviceId, string signature)
        {
            // 512 is both the builder's capacity and the size given to the native call, so the two
            // must change together.
            StringBuilder builder = new StringBuilder(512);
            builder.Clear();
            // Any nonzero native result counts as no match, whatever the decoded text.
            if (RsaCipher.DecodeNoPadding(key, key.Length, signature, signature.Length, builder, 512) != 0)
            {
                return false;
            }

            string decoded = builder.ToString();
            // The second test stops a device ID equal to the GetString63 value from matching, even
            // if the decoded text equals it.
            return deviceId == decoded && deviceId != StringTable.GetString63();
        }

        // [摘要]
        // 依次用三组密钥尝试匹配设备标识和签名
        // !!! 匹配成功时返回true，并通过code返回对应的代码；否则code为-1
        public static bool TryMatchDevice(string deviceId, string signature, out int code)
        {
            // code is set before any return, so every false result leaves it at -1.
            code = -1;
            if (deviceId == null || signature == null)
            {
                return false;
            }

            if (deviceId.CompareTo(StringTable.GetString63()) == 0 || signature.CompareTo(StringTable.GetString63()) == 0)
            {
                return false;
            }

            if (deviceId.CompareTo(StringTable.GetString66()) == 0)
            {
                return false;
            }

            if (MatchKey(StringTable.GetString62(), deviceId, signature))
            {
                code = AppServices.codeOne;
                return true;
            }

            if (MatchKey(StringTable.GetString64(), deviceId, signature))
            {
                code = AppServices.codeTwo;
                return true;
            }

            if (MatchKey(StringTable.GetString65(), deviceId, signature))
            {
                code = AppServices.codeThree;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns 0, which differs from the -1 that TryMatchDevice leaves in code when no key
        /// matches.
        /// </summary>
        public static int GetNoMatchCode()
        {
            return 0;
        }
    }
}
