using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Startup;
using App.Strings;
using CommonLib;
using Microsoft.Win32;
using VirtualMicrophoneApplication;
using Xunit;
using static VirtualMicrophone.Tests.Harness;

namespace VirtualMicrophone.Tests
{
    public class FormMainTests
    {
        public FormMainTests()
        {
            Start();
        }

        /// <summary>
        /// Shows the main window as the program does, without the first-paint dialogs.
        /// </summary>
        private static FormMain Open()
        {
            FormMain form = new FormMain();
            // Cleared in Load because Show raises Load before the first paint message, so the flag
            // is already off when painting starts.
            form.Load += (sender, e) => SetField(form, "mFirstPaint", false);
            form.Show();
            // Lets the window paint before a test touches its controls.
            Pump(200);
            return form;
        }

        private static bool Playing(FormMain form)
        {
            return Field<bool>(form, "mInPlayMode");
        }

        private static void SelectFile(FormMain form, string file)
        {
            // Index 1 of the source list is "Sound file".
            Field<ComboBox>(form, "mComboAudioPlayDevice").SelectedIndex = 1;
            Field<TextBox>(form, "mTextFileName").Text = file;
        }

        [Fact]
        public void StartShowsTitleSourcesDeviceStateAndMonitorDevices()
        {
            Ui(() =>
            {
                FormMain form = Open();
                Assert.Equal("Virtual Microphone (unregistered)", form.Text);
                // This order fixes the indexes other tests select by: 0 default recording device,
                // 1 sound file, 2 monitor a playback device.
                Assert.Equal(new[] { "Default recording device", "Sound file", "Monitor a playback device" }, Field<ComboBox>(form, "mComboAudioPlayDevice").Items.Cast<string>());
                Assert.True(Field<GroupBox>(form, "mLocalFilePlayControl").Visible);
                Assert.Equal("Not installed", Field<Label>(form, "mLabelInstallState").Text);
                Assert.Equal(Color.Red, Field<Label>(form, "mLabelInstallState").ForeColor);
                Assert.True(Field<Button>(form, "mButtonInstall").Visible);
                Assert.Equal("The microphone signal is unchanged.", Field<Label>(form, "mLabelMicVolumeHint").Text);

                // A repaint of only the top strip, as when a window uncovers it, still lays the
                // waveform baseline and the meter grid out over the whole chart.
                var charts = new (string field, double row, Color color)[] { ("mWaveformDisplay", 0.5, Color.FromArgb(0, 255, 0)), ("mSpectrumDisplay", 0.99, Color.FromArgb(0, 128, 128)) };
                foreach (var chart in charts)
                {
                    Control control = Field<Control>(form, chart.field);
                    using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        // The clip rectangle is only 20 pixels high.
                        Call(control, "OnPaint", new PaintEventArgs(graphics, new Rectangle(0, 0, control.Width, 20)));
                        // Row 0.5 is the waveform baseline and 0.99 the bottom grid line. For a
                        // 200-pixel chart that is rows 100 and 198.
                        int y = (int)(control.Height * chart.row);
                        // Colours are compared as ARGB, since Color equality also compares names.
                        Assert.Contains(Enumerable.Range(0, bitmap.Width), x => bitmap.GetPixel(x, y).ToArgb() == chart.color.ToArgb());
                    }
                }
                form.Close();

                // With the virtual device installed, its name is shown and it is left out of the
                // monitor devices.
                DriverInstaller.InstallDriver(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VirtualMicrophone.inf"), AppServices.deviceSearchKey);
                form = Open();
                Assert.Equal("Microphone (Virtual Microphone)", Field<Label>(form, "mLabelInstallState").Text);
                Assert.False(Field<Button>(form, "mButtonInstall").Visible);
                // The test device list then holds only the speakers.
                Assert.Equal(new[] { "Speakers (Test Audio)" }, Field<ComboBox>(form, "comboMonitorAudioDevice").Items.Cast<string>());
                form.Close();
                // Removed so that later tests find the device not installed.
                DriverInstaller.RemoveDriver(AppServices.deviceSearchKey);
            });
        }

