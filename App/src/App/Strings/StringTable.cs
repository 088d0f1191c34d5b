// This program's string table: every entry its code looks up, in plain text.

namespace App.Strings
{
    /// <summary>
    /// Each getter returns a constant literal, so callers share one spelling of every key, path and
    /// message, and changing a value here changes every caller at once. The numbers are not
    /// contiguous, and some entries repeat the same text under different numbers; for example
    /// GetString67 and GetString68 return the same text as GetString62.
    /// </summary>
    internal static class StringTable
    {
        /// <summary>
        /// These are key names rather than display text; AppServices passes keys like these to
        /// GetResourceString, so they must match entries in the resource file, not what the user
        /// sees.
        /// </summary>
        public static string GetString33()
        {
            return "UpdatePrompt";
        }

        public static string GetString49()
        {
            return "AppTitle";
        }

        /// <summary>
        /// These are range-check messages whose limits exist here only as words, so changing a
        /// limit in the checking code needs the same edit to the matching message text.
        /// </summary>
        public static string GetString50()
        {
            return "BorderStyle must be between 0 and 5.";
        }

        public static string GetString51()
        {
            return "HighlightAlpha must not be greater than 100.";
        }

        public static string GetString52()
        {
            return "CornerRadius must be between 1 and 10.";
        }

        public static string GetString53()
        {
            return "The value must be between 0 and 100.";
        }

        public static string GetString54()
        {
            return "CharCount must be at least 2.";
        }

        public static string GetString55()
        {
            return "BevelRate must be between 0 and 1.";
        }

        public static string GetString56()
        {
            return "VirtualMicrophone";
        }

        /// <summary>
        /// Bare log file names with no directory part.
        /// </summary>
        public static string GetString57()
        {
            return "GTAudioInfo.log";
        }

        public static string GetString58()
        {
            return "GTAudioMixer3.log";
        }

        /// <summary>
        /// The {0} placeholder is filled by string.Format with the caller's value.
        /// </summary>
        public static string GetString59()
        {
            return "Recording end points: {0}";
        }

        public static string GetString60()
        {
            return "Playback end points: {0}";
        }

        public static string GetString61()
        {
            return "GTDevCon2.log";
        }

        /// <summary>
        /// The \n escapes keep the PEM header, body lines and footer on separate lines.
        /// </summary>
        public static string GetString62()
        {
            return "-----BEGIN PUBLIC KEY-----\nMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDcmHUvvUiSQNBdN6Bvjo1sIjqS\ny25kipc1HMaV/UXibNQktoa9tkUzyPC4pl53xgVukC12ggdiIzJnjtBFlBYwFFPf\nWkUQ1jLPGZtN1MmdEVF07lYPrWRSuEQKmEGt+6HQdYH3F7dPbuxmgVN/WZTDEcZX\nW8sNA46aPzw2UBhFEQIDAQAB\n-----END PUBLIC KEY-----";
        }

        public static string GetString63()
        {
            // ReadString and GetServerUrl fall back to this entry when nothing is stored or
            // configured.
            return "";
        }

        public static string GetString64()
        {
            return "-----BEGIN PUBLIC KEY-----\nMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDVaJMOOqaOjuV8ecvLtu4yNA8x\nes5yHd1ttfPH4VDiBadfnc9+lXyZldK4iG1EI19VLKMJhk3Fy/ZS0CKut9nU20Zn\nSen9wctQ4Hs8LzPfkUDGmKZhCHUnKA4E8HsHehONTw8AfeGbo7JbFS0OP0LI2B6Y\nXHrPE5o3BTeqmxsJswIDAQAB\n-----END PUBLIC KEY-----";
        }

        public static string GetString65()
        {
            return "-----BEGIN PUBLIC KEY-----\nMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQCfiioFxJQc+S18XlP61nFjFvh/\nZpLljpRQTiawYsTnd0Bm9AkoHHjBCD7nrJs3xP02eYTVF2t5Q8M0k5GrBjxLYl9S\nMe/Qw22nDeZpcjQTXcOqVph85n1aci+q64Kh/bKgXn7HXqnxLv+/XmRkuWY5cP4h\nJuedcK0umgXdOxkWewIDAQAB\n-----END PUBLIC KEY-----";
        }

        public static string GetString66()
        {
            return "00000000-0000-0000-0000-000000000000";
        }

        public static string GetString67()
        {
            return "-----BEGIN PUBLIC KEY-----\nMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDcmHUvvUiSQNBdN6Bvjo1sIjqS\ny25kipc1HMaV/UXibNQktoa9tkUzyPC4pl53xgVukC12ggdiIzJnjtBFlBYwFFPf\nWkUQ1jLPGZtN1MmdEVF07lYPrWRSuEQKmEGt+6HQdYH3F7dPbuxmgVN/WZTDEcZX\nW8sNA46aPzw2UBhFEQIDAQAB\n-----END PUBLIC KEY-----";
        }

