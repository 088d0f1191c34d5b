/*
 * Holds the settings toggles, a startup notice shown once per version, and launchers for server
 * pages and downloads. Settings go through ReadNumber, ReadString and WriteValue by value name.
 * Every page and download path is appended to ServiceClient.GetServerUrl, so that base must end
 * with a slash. Downloads run through a modal FormDownloadDialog, and the outcome is reported with
 * ShowMessage using resource strings looked up by key.
 */
using System;
using System.IO;
using System.Windows.Forms;
using App.Strings;
using CommonLib;
using RendaVik;

namespace App.Startup
{
    //# 设置、启动提示、注册、网页和下载
    internal partial class AppServices
    {
        /// <summary>
        /// Public, static and writable, so all instances share one value that any code may change;
        /// it starts at 7.
        /// </summary>
        public static int updateIntervalDay = 7;

        public bool IsAutoRefreshDevices()
        {
            // Any nonzero stored number counts as enabled; SetAutoRefreshDevices only ever writes
            // 1 or 0.
            return ReadNumber(StringTable.GetString201()) != 0;
        }

        public void SetAutoRefreshDevices(bool enabled)
        {
            WriteValue(StringTable.GetString201(), enabled ? 1 : 0);
        }

        // [摘要]
        // 每个版本第一次启动时显示一次提示，版本号保存在注册表里
        public void ShowStartupNotice()
        {
            string version = GetProductVersion();
            if (ReadString(versionKey) == version)
            {
                return;
            }
            WriteValue(versionKey, version);
            ShowMessage(string.Format(GetResourceString(StringTable.GetString247()), GetApplicationTitle(), version));
        }

        public void StartRegistration()
        {
            new VirtualMicrophoneApplication.FormRegister().ShowDialog();
        }

        public long GetLastAutoCheckTime()
        {
            return ReadNumber(lastCheckKey);
        }

        public long GetNowTimeSpan()
        {
            // Uses the same Unix-seconds clock as GetTrialStartTime.
            return UnixClock.GetSeconds();
        }

        private void OpenWeb(string page)
        {
            try
            {
                // The full address is passed as an argument to explorer.exe; a Win32Exception from
                // a failed launch is swallowed, so the caller gets no sign of failure.
                System.Diagnostics.Process.Start(StringTable.GetString189(), ServiceClient.GetServerUrl() + page);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        /// <summary>
        /// Each wrapper only picks a relative page path; all of them share OpenWeb's launch and
        /// error handling.
        /// </summary>
        public void OpenUpdateWeb() { OpenWeb(StringTable.GetString230()); }

        public void OpenHomePageWeb() { OpenWeb(StringTable.GetString231()); }

        public void OpenTutorialsWeb() { OpenWeb(StringTable.GetString232()); }

        public void OpenFaceBookWeb() { OpenWeb(StringTable.GetString233()); }

        public void OpenTapVocalWeb() { OpenWeb(StringTable.GetString234()); }

        public void OpenTapMP3Web() { OpenWeb(StringTable.GetString235()); }

        public void OpenTapMConvertWeb() { OpenWeb(StringTable.GetString236()); }

        public void OpenTapMP3RDWeb() { OpenWeb(StringTable.GetString237()); }

        public void OpenTapBlueVocalWeb() { OpenWeb(StringTable.GetString238()); }

        public void OpenTapMDSoundWeb() { OpenWeb(StringTable.GetString239()); }

        public void OpenTapVSoundWeb() { OpenWeb(StringTable.GetString240()); }

        public void OpenTapVideoConvertWeb() { OpenWeb(StringTable.GetString241()); }

        public void OpenTapVideoDownLoadWeb() { OpenWeb(StringTable.GetString242()); }

        public void OpenOrderWeb() { OpenWeb(StringTable.GetString243()); }

        public void OpenplaylistWeb() { OpenWeb(StringTable.GetString244()); }

        public void CheckUpdate()
        {
            DownloadFromServer(StringTable.GetString245());
        }

        public void CheckPlayListUpdate()
        {
            DownloadFromServer(StringTable.GetString246());
        }

        // [摘要]
        // 下载对话框把服务器上的文件保存到安装目录，然后显示保存的路径或失败
        private void DownloadFromServer(string file)
        {
            using (FormDownloadDialog dialog = new FormDownloadDialog())
            {
                dialog.DownloadUrl = ServiceClient.GetServerUrl() + file;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Reports the install directory joined directly with the file name, e.g.
                    // download/playlist.xml gives playlist.xml, the same name DownloadFile derives
                    // from the URL.
                    ShowMessage(string.Format(GetResourceString(StringTable.GetString248()), GetInstallDirectory() + Path.GetFileName(file)));
                    return;
                }
                // Any result other than OK, including a cancelled dialog, is reported as a
                // failure.
                ShowMessage(GetResourceString(StringTable.GetString249()));
            }
        }
    }
}