        [Fact]
        public void FirstPaintOpensRegisterNoticeAndOnlineCheck()
        {
            string serverLog = Environment.GetEnvironmentVariable("SERVER_LOG");
            Ui(() =>
            {
                AppServices.GetInstance().SetStartupEnabled(1);
                try
                {
                    Dialogs.Clear();
                    FormMain form = new FormMain();
                    form.Show();
                    // The dialog names joined together are the failure message, showing what did
                    // open.
                    Assert.True(PumpUntil(() => Dialogs.Count >= 2), string.Join(", ", Dialogs));
                    // Exactly two dialogs, the register dialog first.
                    Assert.StartsWith("FormRegister", Dialogs[0]);
                    Assert.Equal(2, Dialogs.Count);
                    form.Close();

                    // The notice is shown once a version.
                    Dialogs.Clear();
                    form = new FormMain();
                    form.Show();
                    Assert.True(PumpUntil(() => Dialogs.Count >= 1));
                    // A further 300 ms lets a late second dialog appear before the count.
                    Pump(300);
                    Assert.Single(Dialogs);
                    form.Close();
                }
                finally
                {
                    AppServices.GetInstance().SetStartupEnabled(0);
                }
            });
            // The online check reached the stub server, which refused the licence.
            Assert.Contains("refused /license", File.ReadAllText(serverLog));
        }

        [Fact]
        public void PlayingAFileToTheEndReturnsToIdle()
        {
            // A 1.5 s tone at amplitude 0.5. The checks after the window closes rely on both
            // numbers.
            string tone = WriteTone("tone.wav", 1.5, 0.5);
            Ui(() =>
            {
                FormMain form = Open();
                SelectFile(form, tone);
                Field<Button>(form, "mButtonStartStop").PerformClick();
                Assert.True(Playing(form));
                Assert.Equal("Stop", Field<Button>(form, "mButtonStartStop").Text);
                Assert.False(Field<GroupBox>(form, "mGroupBoxSource").Enabled);
                // The position counts whole seconds, so after one second the display reads
                // "00-01".
                Assert.True(PumpUntil(() => Field<int>(form, "mCurrentPosition") >= 1));
                Assert.Equal("00-01", Field<SevenSegmentDisplay>(form, "mPositionDisplay").Text);
                Assert.Contains(Field<double[]>(form, "mWaveData"), value => value != 0);
                Assert.True(PumpUntil(() => !Playing(form)));
                Assert.Equal("Start", Field<Button>(form, "mButtonStartStop").Text);
                Assert.True(Field<ToolStripButton>(form, "mToolButtonStart").Enabled);
                // Reaching the end resets the position to "00-00".
                Assert.Equal("00-00", Field<SevenSegmentDisplay>(form, "mPositionDisplay").Text);
                form.Close();
            });
            // At 44100 Hz, 1.5 s is 66150 frames. The length may be 1.45 to 1.55 s, and the peak
            // must stay near the tone's 0.5.
            double[] samples = ReadMicrophone(out int rate, out int channels);
            Assert.Equal(44100, rate);
            Assert.InRange(samples.Length / channels, 44100 * 1.45, 44100 * 1.55);
            Assert.InRange(Peak(samples, 0, samples.Length), 0.45, 0.55);
        }

        [Fact]
        public void MenuAndToolbarStartAndStopAndABadFileIsReported()
        {
            // Five seconds, so the tone is still playing at every stop click.
            string tone = WriteTone("long.wav", 5, 0.5);
            Ui(() =>
            {
                FormMain form = Open();
                SelectFile(form, tone);
                Field<ToolStripMenuItem>(form, "mMenuItemStart").PerformClick();
                Assert.True(Playing(form));
                Field<ToolStripMenuItem>(form, "mMenuItemStop").PerformClick();
                Assert.False(Playing(form));
                Field<ToolStripButton>(form, "mToolButtonStart").PerformClick();
                Assert.True(Playing(form));
                Field<ToolStripButton>(form, "mToolButtonStop").PerformClick();
                Assert.False(Playing(form));

                Dialogs.Clear();
                // A missing file must not start playback and is reported with a single dialog.
                SelectFile(form, Path.Combine(Work, "missing.wav"));
                Field<Button>(form, "mButtonStartStop").PerformClick();
                Assert.False(Playing(form));
                Assert.Single(Dialogs);
                form.Close();
            });
        }