        public static string GetString68()
        {
            return "-----BEGIN PUBLIC KEY-----\nMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDcmHUvvUiSQNBdN6Bvjo1sIjqS\ny25kipc1HMaV/UXibNQktoa9tkUzyPC4pl53xgVukC12ggdiIzJnjtBFlBYwFFPf\nWkUQ1jLPGZtN1MmdEVF07lYPrWRSuEQKmEGt+6HQdYH3F7dPbuxmgVN/WZTDEcZX\nW8sNA46aPzw2UBhFEQIDAQAB\n-----END PUBLIC KEY-----";
        }

        public static string GetString69()
        {
            return "GTVirtualMicrophone.log";
        }

        /// <summary>
        /// These use the same spelling as the control fields that DownloadFile writes to; $this is
        /// the designer's name for the form itself in resource entries.
        /// </summary>
        public static string GetString72()
        {
            return "label1";
        }

        public static string GetString73()
        {
            return "progressBar1";
        }

        public static string GetString74()
        {
            return "label2";
        }

        public static string GetString75()
        {
            return "buttonCancel";
        }

        public static string GetString76()
        {
            return "$this";
        }

        public static string GetString77()
        {
            return "FormDownloadDialog";
        }

        public static string GetString90()
        {
            return "VirtualMicrophoneApplication.Strings";
        }

        /// <summary>
        /// The leading backslash lets this be appended directly to a directory path; GetString95 is
        /// the bare name.
        /// </summary>
        public static string GetString94()
        {
            return "\\Settings";
        }

        public static string GetString95()
        {
            return "Settings";
        }

        /// <summary>
        /// These are the Windows reserved device names, which cannot be used as file names in any
        /// folder.
        /// </summary>
        public static string GetString97()
        {
            return "CON";
        }

        public static string GetString98()
        {
            return "PRN";
        }

        public static string GetString99()
        {
            return "AUX";
        }

        public static string GetString100()
        {
            return "NUL";
        }

        public static string GetString101()
        {
            return "COM1";
        }

        public static string GetString102()
        {
            return "LPT1";
        }

        /// <summary>
        /// Must keep the full HKEY_CURRENT_USER prefix: Registry.SetValue needs the hive in the
        /// path, and SetRunAtStartup cuts exactly that prefix plus one backslash to open the
        /// subkey.
        /// </summary>
        public static string GetString103()
        {
            return "HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Run";
        }

        /// <summary>
        /// Value name written under the Run key; SetRunAtStartup deletes the same name when startup
        /// is disabled.
        /// </summary>
        public static string GetString104()
        {
            return "VirtualMicrophone";
        }

        /// <summary>
        /// A single backslash; the doubled one is only the C# escape.
        /// </summary>
        public static string GetString107()
        {
            return "\\";
        }

        /// <summary>
        /// A date and time pattern that uses hyphens and an underscore instead of colons or
        /// slashes, so the formatted text can sit inside a file name; HH gives a 24-hour clock.
        /// </summary>
        public static string GetString108()
        {
            return "yyyy-MM-dd_HH-mm-ss";
        }

        /// <summary>
        /// Suffixes that each begin with an underscore, so they can be appended straight after
        /// another word.
        /// </summary>
        public static string GetString109()
        {
            return "_normal";
        }

        public static string GetString110()
        {
            return "_low";
        }

        public static string GetString111()
        {
            return "_medium";
        }

        public static string GetString112()
        {
            return "_high";
        }

        public static string GetString113()
        {
            return "_best";
        }

        /// <summary>
        /// Root key for every value LicensedApplication reads and writes; because it sits under
        /// HKEY_CURRENT_USER, each Windows user has separate settings, trial data and ids.
        /// </summary>
        public static string GetString114()
        {
            return "HKEY_CURRENT_USER\\Software\\VirtualMicrophone";
        }

        /// <summary>
        /// Value names under that root key; LicensedApplication reads and writes several of them,
        /// so renaming one leaves data already stored under the old name unread.
        /// </summary>
        public static string GetString115()
        {
            return "InstallDirectory";
        }

        public static string GetString116()
        {
            return "Virtual Microphone";
        }

        public static string GetString117()
        {
            return "Root\\VirtualMicrophone";
        }

        /// <summary>
        /// TrialStart holds Unix seconds written as text, and ReadNumber converts it back with the
        /// invariant culture.
        /// </summary>
        public static string GetString118()
        {
            return "TrialStart";
        }

        /// <summary>
        /// ReadLicenseKey reads LicenseKey raw and returns null when it is missing, while readers
        /// built on ReadString never return null.
        /// </summary>
        public static string GetString119()
        {
            return "LicenseKey";
        }

