/*
 * Runs licensing and trial checks, registry lookups, audio-setting tables and device discovery
 * through a lazily created AppServices singleton, plus an AudioFileService singleton that sends
 * licence and usage data to a remote service. Most AppServices methods reach licence state through
 * GetInstance(), so the singleton's view is used whichever object the caller holds. A licence is
 * resolved by checking key activation before code activation. Trial state compares a stored start
 * time with UnixClock seconds and can be marked expired permanently. AudioFileService builds a
 * field dictionary from AppServices queries, adds registration details only when HasValidLicense
 * succeeds, then passes it to the inherited send methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using App.Strings;
using CommonLib;

namespace App.Startup
{
    /// <summary>
    /// The numeric values are set explicitly, so reordering or inserting members does not change
    /// the integers that code stores or compares.
    /// </summary>
    public enum ConnectionMode
    {
        ByLocaLFile = 0,
        ByScriptFile = 1,
        ByNetwork = 2
    }

    internal partial class AppServices : LicensedApplication
    {
        /// <summary>
        /// Static and therefore shared by every AppServices object; IsLicensed returns it
        /// unchanged.
        /// </summary>
        public static bool licensed = false;
        public static string deviceFilter = StringTable.GetString116();
        public static string deviceSearchKey = StringTable.GetString117();
        public string registryPath;
        public string registryValue;
        /// <summary>
        /// Trial length used by GetRemainingTrialTicks and CheckTrialExpired; 7 days is 604800
        /// seconds in their arithmetic.
        /// </summary>
        public static int trialDays = 7;
        public static int gracePeriodDays = 15;
        public static int defaultCode = 0;
        /// <summary>
        /// codeOne to codeThree pair one to one with valueOne to valueThree in TranslateCode and
        /// ToInternalCode, so changing one side alone breaks the round trip.
        /// </summary>
        public static int codeOne = 1;
        public static int codeTwo = 2;
        public static int codeThree = 3;
        public static int valueOne = 60;
        public static int valueTwo = 61;
        public static int valueThree = 62;
        public static string trialStartKey = StringTable.GetString118();
        public static string licenseKey = StringTable.GetString119();
        public static string activationKey = StringTable.GetString120();
        public static string registrationKey = StringTable.GetString121();
        public static string machineIdKey = StringTable.GetString122();
        public static string expiryKey = StringTable.GetString123();
        public static string userNameKey = StringTable.GetString124();
        public static string emailKey = StringTable.GetString125();
        public static string serverUrlKey = StringTable.GetString126();
        public static string productIdKey = StringTable.GetString127();
        public static string versionKey = StringTable.GetString128();
        public static string lastCheckKey = StringTable.GetString129();
        public static int invalidValue = -999999;
        private static AppServices instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two racing threads from each creating an
        /// object.
        /// </summary>
        public static AppServices GetInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new AppServices();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// The constructor is public, so other objects can be created, but the other members read
        /// licence state through GetInstance() rather than through this object.
        /// </summary>
        public AppServices()
        {
            registryPath = StringTable.GetString114();
            registryValue = StringTable.GetString115();
        }

        public override int GetTrialPeriodDays()
        {
            return TrialPeriod.GetDays();
        }

        public override int GetGracePeriodDays()
        {
            return GracePeriod.GetDays();
        }

        /// <summary>
        /// Reads through the singleton and replaces a null name with the shared fallback string, so
        /// callers never receive null.
        /// </summary>
        public override String GetProductName()
        {
            String result = GetInstance().ReadProductName();
            if (result == null)
            {
                return StringTable.GetString63();
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Same null fallback as GetProductName, using the same fallback string.
        /// </summary>
        public override String GetLicenseKey()
        {
            String result = GetInstance().ReadLicenseKey();
            if (result == null)
            {
                return StringTable.GetString63();
            }
            else
            {
                return result;
            }
        }

        public bool IsLicensed()
        {
            return licensed;
        }

        /// <summary>
        /// Builds a new ResourceManager on every call from the FormMain assembly; a missing
        /// resource name yields the fallback string instead of null.
        /// </summary>
        public String GetResourceString(string name)
        {
            String text = null;
            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(StringTable.GetString90(), typeof(VirtualMicrophoneApplication.FormMain).Assembly);
            text = resourceManager.GetString(name);
            if (text == null)
            {
                text = StringTable.GetString63();
            }
            return text;
        }

        public String GetApplicationTitle()
        {
            return GetResourceString(StringTable.GetString49());
        }

        /// <summary>
        /// The key is the product name plus a fixed suffix, so it follows whatever GetProductName
        /// returns, including its fallback.
        /// </summary>
        public String GetSettingsKey()
        {
            return GetInstance().GetProductName() + StringTable.GetString94();
        }

        public String GetSettingsValueName()
        {
            return GetInstance().GetProductName() + StringTable.GetString95();
        }

        /// <summary>
        /// Returns seconds left, computed as start plus 604800 minus now. For example, start
        /// 1,000,000 and now 1,200,000 gives 404,800. A negative result becomes 0, and so does any
        /// result above 1296000 (15 days of seconds), which can happen only when the start time
        /// lies after the current time.
        /// </summary>
        public long GetRemainingTrialTicks()
        {
            long trialEnd = base.GetTrialStartTime() + trialDays * 24 * 60 * 60;
            long now = UnixClock.GetSeconds();
            long remaining = trialEnd - now;
            if (remaining < 0)
            {
                remaining = 0;
            }
            if (remaining > 1296000)
            {
                remaining = 0;
            }
            return remaining;
        }

        /// <summary>
        /// Key activation is checked first; code activation is the fallback, and either one counts
        /// as licensed.
        /// </summary>
        public bool HasValidLicense()
        {
            if (GetInstance().IsKeyActivated())
            {
                return true;
            }
            if (GetInstance().IsCodeActivated())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when str equals any of the six table strings and true for everything else,
        /// including null.
        /// </summary>
        public bool IsReservedName(string str)
        {
            if (str == StringTable.GetString97())
            {
                return false;
            }
            if (str == StringTable.GetString98())
            {
                return false;
            }
            if (str == StringTable.GetString99())
            {
                return false;
            }
            if (str == StringTable.GetString100())
            {
                return false;
            }
            if (str == StringTable.GetString101())
            {
                return false;
            }
            if (str == StringTable.GetString102())
            {
                return false;
            }      
            return true;
        }

        /// <summary>
        /// An expiry mark, once stored, wins before any time arithmetic. Otherwise remaining must
        /// lie in [0, 604800]. With start 1,000,000, now 1,100,000 gives 504,800 and the trial is
        /// still running. A now before the start, or after 1,604,800, falls outside that range, so
        /// MarkTrialExpired is called and every later call returns true.
        /// </summary>
        public bool CheckTrialExpired()
        {
            if (GetInstance().IsTrialMarkedExpired() == true)
            {
                return true;
            }
            long trialEnd = GetInstance().GetTrialStartTime() + trialDays * 24 * 60 * 60;
            long now = UnixClock.GetSeconds();
            long remaining = trialEnd - now;

            if (remaining >= 0 && remaining <= trialDays * 24 * 60 * 60)
            {
                return false;
            }
            GetInstance().MarkTrialExpired();
            return true;
        }     

        /// <summary>
        /// Maps codes 1, 2, 3 to 60, 61, 62; any other id, including 0, maps to 60, so
        /// TranslateCode(0) then ToInternalCode gives 1, not 0.
        /// </summary>
        public int TranslateCode(int id)
        {
            int convId = valueOne;
            if (id == codeOne) convId = valueOne;
            if (id == codeTwo) convId = valueTwo;
            if (id == codeThree) convId = valueThree;
            return convId;
        }

        /// <summary>
        /// Inverse of TranslateCode for 60 to 62; any other value gives defaultCode (0).
        /// </summary>
        public int ToInternalCode(int id)
        {
            if (id == valueOne) return codeOne;
            if (id == valueTwo) return codeTwo;
            if (id == valueThree) return codeThree;
            return defaultCode;
        }

        /// <summary>
        /// A key activation asks DeviceMatcher for the code tied to the registered key and name and
        /// returns 0 if it doesn't match. A code activation converts the stored product code, so 61
        /// becomes 2. With neither, the result is 0.
        /// </summary>
        public int GetLicenseState()
        {
            if (GetInstance().IsKeyActivated() == true)
            {
                String registeredKey = GetInstance().GetRegisteredKey();
                String registeredName = GetInstance().GetRegisteredName();
                int matchedCode = defaultCode;
                if (DeviceMatcher.TryMatchDevice(registeredKey, registeredName, out matchedCode))
                {
                    return matchedCode;
                }
                return defaultCode;
            }
            else if (GetInstance().IsCodeActivated() == true)
            {
                int productCode = GetInstance().GetActivatedProductCode();
                return GetInstance().ToInternalCode(productCode);
            }
            return defaultCode;  
        }

        public void ShowMessage(String message)
        {
            String title = GetInstance().GetApplicationTitle();
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Registry.GetValue returns null both when the key is absent and when the value name is
        /// absent, given the null default here; both cases count as not present.
        /// </summary>
        public bool IsRegistryKeyPresent()
        {
            object obj = Microsoft.Win32.Registry.GetValue(StringTable.GetString103(), StringTable.GetString104(), null);
            if (obj == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any nonzero argument enables start-up; the return value is 0 in both branches.
        /// </summary>
        public int SetStartupEnabled(int b)
        {
            if( b == 0 )
            {
                GetInstance().SetRunAtStartup(false);
            }
            else
            {
                GetInstance().SetRunAtStartup(true);
            }
            return 0;
        }

        /// <summary>
        /// A configured directory equal to the fallback string is treated as unset and replaced by
        /// the default directory. The table separator string is then appended unless the path
        /// already ends in a backslash.
        /// </summary>
        public String GetInstallDirectory()
        {
            String directory = GetInstance().GetConfiguredDirectory();
            if (0 == directory.CompareTo(StringTable.GetString63()))
            {
                directory = GetInstance().GetDefaultDirectory();
            }
            if (directory[directory.Length - 1] != '\\')
            {
                directory += StringTable.GetString107();
            }
            return directory;
        }

        /// <summary>
        /// The quality name is appended directly after the formatted date with no separator added
        /// here.
        /// </summary>
        public String FormatTimestamp(DateTime dt)
        {
            String text = dt.ToString(StringTable.GetString108());
            int qualityIndex = GetInstance().GetQualityIndex();
            String qualityName = GetInstance().GetQualityName(qualityIndex);
            return text + qualityName;
        }

        public String FormatDate(DateTime dt)
        {
            String text = dt.ToString(StringTable.GetString108());
            return text;
        }

        /// <summary>
        /// Index 0 and every unknown index share the same name.
        /// </summary>
        public String GetQualityName(int id)
        {
            String name = StringTable.GetString109();
            switch (id)
            {
                case 0:
                    name = StringTable.GetString109();
                    break;
                case 1:
                    name = StringTable.GetString110();
                    break;
                case 2:
                    name = StringTable.GetString111();
                    break;
                case 3:
                    name = StringTable.GetString112();
                    break;
                case 4:
                    name = StringTable.GetString113();
                    break;
                default:
                    name = StringTable.GetString109();
                    break;
            }
            return name;
        }

        /// <summary>
        /// Out-of-range ids fall back to 48000, the same rate as id 8.
        /// </summary>
        public int GetSampleRate(int id)
        {
            int ret = 48000;
            switch (id)
            {
                case 0:
                    ret = 8000;
                    break;
                case 1:
                    ret = 11025;
                    break;
                case 2:
                    ret = 12000;
                    break;
                case 3:
                    ret = 16000;
                    break;
                case 4:
                    ret = 22050;
                    break;
                case 5:
                    ret = 24000;
                    break;
                case 6:
                    ret = 32000;
                    break;
                case 7:
                    ret = 44100;
                    break;
                case 8:
                    ret = 48000;
                    break;
                case 9:
                    ret = 88200;
                    break;
                case 10:
                    ret = 96000;
                    break;
                default:
                    ret = 48000;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Only id 0 gives mono; every other id, including negatives, gives 2 channels.
        /// </summary>
        public int GetChannelCount(int id)
        {
            int ret = 2;
            switch (id)
            {
                case 0:
                    ret = 1;
                    break;
                case 1:
                    ret = 2;
                    break;
                default:
                    ret = 2;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// The table is in kilobits per second and is scaled at the end, so id 8 or any unknown id
        /// returns 128000 and id 13 returns 320000.
        /// </summary>
        public int GetBitrate(int id)
        {
            int ret = 128;
            switch (id)
            {
                case 0:
                    ret = 32;
                    break;
                case 1:
                    ret = 40;
                    break;
                case 2:
                    ret = 48;
                    break;
                case 3:
                    ret = 56;
                    break;
                case 4:
                    ret = 64;
                    break;
                case 5:
                    ret = 80;
                    break;
                case 6:
                    ret = 96;
                    break;
                case 7:
                    ret = 112;
                    break;
                case 8:
                    ret = 128;
                    break;
                case 9:
                    ret = 160;
                    break;
                case 10:
                    ret = 192;
                    break;
                case 11:
                    ret = 224;
                    break;
                case 12:
                    ret = 256;
                    break;
                case 13:
                    ret = 320;
                    break;
                default:
                    ret = 128;
                    break;
            }
            ret *= 1000;
            return ret;
        }

        /// <summary>
        /// The return value depends only on the installed-device count. The endpoint scan only
        /// updates name.
        /// </summary>
        public bool TryFindVirtualDevice(ref string name)
        {
            bool ret = false;
            int count = DriverInstaller.CountInstalledDevices(deviceSearchKey);
            if (count > 0)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            if (ret == true)
            {
                var endPoints = DeviceRegistry.GetInstance().GetInputEndPoints(DeviceRegistry.StatusActive);
                // Each active input whose name contains deviceFilter (case-insensitive) overwrites
                // name, so the last match wins. If nothing matches, name keeps the caller's value
                // even though the method returns true.
                foreach (KeyValuePair<string, string> endPoint in endPoints)
                {
                    String deviceName = endPoint.Value;
                    if (deviceName.Contains(deviceFilter, StringComparison.OrdinalIgnoreCase))
                    {
                        name = deviceName;
                    }
                }
            }
            return ret;
        }
    }

    internal class AudioFileService : ServiceClient
    {
        private string endpointUrl;
        private string apiKey;
        private string clientId;
        private string userAgent;
        private string timeoutSeconds;
        private string retryCount;
        private string buildTag;
        private static AudioFileService instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Private constructor, so GetInstance is the only way to obtain an object.
        /// </summary>
        private AudioFileService()
        {
            endpointUrl = StringTable.GetString130();
            apiKey = StringTable.GetString131();
            clientId = StringTable.GetString132();
            userAgent = StringTable.GetString133();
            timeoutSeconds = StringTable.GetString134();
            retryCount = StringTable.GetString135();
            buildTag = StringTable.GetString136();
        }

        /// <summary>
        /// Same double-checked locking pattern as AppServices.GetInstance.
        /// </summary>
        public static AudioFileService GetInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new AudioFileService();
                    }
                }
            }
            return instance;
        }

        public override String GetProductName()
        {
            return AppServices.GetInstance().GetProductName();
        }

        /// <summary>
        /// Registration key and activation code default to the fallback string, and the licensed
        /// flag to one table value. All three are replaced, and the flag switches to the value also
        /// used in the first entry, only when HasValidLicense succeeds. The supplied licenseKey
        /// goes in ParameterField and the dictionary is sent with SendRequestAsync.
        /// </summary>
        public async Task<bool> ValidateLicenseAsync(string licenseKey)
        {
            AppServices services = AppServices.GetInstance();
            var data = new Dictionary<string, object>();
            data.Add(StringTable.GetString412(), StringTable.GetString413());

            string productId = services.GetProductId();
            string productVersion = services.GetProductVersion();
            string buildNumber = services.GetBuildNumber().ToString();
            string platformId = services.GetPlatformId().ToString();
            string machineId = services.GetMachineId();
            string languageId = services.GetLanguageId().ToString();
            string licensedFlag = StringTable.GetString414();
            string registeredKey = StringTable.GetString63();
            string activationCode = StringTable.GetString63();
            string osVersion = services.GetOsVersion();
            string installId = services.GetInstallId();

            // The licence check runs at call time, so the fields reflect the activation state at
            // the moment of sending.
            if (services.HasValidLicense() == true)
            {
                licensedFlag = StringTable.GetString413();
                registeredKey = services.GetRegisteredKey();
                activationCode = services.GetActivationCode();
            }

            // Dictionary.Add throws on a repeated key, so each field constant must be distinct
            // from the others and from the first entry's key.
            data.Add(ProductIdField, productId);
            data.Add(ProductVersionField, productVersion);
            data.Add(BuildNumberField, buildNumber);
            data.Add(PlatformIdField, platformId);
            data.Add(MachineIdField, machineId);
            data.Add(LanguageIdField, languageId);
            data.Add(LicensedField, licensedFlag);
            data.Add(RegisteredKeyField, registeredKey);
            data.Add(ActivationCodeField, activationCode);
            data.Add(OsVersionField, osVersion);
            data.Add(ParameterField, licenseKey);
            data.Add(InstallIdField, installId);

            bool ret = await SendRequestAsync(data);

            return ret;
        }

        /// <summary>
        /// Builds the same fields as ValidateLicenseAsync, but puts the device name in
        /// ParameterField, adds the elapsed seconds as a long under DurationField and sends with
        /// SendReportAsync instead.
        /// </summary>
        public async Task<bool> ReportUsageAsync(string deviceName, long elapsedSeconds)
        {
            AppServices services = AppServices.GetInstance();
            var data = new Dictionary<string, object>();
            data.Add(StringTable.GetString412(), StringTable.GetString413());

            string productId = services.GetProductId();
            string productVersion = services.GetProductVersion();
            string buildNumber = services.GetBuildNumber().ToString();
            string platformId = services.GetPlatformId().ToString();
            string machineId = services.GetMachineId();
            string languageId = services.GetLanguageId().ToString();
            string licensedFlag = StringTable.GetString414();
            string registeredKey = StringTable.GetString63();
            string activationCode = StringTable.GetString63();
            string osVersion = services.GetOsVersion();
            string installId = services.GetInstallId();

            if (services.HasValidLicense() == true)
            {
                licensedFlag = StringTable.GetString413();
                registeredKey = services.GetRegisteredKey();
                activationCode = services.GetActivationCode();
            }

            data.Add(ProductIdField, productId);
            data.Add(ProductVersionField, productVersion);
            data.Add(BuildNumberField, buildNumber);
            data.Add(PlatformIdField, platformId);
            data.Add(MachineIdField, machineId);
            data.Add(LanguageIdField, languageId);
            data.Add(LicensedField, licensedFlag);
            data.Add(RegisteredKeyField, registeredKey);
            data.Add(ActivationCodeField, activationCode);
            data.Add(OsVersionField, osVersion);
            data.Add(ParameterField, deviceName);
            data.Add(InstallIdField, installId);
            // Stored as a long rather than converted to a string like the other numeric fields.
            data.Add(DurationField, elapsedSeconds);

            bool ret = await SendReportAsync(data);

            return ret;
        }
    }
}