        [Fact]
        public void DefaultRecordingDeviceAndMonitorDevicePlayUntilStopped()
        {
            Ui(() =>
            {
                FormMain form = Open();
                // Sources 0 and 2 have no end of their own, so they play until stopped.
                foreach (int mode in new[] { 0, 2 })
                {
                    Field<ComboBox>(form, "mComboAudioPlayDevice").SelectedIndex = mode;
                    Field<Button>(form, "mButtonStartStop").PerformClick();
                    Assert.True(Playing(form));
                    Pump(500);
                    Assert.True(Playing(form));
                    Field<Button>(form, "mButtonStartStop").PerformClick();
                    Assert.False(Playing(form));
                    double[] samples = ReadMicrophone(out int rate, out int channels);
                    Assert.Equal(48000, rate);
                    // These sources arrive at 48000 Hz. More than a quarter second, 12000 frames,
                    // must have reached the microphone during the 500 ms pump.
                    Assert.True(samples.Length / channels > 48000 / 4);
                }
                form.Close();
            });
        }

        [Fact]
        public void VolumeChangeDuringPlaybackReachesThePlayer()
        {
            // A 2 s tone at amplitude 0.8. The volume is halved 700 ms in.
            string tone = WriteTone("volume.wav", 2, 0.8);
            Ui(() =>
            {
                FormMain form = Open();
                SelectFile(form, tone);
                Field<Button>(form, "mButtonStartStop").PerformClick();
                Pump(700);
                Field<TrackBar>(form, "mTrackBarVolume").Value = 50;
                Assert.True(PumpUntil(() => !Playing(form)));
                form.Close();
            });
            double[] samples = ReadMicrophone(out int rate, out int channels);
            // rate * channels / 2 interleaved samples are half a second. The start plays at full
            // volume, 0.8, and the end at 50%, 0.8 × 0.5 = 0.4.
            Assert.InRange(Peak(samples, 0, rate * channels / 2), 0.75, 0.85);
            Assert.InRange(Peak(samples, samples.Length - rate * channels / 2, samples.Length), 0.35, 0.45);
        }

        [Fact]
        public void GainNeedsRegistrationAndItsHintFollowsTheTrackbar()
        {
            Ui(() =>
            {
                FormMain form = Open();
                Dialogs.Clear();
                // In an unregistered copy, ticking gain opens one dialog, unticks the box again
                // and leaves the trackbar disabled.
                Field<CheckBox>(form, "mCheckGain").Checked = true;
                Assert.Single(Dialogs);
                Assert.False(Field<CheckBox>(form, "mCheckGain").Checked);
                Assert.False(Field<TrackBar>(form, "mTrackBarGain").Enabled);

                // The hint still follows the trackbar while it is disabled: below 100 it says
                // "lowered", above 100 "raised".
                Field<TrackBar>(form, "mTrackBarGain").Value = 80;
                Assert.Equal("The microphone signal is lowered to 80%.", Field<Label>(form, "mLabelMicVolumeHint").Text);
                Field<TrackBar>(form, "mTrackBarGain").Value = 150;
                Assert.Equal("The microphone signal is raised to 150%.", Field<Label>(form, "mLabelMicVolumeHint").Text);
                form.Close();
            });
        }

        [Fact]
        public void AfterTheTrialNoPlaybackStarts()
        {
            Ui(() =>
            {
                // A start eight days back, so each of the three start commands is refused.
                Registry.SetValue(StringTable.GetString114(), AppServices.trialStartKey, (UnixClock.GetSeconds() - 8 * 24 * 60 * 60).ToString());
                try
                {
                    FormMain form = Open();
                    Dialogs.Clear();
                    Field<ToolStripButton>(form, "mToolButtonStart").PerformClick();
                    Field<ToolStripMenuItem>(form, "mMenuItemStart").PerformClick();
                    Field<Button>(form, "mButtonStartStop").PerformClick();
                    Assert.False(Playing(form));
                    // Each refused start shows one dialog.
                    Assert.Equal(3, Dialogs.Count);
                    form.Close();
                }
                finally
                {
                    // The expiry mark is removed too; resetting only the start would leave the
                    // trial expired.
                    Registry.CurrentUser.OpenSubKey(StringTable.GetString114().Substring(Registry.CurrentUser.Name.Length + 1), true).DeleteValue(AppServices.expiryKey, false);
                    Registry.SetValue(StringTable.GetString114(), AppServices.trialStartKey, UnixClock.GetSeconds().ToString());
                }
            });
        }

