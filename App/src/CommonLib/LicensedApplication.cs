/*
 * Keeps trial timing, registration data, generated ids and a few settings as values under one
 * per-user registry key, and reads product and system facts from assembly metadata and the
 * environment. ReadValue and WriteValue are the only paths to that key, and ReadString and
 * ReadNumber turn missing values into a fallback string or 0. The getters for the trial start and
 * the two ids write a value on first read and return the stored one afterwards, so the first call
 * fixes it. Subclasses supply the trial and grace lengths, the product name and the license key.
 */
using System;
using System.Globalization;
using System.Reflection;
using Microsoft.Win32;
using App.Startup;
using App.Strings;

namespace CommonLib
{
    //# 授权程序的基类：试用期、注册信息、设置和程序信息都保存在注册表里
    public abstract class LicensedApplication
    {
        public abstract int GetTrialPeriodDays();

        public abstract int GetGracePeriodDays();

        public abstract String GetProductName();

        public abstract String GetLicenseKey();

        /// <summary>
        /// Registry.GetValue gives null both when the key is absent and when the value name is
        /// absent, because null is passed as the default.
        /// </summary>
        protected object ReadValue(string name)
        {
            return Registry.GetValue(StringTable.GetString114(), name, null);
        }

        protected void WriteValue(string name, object value)
        {
            // Registry.SetValue creates the key if it does not exist.
            Registry.SetValue(StringTable.GetString114(), name, value);
        }

        protected string ReadString(string name)
        {
            object value = ReadValue(name);
            return value == null ? StringTable.GetString63() : value.ToString();
        }

        protected long ReadNumber(string name)
        {
            object value = ReadValue(name);
            // Both a string such as "123" and a DWORD 1 convert; text that is not a whole number
            // throws FormatException.
            return value == null ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        // [摘要]
        // 返回试用开始时间（Unix秒）；第一次读取时写入当前时间
        public long GetTrialStartTime()
        {
            if (ReadValue(StringTable.GetString118()) == null)
            {
                // Stored as invariant-culture text that ReadNumber parses back, so later calls
                // return the first recorded second rather than the current one.
                WriteValue(StringTable.GetString118(), UnixClock.GetSeconds().ToString(CultureInfo.InvariantCulture));
            }
            return ReadNumber(StringTable.GetString118());
        }

        public bool IsTrialMarkedExpired()
        {
            return ReadNumber(StringTable.GetString123()) != 0;
        }

        public void MarkTrialExpired()
        {
            WriteValue(StringTable.GetString123(), 1);
        }

        public String ReadProductName()
        {
            AssemblyProductAttribute product = typeof(LicensedApplication).Assembly.GetCustomAttribute<AssemblyProductAttribute>();
            return product == null ? null : product.Product;
        }

        public String ReadLicenseKey()
        {
            object value = ReadValue(StringTable.GetString119());
            // Unlike ReadString, this gives null when the value is missing.
            return value == null ? null : value.ToString();
        }

        public String GetRegisteredKey()
        {
            // Returns the subclass's GetLicenseKey, not necessarily the stored LicenseKey value.
            return GetLicenseKey();
        }

        public String GetRegisteredName()
        {
            return ReadString(StringTable.GetString124());
        }

        public void SetRegistration(string name, string key)
        {
            WriteValue(StringTable.GetString124(), name);
            WriteValue(StringTable.GetString119(), key);
        }

        public String GetActivationCode()
        {
            return ReadString(StringTable.GetString120());
        }

        public int GetActivatedProductCode()
        {
            // The cast keeps only the low 32 bits of the stored number.
            return (int)ReadNumber(StringTable.GetString127());
        }

        // [摘要]
        // 注册码是注册名的签名，通过公钥验证时才算激活
        public bool IsKeyActivated()
        {
            // Only the success flag matters; the matched code is discarded.
            return DeviceMatcher.TryMatchDevice(GetRegisteredName(), GetRegisteredKey(), out int code);
        }

        // [摘要]
        // 激活码是机器标识的签名，通过公钥验证时才算激活
        public bool IsCodeActivated()
        {
            return DeviceMatcher.TryMatchDevice(GetMachineId(), GetActivationCode(), out int code);
        }

        private string GetOrCreateId(string name)
        {
            // The GUID is written once and read back, and every later call for the same name
            // returns it, so both ids are random per user rather than taken from hardware.
            if (ReadValue(name) == null)
            {
                WriteValue(name, Guid.NewGuid().ToString());
            }
            return ReadString(name);
        }

        public String GetMachineId()
        {
            return GetOrCreateId(StringTable.GetString122());
        }

        public String GetInstallId()
        {
            return GetOrCreateId(StringTable.GetString121());
        }

        public void SetRunAtStartup(bool enabled)
        {
            if (enabled)
            {
                Registry.SetValue(StringTable.GetString103(), StringTable.GetString104(), typeof(LicensedApplication).Assembly.Location);
                return;
            }
            // Registry.CurrentUser.Name is HKEY_CURRENT_USER, 17 characters long; adding 1 also
            // drops the following backslash, which leaves the path from Software to Run as the
            // subkey.
            string runKey = StringTable.GetString103().Substring(Registry.CurrentUser.Name.Length + 1);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey, true))
            {
                if (key != null)
                {
                    // Passing false makes a missing value a no-op instead of an exception.
                    key.DeleteValue(StringTable.GetString104(), false);
                }
            }
        }

        public String GetConfiguredDirectory()
        {
            return ReadString(StringTable.GetString115());
        }

        public String GetDefaultDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public int GetQualityIndex()
        {
            return (int)ReadNumber(StringTable.GetString200());
        }

        public String GetProductId()
        {
            return typeof(LicensedApplication).Assembly.GetName().Name;
        }

        public String GetProductVersion()
        {
            return typeof(LicensedApplication).Assembly.GetName().Version.ToString();
        }

        public int GetBuildNumber()
        {
            return typeof(LicensedApplication).Assembly.GetName().Version.Build;
        }

        public int GetPlatformId()
        {
            return (int)Environment.OSVersion.Platform;
        }

        public int GetLanguageId()
        {
            // LCID is numeric, for example 1033 for en-US.
            return CultureInfo.CurrentUICulture.LCID;
        }

        public String GetOsVersion()
        {
            return Environment.OSVersion.VersionString;
        }
    }
}