        public static string GetString120()
        {
            return "ActivationCode";
        }

        /// <summary>
        /// InstallId and MachineId hold GUIDs created on first read; deleting them makes new ids on
        /// the next call.
        /// </summary>
        public static string GetString121()
        {
            return "InstallId";
        }

        public static string GetString122()
        {
            return "MachineId";
        }

        /// <summary>
        /// MarkTrialExpired writes TrialExpired as the number 1, and any nonzero value reads as
        /// expired.
        /// </summary>
        public static string GetString123()
        {
            return "TrialExpired";
        }

        public static string GetString124()
        {
            return "UserName";
        }

        public static string GetString125()
        {
            return "Email";
        }

        /// <summary>
        /// GetServerUrl looks this up in the application configuration's appSettings, not in the
        /// registry.
        /// </summary>
        public static string GetString126()
        {
            return "ServerUrl";
        }

        public static string GetString127()
        {
            return "ProductCode";
        }

        public static string GetString128()
        {
            return "Version";
        }

        public static string GetString129()
        {
            return "LastCheck";
        }

        /// <summary>
        /// Server page names: SendRequestAsync posts to license and SendReportAsync posts to usage,
        /// each appended to the server base.
        /// </summary>
        public static string GetString130()
        {
            return "license";
        }

        public static string GetString131()
        {
            return "key";
        }

        public static string GetString132()
        {
            return "client";
        }

        public static string GetString133()
        {
            return "VirtualMicrophone";
        }

        public static string GetString134()
        {
            return "30";
        }

        public static string GetString135()
        {
            return "3";
        }

        public static string GetString136()
        {
            return "release";
        }

        public static string GetString142()
        {
            return "DeviceNotInstalled";
        }

        public static string GetString156()
        {
            return "Spectrum";
        }

        public static string GetString172()
        {
            return "SourceDefaultDevice";
        }

        public static string GetString173()
        {
            return "SourceScriptFile";
        }

        public static string GetString174()
        {
            return "SourceMonitorDevice";
        }

        public static string GetString180()
        {
            return "Start";
        }

        public static string GetString181()
        {
            return "Stop";
        }

        public static string GetString182()
        {
            return "TrialExpiredText";
        }

        public static string GetString183()
        {
            return "RegisterQuestion";
        }

        public static string GetString187()
        {
            return "ErrorCode";
        }

        /// <summary>
        /// Doubled braces are literal braces under string.Format, so formatting 50 yields
        /// {"volume":50}, a one-field JSON object.
        /// </summary>
        public static string GetString188()
        {
            return "{{\"volume\":{0}}}";
        }

        /// <summary>
        /// OpenWeb starts this program with the page address as its argument.
        /// </summary>
        public static string GetString189()
        {
            return "explorer.exe";
        }

        /// <summary>
        /// An absolute base address ending with a slash; GetServerUrl takes the base from
        /// configuration and does not read this entry.
        /// </summary>
        public static string GetString190()
        {
            return "https://www.virtualmicrophone.example/";
        }

        public static string GetString191()
        {
            return "GainLower";
        }

        public static string GetString192()
        {
            return "GainHigher";
        }

        public static string GetString193()
        {
            return "GainNormal";
        }

        public static string GetString194()
        {
            return "GainRegisterPrompt";
        }

        /// <summary>
        /// Registry value names for the quality index and the auto-refresh toggle.
        /// </summary>
        public static string GetString200()
        {
            return "QualityIndex";
        }

        public static string GetString201()
        {
            return "AutoRefreshDevices";
        }

        /// <summary>
        /// Form field names for server posts; ServiceClient copies them into its static field-name
        /// members, and the server must expect the same spelling.
        /// </summary>
        public static string GetString210()
        {
            return "product_id";
        }

        public static string GetString211()
        {
            return "product_version";
        }

        public static string GetString212()
        {
            return "build";
        }

        public static string GetString213()
        {
            return "platform";
        }

        public static string GetString214()
        {
            return "machine_id";
        }

        public static string GetString215()
        {
            return "language";
        }

        public static string GetString216()
        {
            return "licensed";
        }

        public static string GetString217()
        {
            return "registered_key";
        }

        public static string GetString218()
        {
            return "activation_code";
        }

        public static string GetString219()
        {
            return "os_version";
        }

        public static string GetString220()
        {
            return "parameter";
        }

        public static string GetString221()
        {
            return "install_id";
        }

        public static string GetString222()
        {
            return "duration";
        }

        public static string GetString223()
        {
            return "usage";
        }

        /// <summary>
        /// Page paths relative to the server base, with no leading slash because the base already
        /// ends with one; the products/ pages are subpaths of the same base.
        /// </summary>
        public static string GetString230()
        {
            return "update.html";
        }

