using System;
using System.IO;
using App.Startup;
using App.Strings;
using CommonLib;
using Microsoft.Win32;
using Xunit;
using static VirtualMicrophone.Tests.Harness;

namespace VirtualMicrophone.Tests
{
    /// <summary>
    /// Every test shares one AppServices instance and the real current-user registry, so a test
    /// that changes a value puts it back in a finally block; a leftover expiry mark would make
    /// later tests fail.
    /// </summary>
    public class AppServicesTests
    {
        public AppServicesTests()
        {
            Start();
        }

        private static readonly AppServices services = AppServices.GetInstance();

        /// <summary>
        /// The path from StringTable.GetString114 begins with the current-user root name and a
        /// separator, which OpenSubKey does not accept, so both are cut off. A missing key or value
        /// is ignored.
        /// </summary>
        private static void DeleteValue(string name)
        {
            string path = StringTable.GetString114().Substring(Registry.CurrentUser.Name.Length + 1);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true))
            {
                key?.DeleteValue(name, false);
            }
        }

        [Fact]
        public void AFreshInstallIsUnregisteredInItsTrial()
        {
            Assert.False(services.HasValidLicense());
            Assert.False(services.CheckTrialExpired());
            // The bounds are seven days in seconds, 604800, and 604200, so up to 600 seconds may
            // have passed since the trial began.
            Assert.InRange(services.GetRemainingTrialTicks(), 7 * 24 * 60 * 60 - 600, 7 * 24 * 60 * 60);
        }

        [Fact]
        public void TheTrialEndsAfterSevenDaysAndStaysEnded()
        {
            long now = UnixClock.GetSeconds();
            try
            {
                // A start eight days back puts the trial one day past its seven days.
                Registry.SetValue(StringTable.GetString114(), AppServices.trialStartKey, (now - 8 * 24 * 60 * 60).ToString());
                Assert.True(services.CheckTrialExpired());
                // The check leaves an expiry mark, and the next step depends on it.
                Assert.True(services.IsTrialMarkedExpired());
                Assert.Equal(0, services.GetRemainingTrialTicks());

                // The mark holds even when the start is moved back.
                Registry.SetValue(StringTable.GetString114(), AppServices.trialStartKey, now.ToString());
                Assert.True(services.CheckTrialExpired());

                // A trial start in the future is no trial either.
                DeleteValue(AppServices.expiryKey);
                Registry.SetValue(StringTable.GetString114(), AppServices.trialStartKey, (now + 30 * 24 * 60 * 60).ToString());
                Assert.True(services.CheckTrialExpired());
            }
            finally
            {
                // Both values are reset, because the mark alone keeps the trial expired whatever
                // the start says.
                DeleteValue(AppServices.expiryKey);
                Registry.SetValue(StringTable.GetString114(), AppServices.trialStartKey, now.ToString());
            }
            // The cleanup must leave a running trial for the other tests.
            Assert.False(services.CheckTrialExpired());
        }

        [Fact]
        public void WrongKeysAndCodesAreRefused()
        {
            try
            {
                // A 32-digit hex string and a string that is not hex at all must both be refused.
                services.SetRegistration("Tester", "0123456789ABCDEF0123456789ABCDEF");
                Assert.False(services.IsKeyActivated());
                services.SetRegistration("Tester", "not a key");
                Assert.False(services.IsKeyActivated());
                Registry.SetValue(StringTable.GetString114(), AppServices.activationKey, "0F0F0F0F");
                Assert.False(services.IsCodeActivated());
                Assert.False(services.HasValidLicense());
                Assert.False(DeviceMatcher.TryMatchDevice(StringTable.GetString66(), "0F0F", out int code));
                // On a failed match the out code is -1.
                Assert.Equal(-1, code);
            }
            finally
            {
                // Resets name and key to StringTable.GetString63 and removes the activation value,
                // so later tests see an unregistered copy.
                services.SetRegistration(StringTable.GetString63(), StringTable.GetString63());
                DeleteValue(AppServices.activationKey);
            }
        }

        [Fact]
        public void SettingsAreReadBack()
        {
            services.SetAutoRefreshDevices(true);
            // The flag is an int: 1 creates the value that IsRegistryKeyPresent looks for, and 0
            // removes it.
            services.SetStartupEnabled(1);
            Assert.True(services.IsAutoRefreshDevices());
            Assert.True(services.IsRegistryKeyPresent());
            services.SetAutoRefreshDevices(false);
            services.SetStartupEnabled(0);
            Assert.False(services.IsAutoRefreshDevices());
            Assert.False(services.IsRegistryKeyPresent());

            Assert.EndsWith("\\", services.GetInstallDirectory());
            // The machine id must not change between calls.
            Assert.Equal(services.GetMachineId(), services.GetMachineId());
        }

        [Fact]
        public void TextsComeFromTheResources()
        {
            Assert.Equal("Start", services.GetResourceString(StringTable.GetString180()));
            Assert.Equal("Not installed", services.GetResourceString(StringTable.GetString142()));
            Assert.Equal("Virtual Microphone", services.GetApplicationTitle());
            // An unknown resource name gives StringTable.GetString63 instead of an exception.
            Assert.Equal(StringTable.GetString63(), services.GetResourceString("NoSuchText"));
        }

        [Fact]
        public void TheServerRefusesLicenceAndUsageRequests()
        {
            // The stub server refuses both requests. Its log at SERVER_LOG names each refused path
            // and, for the usage report, the field 'duration'.
            Assert.False(AudioFileService.GetInstance().ValidateLicenseAsync("key").Result);
            Assert.False(AudioFileService.GetInstance().ReportUsageAsync("Speakers", 12).Result);
            string log = File.ReadAllText(Environment.GetEnvironmentVariable("SERVER_LOG"));
            Assert.Contains("refused /license", log);
            Assert.Contains("refused /usage", log);
            Assert.Contains("'duration'", log);
        }
    }
}