        [Fact]
        public void RefreshDevicesReadsTheDeviceListAgain()
        {
            // The device list is restored after the test.
            string devices = File.ReadAllText(Devices);
            Ui(() =>
            {
                FormMain form = Open();
                Assert.Equal(1, Field<ComboBox>(form, "comboMonitorAudioDevice").Items.Count);
                // One line per device: id, a tab, the name, a newline.
                File.AppendAllText(Devices, "{0.0.0.00000000}.{headphones}\tHeadphones (Test Audio)\n");
                Dialogs.Clear();
                Field<ToolStripMenuItem>(form, "mMenuItemRefreshDevices").PerformClick();
                // The refresh ends with one dialog after the list has been read again.
                Assert.True(PumpUntil(() => Dialogs.Count == 1));
                Assert.Equal(2, Field<ComboBox>(form, "comboMonitorAudioDevice").Items.Count);
                form.Close();
            });
            File.WriteAllText(Devices, devices);
        }

        [Fact]
        public void ShellLinksOpenTheirPagesAndExitCloses()
        {
            string server = ServiceClient.GetServerUrl();
            Ui(() =>
            {
                FormMain form = Open();
                // Each control and the page it must ask the shell to open. Device settings uses
                // the ms-settings:sound URI, and Visit website uses StringTable.GetString190
                // instead of the server URL.
                var links = new (string field, string target)[]
                {
                    ("mButtonDeviceSettings", "ms-settings:sound"),
                    ("mMenuItemPlaylistWeb", server + "playlist.html"),
                    ("mMenuItemTapVocal", server + "products/tap-vocal.html"),
                    ("mMenuItemTapMP3", server + "products/tap-mp3.html"),
                    ("mMenuItemTapMP3Conv", server + "products/tap-mp3-converter.html"),
                    ("mMenuItemTapMP3RD", server + "products/tap-mp3-recorder.html"),
                    ("mMenuItemTapBlue", server + "products/tap-blue-vocal.html"),
                    ("mMenuItemTapMDSound", server + "products/tap-md-sound.html"),
                    ("mMenuItemTapVSound", server + "products/tap-v-sound.html"),
                    ("mMenuItemTapVideoConv", server + "products/tap-video-converter.html"),
                    ("mMenuItemTapVideoDownloader", server + "products/tap-video-downloader.html"),
                    ("mMenuItemTutorials", server + "tutorials.html"),
                    ("mMenuItemHomePage", server + "index.html"),
                    ("mMenuItemLike", server + "facebook.html"),
                    ("mMenuItemVisitWebsite", StringTable.GetString190()),
                    ("mMenuItemOrder", server + "order.html"),
                    ("mToolButtonHomePage", server + "index.html"),
                    ("mButtonOrder", server + "order.html"),
                };
                foreach (var link in links)
                {
                    int before = ExplorerTargets().Length;
                    object control = Field<object>(form, link.field);
                    // Menu and toolbar entries are ToolStripItems; the rest are buttons.
                    if (control is ToolStripItem item)
                    {
                        item.PerformClick();
                    }
                    else
                    {
                        ((Button)control).PerformClick();
                    }
                    // The field name is the failure message, so a failing link is named.
                    Assert.True(PumpUntil(() => ExplorerTargets().Length > before), link.field);
                    Assert.Equal(link.target, ExplorerTargets().Last());
                }

                Field<ToolStripMenuItem>(form, "mMenuItemExit").PerformClick();
                // Exit must close and dispose the main window.
                Assert.True(form.IsDisposed);
            });
        }
    }
}