        public static string GetString231()
        {
            return "index.html";
        }

        public static string GetString232()
        {
            return "tutorials.html";
        }

        public static string GetString233()
        {
            return "facebook.html";
        }

        public static string GetString234()
        {
            return "products/tap-vocal.html";
        }

        public static string GetString235()
        {
            return "products/tap-mp3.html";
        }

        public static string GetString236()
        {
            return "products/tap-mp3-converter.html";
        }

        public static string GetString237()
        {
            return "products/tap-mp3-recorder.html";
        }

        public static string GetString238()
        {
            return "products/tap-blue-vocal.html";
        }

        public static string GetString239()
        {
            return "products/tap-md-sound.html";
        }

        public static string GetString240()
        {
            return "products/tap-v-sound.html";
        }

        public static string GetString241()
        {
            return "products/tap-video-converter.html";
        }

        public static string GetString242()
        {
            return "products/tap-video-downloader.html";
        }

        public static string GetString243()
        {
            return "order.html";
        }

        public static string GetString244()
        {
            return "playlist.html";
        }

        /// <summary>
        /// Download paths under the download folder; Path.GetFileName keeps only the part after the
        /// last slash, and that part names the saved file.
        /// </summary>
        public static string GetString245()
        {
            return "download/VirtualMicrophoneUpdate.zip";
        }

        public static string GetString246()
        {
            return "download/playlist.xml";
        }

        /// <summary>
        /// Resource keys for formatted messages: the StartupNotice text receives the title as {0}
        /// and the version as {1}, and DownloadSaved receives the saved path as {0}.
        /// </summary>
        public static string GetString247()
        {
            return "StartupNotice";
        }

        public static string GetString248()
        {
            return "DownloadSaved";
        }

        public static string GetString249()
        {
            return "DownloadFailed";
        }

        /// <summary>
        /// Progress text for DownloadFile; for example, 8192 received of 20000 shows 8192 / 20000
        /// bytes, and an unknown length shows -1 as the total.
        /// </summary>
        public static string GetString250()
        {
            return "{0} / {1} bytes";
        }

        public static string GetString260()
        {
            return "FileLength";
        }

        public static string GetString261()
        {
            return "FileFormat";
        }

        /// <summary>
        /// D2 pads to two digits, so 5 and 7 format as 05-07.
        /// </summary>
        public static string GetString262()
        {
            return "{0:D2}-{1:D2}";
        }

        public static string GetString263()
        {
            return "DevicesRefreshed";
        }

        public static string GetString264()
        {
            return "TitleUnregistered";
        }

        /// <summary>
        /// A Windows Settings URI that opens the sound page when launched.
        /// </summary>
        public static string GetString265()
        {
            return "ms-settings:sound";
        }

        /// <summary>
        /// Resource keys for the captions and labels of the settings, install, register and about
        /// windows.
        /// </summary>
        public static string GetString270()
        {
            return "SettingsTitle";
        }

        public static string GetString271()
        {
            return "SettingsRunAtStartup";
        }

        public static string GetString272()
        {
            return "SettingsAutoRefresh";
        }

        public static string GetString273()
        {
            return "ButtonOK";
        }

        public static string GetString274()
        {
            return "ButtonCancel";
        }

        public static string GetString275()
        {
            return "InstallTitle";
        }

        public static string GetString276()
        {
            return "InstallButton";
        }

        public static string GetString277()
        {
            return "RemoveButton";
        }

        public static string GetString278()
        {
            return "InstallResult";
        }

        /// <summary>
        /// A Windows setup information file name with no directory, so the caller supplies one.
        /// </summary>
        public static string GetString279()
        {
            return "VirtualMicrophone.inf";
        }

        public static string GetString280()
        {
            return "RegisterTitle";
        }

        public static string GetString281()
        {
            return "RegisterName";
        }

        public static string GetString282()
        {
            return "RegisterKey";
        }

        public static string GetString283()
        {
            return "RegisterButton";
        }

        public static string GetString284()
        {
            return "BuyButton";
        }

        public static string GetString285()
        {
            return "RegisterDone";
        }

        public static string GetString286()
        {
            return "RegisterRefused";
        }

        public static string GetString287()
        {
            return "AboutTitle";
        }

        public static string GetString288()
        {
            return "AboutVersion";
        }

        public static string GetString289()
        {
            return "AboutRegistered";
        }

        public static string GetString290()
        {
            return "AboutUnregistered";
        }

        public static string GetString291()
        {
            return "ButtonClose";
        }

        public static string GetString412()
        {
            return "request";
        }

        public static string GetString413()
        {
            return "1";
        }

        public static string GetString414()
        {
            return "0";
        }
    }
}
