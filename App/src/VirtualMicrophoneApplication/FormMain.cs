/*
 * Main window that selects one of three ConnectionMode sources and drives a native player handle
 * through it. Starting a source runs a fixed setup of create, init, callbacks, effect, open and
 * capture; stopping runs the reverse. While a player is live, the window shows waveform, spectrum
 * and playback position. Load captures the UI SynchronizationContext so that native progress and
 * completion callbacks can be posted back to the UI thread, and the first Paint then runs the
 * license, device refresh and update checks. mConnectionMode, set from the source combo, picks
 * which start and stop routine runs, while mInPlayMode and mPlayer record whether a player is
 * live. A timer polls the player for display samples, and license checks gate starting playback,
 * the gain option and the window title.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using App.Startup;
using App.Strings;

namespace VirtualMicrophoneApplication
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Length of the sample buffer that StartPlay allocates and PlayingTimer_Tick fills from
        /// the player on every tick; it is static and not readonly, so any change affects the next
        /// start.
        /// </summary>
        private static int BuffInouteSampleCount = 1024;
        /// <summary>
        /// Set in Load and cleared by the first Paint, so the license prompt, the device refresh
        /// and the update checks run once per window, not on every repaint.
        /// </summary>
        private bool mFirstPaint = false;
        private string mWindowText = "";
        private long mLastScriptFileLastModificationDateTime = 0;
        /// <summary>
        /// Playback position as last reported by the progress callback; OnPlayerStatusChanged
        /// splits it into minutes and seconds and RemoveMonitorFFT resets it to 0.
        /// </summary>
        private int mCurrentPosition = 0;
        private double mDBs = 0;
        /// <summary>
        /// The source chosen in the combo; StartPlay, StopPlay and ChangeAudioPlayDevice all branch
        /// on it, so it must not change while a player is running.
        /// </summary>
        private ConnectionMode mConnectionMode;
        /// <summary>
        /// True between a successful StartPlay and a successful StopPlay; the Start/Stop button,
        /// the volume trackbar, the completion handler and Dispose all read it to decide whether a
        /// player is live.
        /// </summary>
        private bool mInPlayMode;
        private bool mPlayMode;
        /// <summary>
        /// UI-thread context captured in Load; it stays null until then, and callbacks that arrive
        /// while it is null are dropped.
        /// </summary>
        private SynchronizationContext? mSynchronizationContext = null;
        /// <summary>
        /// The delegates are kept in fields so the same instances stay referenced for the life of
        /// the form after they are handed to each new player.
        /// </summary>
        private NativeAudio.ProgressCallback mProgressCallback;
        private NativeAudio.CompleteCallback mCompleteCallback;
        private IContainer? components = null;

        private GroupBox mGroupBoxDevice;
        private GroupBox mGroupBoxSource;
        private ComboBox mComboAudioPlayDevice;
        private Label mLabelPlayDevice;
        private Button mButtonStartStop;
        private MenuStrip mMenuStrip;
        private ToolStripMenuItem mMenuItemFile;
        private ToolStripMenuItem mMenuItemStart;
        private ToolStripMenuItem mMenuItemStop;
        private ToolStripSeparator mMenuSeparator1;
        private ToolStripMenuItem mMenuItemSettings;
        private ToolStripMenuItem mMenuItemTools;
        private ToolStripMenuItem mMenuItemRefreshDevices;
        private ToolStripMenuItem mMenuItemCheckUpdate;
        private ToolStripMenuItem mMenuItemCheckPlayListUpdate;
        private ToolStripMenuItem mMenuItemPlaylistWeb;
        private ToolStripMenuItem mMenuItemMoreProducts;
        private ToolStripMenuItem mMenuItemAudioProducts;
        private ToolStripSeparator mMenuSeparator2;
        private ToolStripMenuItem mMenuItemRecordingProducts;
        private ToolStripSeparator mMenuSeparator3;
        private ToolStripMenuItem mMenuItemTapVocal;
        private ToolStripMenuItem mMenuItemTapMP3;
        private ToolStripMenuItem mMenuItemTapMP3Conv;
        private ToolStripSeparator mMenuSeparator4;
        private ToolStripMenuItem mMenuItemTapMP3RD;
        private ToolStripMenuItem mMenuItemTapBlue;
        private ToolStripMenuItem mMenuItemTapMDSound;
        private ToolStripSeparator mMenuSeparator5;
        private ToolStripMenuItem mMenuItemTapVSound;
        private ToolStripMenuItem mMenuItemTapVideoConv;
        private ToolStripMenuItem mMenuItemTapVideoDownloader;
        private ToolStripMenuItem mMenuItemVideoProducts;
        private ToolStripMenuItem mMenuItemHelp;
        private ToolStripMenuItem mMenuItemTutorials;
        private ToolStripMenuItem mMenuItemHomePage;
        private ToolStripMenuItem mMenuItemLike;
        private ToolStripMenuItem mMenuItemVisitWebsite;
        private ToolStripMenuItem mMenuItemRegister;
        private ToolStripMenuItem mMenuItemResetAudio;
        private ToolStripMenuItem mMenuItemOrder;
        private ToolStripMenuItem mMenuItemAbout;
        private ToolStrip mToolStrip;
        private ToolStripButton mToolButtonStart;
        private ToolStripButton mToolButtonStop;
        private ToolStripSeparator mToolSeparator1;
        private ToolStripButton mToolButtonRegister;
        private ToolStripButton mToolButtonAbout;
        private ToolStripButton mToolButtonHomePage;
        private StatusStrip mStatusStrip;
        private Label mLabelStatus;
        private ImageList mMenuImageList16;
        private ImageList mMenuImageList24;
        private ImageList mMenuImageList32;
        private ImageList mToolMenuImageList16;
        private ImageList mToolMenuImageList24;
        private ImageList mToolMenuImageList32;
        private ImageList mToolbarImageList32;
        private ImageList mToolbarImageList48;
        private ImageList mToolbarImageList64;
        private ImageList mHelpMenuImageList16;
        private ImageList mHelpMenuImageList24;
        private ImageList mHelpMenuImageList32;
        private ToolStripButton mToolButtonSettings;
        private ToolStripSeparator mToolSeparator2;
        private OpenFileDialog mOpenFileDialog;
        private System.Windows.Forms.Timer mPlayingTimer;
        private GroupBox mLocalFilePlayControl;
        private Label mLabelDefaultDeviceHint;
        private GroupBox mInputVirtualMicPlayControl;
        private ComboBox comboMonitorAudioDevice;
        private Label mLabelMonitorDevice;
        private Label mLabelMonitorDeviceHint;
        private GroupBox mScriptFilePlayControl;
        private Button mButtonBrowse;
        private TextBox mTextFileName;
        private Label mLabelFile;
        private Label mLabelFileLength;
        private Label mLabelFileFormat;
        private TrackBar mTrackBarVolume;
        private GroupBox mGroupBoxGain;
        private TrackBar mTrackBarGain;
        private CheckBox mCheckGain;
        private Label mLabelVolumeValue;
        private Label mLabelVolume;
        private Label mLabelMicVolumeHint;
        private LinkLabel mLinkLabelInstall;
        private ToolStripMenuItem mMenuItemInstall;
        private GroupBox mGroupBoxInstall;
        private Label mLabelDevice;
        private Label mLabelInstallState;
        private Button mButtonInstall;
        private System.Windows.Forms.Timer mDeviceTimer;
        private ToolStripSeparator mMenuSeparator6;
        private ToolStripMenuItem mMenuItemExit;

        private string mPlayerWindowTitle = "";

        /// <summary>
        /// Handle of the current native player. It is set only after a start fully succeeds, and
        /// the stop routines do not reset it, so it can hold a freed handle while mInPlayMode is
        /// false.
        /// </summary>
        private IntPtr mPlayer = System.IntPtr.Zero;

        /// <summary>
        /// Display buffer shared by both displays; it is allocated on start and set to null on
        /// stop, and the timer tick uses that null as a signal to do nothing.
        /// </summary>
        private double[] mWaveData;

        /// <summary>
        /// Output end points that passed the name filter, in the same order as the items of
        /// comboMonitorAudioDevice; GetSelectedMonitorDeviceId relies on the two indexes matching.
        /// </summary>
        private List<DeviceEntry> mOutputDevices = new List<DeviceEntry>();

        private void FormMain_Load(object? sender, EventArgs e)
        {
            // Load runs on the UI thread, so Current here is the context that OnPlayerStatus and
            // OnPlayerComplete later post to; it must be captured before any player can be
            // started.
            mSynchronizationContext = System.Threading.SynchronizationContext.Current;

            mProgressCallback = new NativeAudio.ProgressCallback(OnPlayerStatus);
            mCompleteCallback = new NativeAudio.CompleteCallback(OnPlayerComplete);
            mPlayMode = false;
            mWaveformDisplay.MatchLabels(StringTable.GetString56(), StringTable.GetString156());
            mSpectrumDisplay.MatchLabels(StringTable.GetString56(), StringTable.GetString156());

            mWaveformDisplay.Reset();
            mSpectrumDisplay.Reset();


            // Arms the one-time work in MainForm_Paint; the license dialog waits for the first
            // paint so that the main window is already visible behind it.
            mFirstPaint = true;
            mWindowText = GetWindowText();
            this.Text = mWindowText;
            UpdateDpiImages();
            // The order matters: InitAudioDevice sets the install label colour, and
            // DrawAudioDeviceEnableStateImage reads that colour further down to pick the mark.
            InitAudioDevice();
            InitAudioPlayDevice();
            InitOutputDeviceData(StringTable.GetString63());
            mCheckGain.Checked = false;
            // Gain controls start disabled to match the gain checkbox being cleared just
            // above.
            SetGainControlsEnabled(false);
            DrawAudioDeviceEnableStateImage();
            // Called directly with a dummy EventArgs so the gain hint label shows text for the
            // trackbar's starting value before the user moves it.
            TrackBarGain_ValueChanged(mTrackBarGain, new System.EventArgs());
        }

        private void MainForm_FormClosed(object? sender, FormClosedEventArgs e)
        {
        }

        private async void MainForm_Paint(object? sender, PaintEventArgs e)
        {
            // Only the first paint does anything. The flag is cleared before the await, so paints
            // that arrive while license validation is pending skip this block.
            if (mFirstPaint)
            {
                mFirstPaint = false;
                // An unlicensed user gets the registration flow, while a licensed user gets the
                // automatic device refresh when that setting is on; the two never both run on one
                // paint.
                if (AppServices.GetInstance().HasValidLicense() == false)
                {
                    ShowRegisterForm();
                }
                else if (AppServices.GetInstance().IsAutoRefreshDevices())
                {
                    // Not awaited; RefreshDevicesAsync yields first, so the refresh runs after
                    // this paint handler continues, and passing false suppresses the result
                    // message.
                    RefreshDevicesAsync(false);
                }

                CheckTrialExpiry();
                AppServices.GetInstance().ShowStartupNotice();

                if (AppServices.GetInstance().IsRegistryKeyPresent())
                {
                    // The handler is async void, so this await gives control back to the message
                    // loop; an exception from the validation would not return to any caller.
                    await AudioFileService.GetInstance().ValidateLicenseAsync(mPlayerWindowTitle);
                }
            }
        }

        private void InitAudioDevice()
        {
            string playDeviceName = StringTable.GetString63();
            // The ref string is filled with the device name on success and is then shown as the
            // label text.
            if (AppServices.GetInstance().TryFindVirtualDevice(ref playDeviceName))
            {
                mLabelInstallState.Text = playDeviceName;
                mLabelInstallState.ForeColor = SystemColors.ControlText;
                mButtonInstall.Visible = false;
            }
            else
            {
                // The red foreground is more than styling: DrawAudioDeviceEnableStateImage
                // compares this exact colour to choose between a red and a green mark.
                mLabelInstallState.ForeColor = System.Drawing.Color.Red;
                mLabelInstallState.Text = AppServices.GetInstance().GetResourceString(StringTable.GetString142());
                mButtonInstall.Visible = true;
            }
        }

        private void InitAudioPlayDevice()
        {
            // The three items are added in a fixed order that
            // ComboAudioPlayDevice_SelectedIndexChanged maps back by index (0, 1, 2), so the two
            // lists must be kept in step.
            mComboAudioPlayDevice.Items.Clear();
            string localString = AppServices.GetInstance().GetResourceString(StringTable.GetString172());
            string localFileString = AppServices.GetInstance().GetResourceString(StringTable.GetString173());
            string netString = AppServices.GetInstance().GetResourceString(StringTable.GetString174());
            mComboAudioPlayDevice.Items.Add(localString);
            mComboAudioPlayDevice.Items.Add(localFileString);
            mComboAudioPlayDevice.Items.Add(netString);
            mComboAudioPlayDevice.SelectedIndex = 0;

            // The mode is also set explicitly here, so the panels and mConnectionMode are right
            // even if setting SelectedIndex raises no change event.
            ChangeAudioPlayDevice(ConnectionMode.ByLocaLFile);
            SetUIState(true);
        }

        private void ChangeAudioPlayDevice(ConnectionMode selectType)
        {
            // Exactly one of the three source panels is made visible for each mode; an unknown
            // mode shows the local panel but is still stored as given.
            if (selectType == ConnectionMode.ByLocaLFile)
            {
                mLocalFilePlayControl.Visible = true;
                mScriptFilePlayControl.Visible = false;
                mInputVirtualMicPlayControl.Visible = false;
            }
            else if (selectType == ConnectionMode.ByScriptFile)
            {
                mLocalFilePlayControl.Visible = false;
                mScriptFilePlayControl.Visible = true;
                mInputVirtualMicPlayControl.Visible = false;
            }
            else if (selectType == ConnectionMode.ByNetwork)
            {
                mLocalFilePlayControl.Visible = false;
                mScriptFilePlayControl.Visible = false;
                mInputVirtualMicPlayControl.Visible = true;
            }
            else
            {
                mLocalFilePlayControl.Visible = true;
                mScriptFilePlayControl.Visible = false;
                mInputVirtualMicPlayControl.Visible = false;
            }
            // The stored mode decides which start and stop routines run next, so it has to be set
            // even when the panels were already in the right state.
            mConnectionMode = selectType;
        }

        /// <summary>
        /// Scale is the rounded DPI factor from UpdateDpiImages: 1 uses 16-pixel menu images, 2
        /// uses 24 and 3 uses 32, and any other value takes the final block.
        /// </summary>
        private void ApplyMenuImageScale(int scale)
        {
            if (scale == 1)
            {
                mMenuStrip.ImageScalingSize = new Size(16, 16);
                SetMenuImages(mMenuImageList16);
                SetToolMenuImages(mToolMenuImageList16);
                SetHelpMenuImages(mHelpMenuImageList16);
                return;
            }
            if (scale == 2)
            {
                mMenuStrip.ImageScalingSize = new Size(24, 24);
                SetMenuImages(mMenuImageList24);
                SetToolMenuImages(mToolMenuImageList24);
                SetHelpMenuImages(mHelpMenuImageList24);
                return;
            }
            if (scale == 3)
            {
                mMenuStrip.ImageScalingSize = new Size(32, 32);
                SetMenuImages(mMenuImageList32);
                SetToolMenuImages(mToolMenuImageList32);
                SetHelpMenuImages(mHelpMenuImageList32);
                return;
            }
            mMenuStrip.ImageScalingSize = new Size(32, 32);
            SetMenuImages(mMenuImageList16);
            SetToolMenuImages(mToolMenuImageList16);
            SetHelpMenuImages(mHelpMenuImageList16);
        }

        /// <summary>
        /// The image list indexes are positional: each list must hold its images in the order
        /// Start, Stop, Settings, Refresh, Install.
        /// </summary>
        private void SetMenuImages(ImageList imageList)
        {
            mMenuItemStart.Image = imageList.Images[0];
            mMenuItemStop.Image = imageList.Images[1];
            mMenuItemSettings.Image = imageList.Images[2];
            mMenuItemRefreshDevices.Image = imageList.Images[3];
            mMenuItemInstall.Image = imageList.Images[4];
        }

        /// <summary>
        /// Positional too: the help image lists must follow the order of the seven items assigned
        /// below.
        /// </summary>
        private void SetHelpMenuImages(ImageList imageList)
        {
            mMenuItemTutorials.Image = imageList.Images[0];
            mMenuItemHomePage.Image = imageList.Images[1];
            mMenuItemVisitWebsite.Image = imageList.Images[2];
            mMenuItemRegister.Image = imageList.Images[3];
            mMenuItemResetAudio.Image = imageList.Images[4];
            mMenuItemOrder.Image = imageList.Images[5];
            mMenuItemAbout.Image = imageList.Images[6];
        }

        /// <summary>
        /// The toolbar images run larger than the menu images: scale 1 gives 32 pixels, 2 gives 48,
        /// and 3 or more gives 64. All three toolbar lists must hold six images in the button order
        /// used below.
        /// </summary>
        private void ApplyToolbarImageScale(int scale)
        {
            ImageList imageList;
            if (scale == 1)
            {
                mToolStrip.ImageScalingSize = new Size(32, 32);
                imageList = mToolbarImageList32;
            }
            else if (scale == 2)
            {
                mToolStrip.ImageScalingSize = new Size(48, 48);
                imageList = mToolbarImageList48;
            }
            else if (scale == 3)
            {
                mToolStrip.ImageScalingSize = new Size(64, 64);
                imageList = mToolbarImageList64;
            }
            else
            {
                mToolStrip.ImageScalingSize = new Size(64, 64);
                imageList = mToolbarImageList64;
            }
            mToolButtonStart.Image = imageList.Images[0];
            mToolButtonStop.Image = imageList.Images[1];
            mToolButtonSettings.Image = imageList.Images[2];
            mToolButtonRegister.Image = imageList.Images[3];
            mToolButtonAbout.Image = imageList.Images[4];
            mToolButtonHomePage.Image = imageList.Images[5];
        }

        private void ApplyStatusImageScale(int scale)
        {
        }

        /// <summary>
        /// True means idle, with Start enabled and the source, file and gain inputs editable; false
        /// means playing, where only Stop is enabled and the source cannot change while the player
        /// holds it.
        /// </summary>
        private void SetUIState(bool canStart)
        {
            if (canStart)
            {
                mMenuItemStart.Enabled = true;
                mMenuItemStop.Enabled = false;
                mToolButtonStart.Enabled = true;
                mToolButtonStop.Enabled = false;
                mTextFileName.Enabled = true;
                comboMonitorAudioDevice.Enabled = true;
                mButtonBrowse.Enabled = true;
                mGroupBoxSource.Enabled = true;
                mGroupBoxGain.Enabled = true;
                string startText = AppServices.GetInstance().GetResourceString(StringTable.GetString180());
                mButtonStartStop.Text = startText;
            }
            else
            {
                mMenuItemStart.Enabled = false;
                mMenuItemStop.Enabled = true;
                mToolButtonStart.Enabled = false;
                mToolButtonStop.Enabled = true;
                mTextFileName.Enabled = false;
                comboMonitorAudioDevice.Enabled = false;
                mButtonBrowse.Enabled = false;
                mGroupBoxSource.Enabled = false;
                mGroupBoxGain.Enabled = false;
                string stopText = AppServices.GetInstance().GetResourceString(StringTable.GetString181());
                mButtonStartStop.Text = stopText;
            }
            // The volume trackbar stays enabled in both states because TrackBarVolume_ValueChanged
            // applies changes to a running player.
            mTrackBarVolume.Enabled = true;
        }

        private void OpenSettingForm()
        {
            new FormSettings().ShowDialog();
        }

        /// <summary>
        /// Returns 0 in every case; the result of the registration flow is not passed back.
        /// </summary>
        public int ResetAudio()
        {
            AppServices.GetInstance().StartRegistration();
            return 0;
        }

        /// <summary>
        /// The result means blocked, not authorized: a licensed user gets false, an unlicensed user
        /// whose trial has expired is prompted and gets true, and an unlicensed user still in trial
        /// gets false.
        /// </summary>
        private bool CheckAuthorization()
        {
            if (AppServices.GetInstance().HasValidLicense())
            {
                return false;
            }
            else if (AppServices.GetInstance().CheckTrialExpired())
            {
                string cap = AppServices.GetInstance().GetApplicationTitle();
                string text = AppServices.GetInstance().GetResourceString(StringTable.GetString182());
                string text2 = AppServices.GetInstance().GetResourceString(StringTable.GetString183());
                if (MessageBox.Show(text + Environment.NewLine + Environment.NewLine + text2, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    AppServices.GetInstance().StartRegistration();
                }
                // True is returned whatever the user answers, so even after registering from this
                // prompt the current start attempt is abandoned and must be retried.
                return true;
            }
            return false;
        }

        private void InstallAudioDeviceTool()
        {
            var f = new FormInstallAudioDevice();
            f.ShowDialog();
            // The device state is read again after the install dialog closes, so the label,
            // button and state mark show the result.
            InitAudioDevice();
            DrawAudioDeviceEnableStateImage();
        }

        /// <summary>
        /// Runs only for a licensed user. It takes the later of the last automatic check time and
        /// the current time, then compares it with updateIntervalDay converted to seconds (7 days
        /// gives 7 * 86400 = 604800).
        /// </summary>
        public void CheckTrialExpiry()
        {
            if (AppServices.GetInstance().HasValidLicense())
            {
                long lastCheckUpdateDate = AppServices.GetInstance().GetLastAutoCheckTime();
                long nowDate = AppServices.GetInstance().GetNowTimeSpan();
                long oldDate = lastCheckUpdateDate;
                if (nowDate > oldDate)
                {
                    oldDate = nowDate;
                }
                if (oldDate < AppServices.updateIntervalDay * 24 * 60 * 60)
                {
                    string cap = AppServices.GetInstance().GetApplicationTitle();
                    String informationStr = AppServices.GetInstance().GetResourceString(StringTable.GetString33());
                    // A Yes answer opens the update page; No leaves the rest of the startup
                    // sequence unchanged.
                    if (MessageBox.Show(informationStr, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        AppServices.GetInstance().OpenUpdateWeb();
                    }
                }
            }
        }

        private void InitOutputDeviceData(string monitorDeviceID)
        {
            // The list is rebuilt from scratch, so devices that have disappeared drop out and
            // their indexes shift; the selection is restored by ID in UpdateOutputDeviceComboItem.
            mOutputDevices.Clear();

            // The state StatusActive selects which end points to read; the keys are device IDs and
            // the values are display names.
            var outputDevices = DeviceRegistry.GetInstance().GetOutputEndPoints(DeviceRegistry.StatusActive);
            foreach (KeyValuePair<string/*device id*/, string /*name*/> item in outputDevices)
            {
                string deviceID = item.Key;
                string name = item.Value;
                // The filter is a case-insensitive substring test on the display name, so any end
                // point whose name contains AppServices.deviceFilter never reaches the list or the
                // combo.
                if (name.Contains(AppServices.deviceFilter, StringComparison.OrdinalIgnoreCase) == false)
                {
                    DeviceEntry newItem = new DeviceEntry();
                    newItem.mID = deviceID;
                    newItem.mItemName = name;
                    mOutputDevices.Add(newItem);
                }
            }

            // The combo is refilled from mOutputDevices in list order, which keeps combo indexes
            // equal to list indexes.
            UpdateOutputDeviceComboItem(monitorDeviceID);
        }

        /// <summary>
        /// The device matching the given ID is reselected. For example, if that ID now sits at
        /// index 2, item 2 is selected; if it is absent or at index 0, item 0 is selected; with an
        /// empty list the combo keeps no selection (-1).
        /// </summary>
        private void UpdateOutputDeviceComboItem(string monitorDeviceID)
        {
            int selectIndex = -1;
            comboMonitorAudioDevice.Items.Clear();
            foreach (var item in mOutputDevices)
            {
                int addIndex = comboMonitorAudioDevice.Items.Add(item.mItemName);
                if (monitorDeviceID == item.mID)
                {
                    selectIndex = addIndex;
                }
            }
            if (selectIndex > 0)
            {
                comboMonitorAudioDevice.SelectedIndex = selectIndex;
            }
            else if (comboMonitorAudioDevice.Items.Count > 0)
            {
                comboMonitorAudioDevice.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Both ByLocaLFile and ByNetwork were started through StartPlayAtDefaultMode, so they
        /// share the default teardown; ByScriptFile has its own, and any other mode reports -1.
        /// </summary>
        private void StopPlay()
        {
            int retValue = 0;
            if (mConnectionMode == ConnectionMode.ByLocaLFile)
            {
                retValue = StopPlayAtDefaultMode();
            }
            else if (mConnectionMode == ConnectionMode.ByNetwork)
            {
                retValue = StopPlayAtDefaultMode();
            }
            else if (mConnectionMode == ConnectionMode.ByScriptFile)
            {
                retValue = StopPlayAtScriptMode();
            }
            else
            {
                retValue = -1;
            }
            // Only a fully successful teardown resets the UI. On a nonzero code the window stays
            // in its playing state and shows that code, so the user can try Stop again.
            if (retValue == 0)
            {
                mInPlayMode = false;
                SetUIState(true);
                // The timer is stopped before the buffer is cleared in RemoveMonitorFFT; any tick
                // still queued then finds mWaveData null and returns.
                mPlayingTimer.Enabled = false;

                mWaveformDisplay.Reset();
                mSpectrumDisplay.Reset();
                RemoveMonitorFFT();
            }
            else
            {
                string errorString = string.Format(AppServices.GetInstance().GetResourceString(StringTable.GetString187()), retValue);
                AppServices.GetInstance().ShowMessage(errorString);
            }
        }

        /// <summary>
        /// The setup runs as a ladder in which each step runs only if the one before returned 0,
        /// and the first nonzero code is returned. The order is: ClearDeviceBuffer,
        /// CreateTransferInstance, InitDevice, the progress and complete callbacks, SetSoundEffect
        /// with the formatted volume, OpenDevice on the source string and StartCapture.
        /// </summary>
        private int StartPlayAtDefaultMode(string fileName, bool repeat, double volume)
        {
            int retValue = NativeAudio.ClearDeviceBuffer();
            if (retValue == 0)
            {
                IntPtr newPlayer = NativeAudio.CreateTransferInstance(NativeAudio.DefaultInstanceType);
                retValue = NativeAudio.InitDevice(newPlayer);
                if (retValue == 0)
                {
                    retValue = NativeAudio.SetProgressCallback(newPlayer, mProgressCallback);
                    if (retValue == 0)
                    {
                        retValue = NativeAudio.SetCompleteCallback(newPlayer, mCompleteCallback);
                        if (retValue == 0)
                        {
                            string options = string.Format(StringTable.GetString188(), volume);
                            retValue = NativeAudio.SetSoundEffect(newPlayer, repeat, options);
                            if (retValue == 0)
                            {
                                // The source string and its length in UTF-16 characters are passed
                                // together.
                                retValue = NativeAudio.OpenDevice(newPlayer, fileName, fileName.Length);
                                if (retValue == 0)
                                {
                                    // Passing 0 and 0 as the range is how default mode starts;
                                    // script mode passes a real range here instead.
                                    retValue = NativeAudio.StartCapture(newPlayer, 0d, 0d);
                                    if (retValue == 0)
                                    {
                                        // The handle is stored only after StartCapture succeeds, so
                                        // mPlayer never points at a half-set-up player. If a later
                                        // step fails, the steps that succeeded are undone and the
                                        // new handle is freed here.
                                        mPlayer = newPlayer;
                                        return 0;
                                    }
                                    // Reached only when StartCapture fails after OpenDevice
                                    // succeeded, so the open is undone before falling through to
                                    // the uninit and free steps below.
                                    NativeAudio.CloseDevice(newPlayer);
                                }
                            }
                        }
                    }
                    // Reached when any step from the callbacks through OpenDevice fails, or after
                    // the close above; the device is uninitialised only when InitDevice had
                    // succeeded.
                    NativeAudio.UninitDevice(newPlayer);
                }
                // Every path that created the instance but did not store it in mPlayer frees it
                // here; if ClearDeviceBuffer fails, no instance is created at all.
                NativeAudio.FreeTransferInstance(newPlayer);
            }
            return retValue;
        }

        private int StopPlayAtDefaultMode()
        {
            IntPtr player = mPlayer;
            if (player == IntPtr.Zero)
            {
                // A stop with no player ever started returns -1, which StopPlay reports as an
                // error code.
                return -1;
            }
            // Teardown runs in a fixed order: StopCapture, CloseDevice, UninitDevice,
            // FreeTransferInstance, then ClearDeviceBuffer. It halts at the first nonzero result
            // and returns that code.
            int retValue = NativeAudio.StopCapture(player);
            if (retValue == 0)
            {
                retValue = NativeAudio.CloseDevice(player);
                if (retValue == 0)
                {
                    retValue = NativeAudio.UninitDevice(player);
                    if (retValue == 0)
                    {
                        // mPlayer is not cleared after FreeTransferInstance, so it keeps the old
                        // handle value until the next successful start replaces it.
                        retValue = NativeAudio.FreeTransferInstance(player);
                        if (retValue == 0)
                        {
                            retValue = NativeAudio.ClearDeviceBuffer();
                            if (retValue == 0)
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Mirrors StartPlayAtDefaultMode step for step, including the same unwinding on failure.
        /// It differs only in using AlternateInstanceType and passing the begin and end range to
        /// StartCapture; StartPlay gives 0 and the file length.
        /// </summary>
        private int StartPlayAtScriptMode(string fileName, double begin, double end, bool repeat, double volume)
        {
            int retValue = NativeAudio.ClearDeviceBuffer();
            if (retValue == 0)
            {
                IntPtr newPlayer = NativeAudio.CreateTransferInstance(NativeAudio.AlternateInstanceType);
                retValue = NativeAudio.InitDevice(newPlayer);
                if (retValue == 0)
                {
                    retValue = NativeAudio.SetProgressCallback(newPlayer, mProgressCallback);
                    if (retValue == 0)
                    {
                        retValue = NativeAudio.SetCompleteCallback(newPlayer, mCompleteCallback);
                        if (retValue == 0)
                        {
                            string options = string.Format(StringTable.GetString188(), volume);
                            retValue = NativeAudio.SetSoundEffect(newPlayer, repeat, options);
                            if (retValue == 0)
                            {
                                retValue = NativeAudio.OpenDevice(newPlayer, fileName, fileName.Length);
                                if (retValue == 0)
                                {
                                    retValue = NativeAudio.StartCapture(newPlayer, begin, end);
                                    if (retValue == 0)
                                    {
                                        mPlayer = newPlayer;
                                        return 0;
                                    }
                                    NativeAudio.CloseDevice(newPlayer);
                                }
                            }
                        }
                    }
                    NativeAudio.UninitDevice(newPlayer);
                }
                NativeAudio.FreeTransferInstance(newPlayer);
            }
            return retValue;
        }

        /// <summary>
        /// Same teardown order and the same stop-at-first-failure rule as StopPlayAtDefaultMode;
        /// mPlayer is likewise left holding the freed handle.
        /// </summary>
        private int StopPlayAtScriptMode()
        {
            IntPtr player = mPlayer;
            if (player == IntPtr.Zero)
            {
                return -1;
            }
            int retValue = NativeAudio.StopCapture(player);
            if (retValue == 0)
            {
                retValue = NativeAudio.CloseDevice(player);
                if (retValue == 0)
                {
                    retValue = NativeAudio.UninitDevice(player);
                    if (retValue == 0)
                    {
                        retValue = NativeAudio.FreeTransferInstance(player);
                        if (retValue == 0)
                        {
                            retValue = NativeAudio.ClearDeviceBuffer();
                            if (retValue == 0)
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Only status is forwarded; begin and end are not used. The boxed int is unboxed in
        /// OnPlayerStatusChanged.
        /// </summary>
        private void OnPlayerStatus(int status, long begin, long end)
        {
            if (mSynchronizationContext != null)
            {
                // Native progress callbacks may arrive on a non-UI thread, so the status is posted
                // to the captured context rather than touching controls here. If Load never ran
                // and the context is null, the status is dropped.
                mSynchronizationContext.Post(new SendOrPostCallback(OnPlayerStatusChanged), status);
            }
        }

        private void OnPlayerComplete(int value)
        {
            if (mSynchronizationContext != null)
            {
                // The completion is posted to the UI thread like the status; with no captured
                // context it is dropped.
                mSynchronizationContext.Post(new SendOrPostCallback(OnPlaybackFinished), value);
            }
        }

        /// <summary>
        /// Enables or disables the gain trackbar together with the three labels that describe it,
        /// so they never drift apart.
        /// </summary>
        private void SetGainControlsEnabled(bool enabled)
        {
            mTrackBarGain.Enabled = enabled;
            mLabelVolume.Enabled = enabled;
            mLabelMicVolumeHint.Enabled = enabled;
            mLabelVolumeValue.Enabled = enabled;
        }

        private void ComboAudioPlayDevice_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // An index of -1 (no selection) matches none of the branches and keeps the ByLocaLFile
            // default.
            ConnectionMode selectType = ConnectionMode.ByLocaLFile;
            int selectIndex = mComboAudioPlayDevice.SelectedIndex;
            if (selectIndex == 0)
            {
                selectType = ConnectionMode.ByLocaLFile;
            }
            else if (selectIndex == 1)
            {
                selectType = ConnectionMode.ByScriptFile;
            }
            else if (selectIndex == 2)
            {
                selectType = ConnectionMode.ByNetwork;
            }
            ChangeAudioPlayDevice(selectType);
        }

        private void FormMain_DpiChanged(object? sender, DpiChangedEventArgs e)
        {
            UpdateDpiImages();
        }

        private void ToolStart_Click(object? sender, EventArgs e)
        {
            StartPlay();
        }

        private void ToolStop_Click(object? sender, EventArgs e)
        {
            StopPlay();
        }

        private void ToolSettings_Click(object? sender, EventArgs e)
        {
            OpenSettingForm();
        }

        private void ToolRegister_Click(object? sender, EventArgs e)
        {
            ShowRegisterForm();
        }

        private void ToolAbout_Click(object? sender, EventArgs e)
        {
            ShowAboutForm();
        }

        private void ToolHomePage_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenHomePageWeb();
        }

        private void MenuStart_Click(object? sender, EventArgs e)
        {
            StartPlay();
        }

        private void MenuStop_Click(object? sender, EventArgs e)
        {
            StopPlay();
        }

        private void MenuExit_Click(object? sender, EventArgs e)
        {
            this.Close();
        }

        private void MenuSettings_Click(object? sender, EventArgs e)
        {
            OpenSettingForm();
        }

        private void MenuVisitWebsite_Click(object? sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(StringTable.GetString189(), StringTable.GetString190());
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        private void MenuHelp_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTutorialsWeb();
        }

        private void MenuLike_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenFaceBookWeb();
        }

        private void MenuTapVocal_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTapVocalWeb();
        }

        private void MenuTapMP3_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTapMP3Web();
        }

        private void MenuTapMP3Conv_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTapMConvertWeb();
        }

        private void MenuTapMP3RD_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTapMP3RDWeb();
        }

        private void MenuTapBlue_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTapBlueVocalWeb();
        }

        private void MenuTapMDSound_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTapMDSoundWeb();
        }

        private void MenuTapVSound_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTapVSoundWeb();
        }

        private void MenuTapVideoConv_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTapVideoConvertWeb();
        }

        private void MenuTapVideoDownloader_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenTapVideoDownLoadWeb();
        }

        private void MenuCheckUpdate_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().CheckUpdate();
        }

        private void MenuCheckPlayListUpdate_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().CheckPlayListUpdate();
        }

        private void MenuResetAudio_Click(object? sender, EventArgs e)
        {
            ResetAudio();
        }

        private void MenuRegister_Click(object? sender, EventArgs e)
        {
            ShowRegisterForm();
        }

        private void MenuAbout_Click(object? sender, EventArgs e)
        {
            ShowAboutForm();
        }

        private void MenuOrder_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenOrderWeb();
        }

        private void MenuVisitPlaylistWeb_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenplaylistWeb();
        }

        private void MenuHomePage_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenHomePageWeb();
        }

        private void MenuRefreshDevices_Click(object? sender, EventArgs e)
        {
            RefreshDevicesAsync(true);
        }

        /// <summary>
        /// The single button toggles on mInPlayMode, stopping a live player or starting a new one;
        /// the authorization check runs before either.
        /// </summary>
        private void StopAndPlayButton_Click(object? sender, EventArgs e)
        {
            if (CheckAuthorization())
            {
                return;
            }
            if (mInPlayMode)
            {
                StopPlay();
                return;
            }
            StartPlay();
        }

        /// <summary>
        /// Three hint texts are chosen by comparing the gain value with 100: one below, one above
        /// and one at exactly 100, the last taking no number.
        /// </summary>
        private void TrackBarGain_ValueChanged(object? sender, EventArgs e)
        {
            string textString = StringTable.GetString63();
            int value = mTrackBarGain.Value;
            if (value < 100)
            {
                textString = string.Format(AppServices.GetInstance().GetResourceString(StringTable.GetString191()), value * 1.0f / 100 * 100);
            }
            else if (value > 100)
            {
                textString = string.Format(AppServices.GetInstance().GetResourceString(StringTable.GetString192()), value * 1.0f / 100 * 100);
            }
            else
            {
                textString = string.Format(AppServices.GetInstance().GetResourceString(StringTable.GetString193()));
            }
            mLabelMicVolumeHint.Text = textString;
        }

        private void CheckGain_CheckedChanged(object? sender, EventArgs e)
        {
            // For an unlicensed user, ticking the box shows the registration prompt and the box is
            // then unticked, so gain cannot be switched on without a license; unticking never
            // prompts.
            bool checkResult = mCheckGain.Checked;
            if (AppServices.GetInstance().HasValidLicense() == false)
            {
                if (checkResult == true)
                {
                    string cap = AppServices.GetInstance().GetApplicationTitle();
                    string text = AppServices.GetInstance().GetResourceString(StringTable.GetString194());
                    if (MessageBox.Show(text, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                    {
                        AppServices.GetInstance().StartRegistration();
                    }
                    // Setting Checked here makes the box's CheckedChanged fire again with false,
                    // which goes through the normal path and disables the gain controls.
                    mCheckGain.Checked = false;
                    return;
                }
            }
            if (checkResult == true)
            {
                SetGainControlsEnabled(true);
                return;
            }
            SetGainControlsEnabled(false);
        }

        private void ButtonInstall_Click(object? sender, EventArgs e)
        {
            InstallAudioDeviceTool();
        }

        private void MenuInstall_Click(object? sender, EventArgs e)
        {
            InstallAudioDeviceTool();
        }

        private void ButtonDeviceSettings_Click(object? sender, EventArgs e)
        {
            ShowAudioDeviceSettings();
        }

        private void ButtonOrder_Click(object? sender, EventArgs e)
        {
            AppServices.GetInstance().OpenOrderWeb();
        }

        /// <summary>
        /// For example, volume trackbar 80 with gain ticked at 150 gives 0.8 * 150 / 100 = 1.2;
        /// with gain unticked the result stays 0.8.
        /// </summary>
        private double GetPlayVolume()
        {
            // The volume trackbar gives 0 to 1; with the gain option on, the gain percentage
            // scales it further.
            double volume = mTrackBarVolume.Value / 100.0;
            if (mCheckGain.Checked)
            {
                // The gain trackbar is read only while the box is ticked, so its value has no
                // effect otherwise even though the control keeps it.
                volume = volume * mTrackBarGain.Value / 100.0;
            }
            return volume;
        }

        /// <summary>
        /// Relies on the combo index matching mOutputDevices; with no selection or an index out of
        /// range, the GetString63 fallback is returned instead of a device ID.
        /// </summary>
        private string GetSelectedMonitorDeviceId()
        {
            int index = comboMonitorAudioDevice.SelectedIndex;
            if (index >= 0 && index < mOutputDevices.Count)
            {
                return mOutputDevices[index].mID;
            }
            return StringTable.GetString63();
        }

        private void StartPlay()
        {
            // The same check as the Start/Stop button, so the menu and toolbar cannot pass it.
            if (CheckAuthorization())
            {
                return;
            }
            int retValue;
            if (mConnectionMode == ConnectionMode.ByScriptFile)
            {
                string fileName = mTextFileName.Text;
                // The whole file is played: the range runs from 0 to AudioInfo.GetFileLength of
                // the name in the text box, with repeat off.
                retValue = StartPlayAtScriptMode(fileName, 0d, AudioInfo.GetFileLength(fileName), false, GetPlayVolume());
            }
            else if (mConnectionMode == ConnectionMode.ByNetwork)
            {
                // In network mode, the ID of the selected monitor output device is what gets
                // passed as the source to OpenDevice.
                retValue = StartPlayAtDefaultMode(GetSelectedMonitorDeviceId(), false, GetPlayVolume());
            }
            else
            {
                // The empty source is the default recording device.
                retValue = StartPlayAtDefaultMode(StringTable.GetString63(), false, GetPlayVolume());
            }
            // A new display buffer is made only after a successful start, and the timer is enabled
            // last, so the first tick always finds both mWaveData and mPlayer set.
            if (retValue == 0)
            {
                mInPlayMode = true;
                SetUIState(false);
                mWaveData = new double[BuffInouteSampleCount];
                mPlayingTimer.Enabled = true;
            }
            else
            {
                string errorString = string.Format(AppServices.GetInstance().GetResourceString(StringTable.GetString187()), retValue);
                AppServices.GetInstance().ShowMessage(errorString);
            }
        }

        private void PlayingTimer_Tick(object? sender, EventArgs e)
        {
            // Guards against ticks that arrive after a stop, or before a start has completed.
            if (mWaveData == null || mPlayer == IntPtr.Zero)
            {
                return;
            }
            // Both displays receive the same array instance, which is overwritten on every tick; a
            // nonzero read leaves the previous samples on screen.
            if (NativeAudio.ReadDisplayData(mPlayer, mWaveData, mWaveData.Length) == 0)
            {
                mWaveformDisplay.Samples = mWaveData;
                mSpectrumDisplay.Samples = mWaveData;
                mWaveformDisplay.Invalidate();
                mSpectrumDisplay.Invalidate();
            }
        }

        private void ButtonBrowse_Click(object? sender, EventArgs e)
        {
            // Cancelling the dialog leaves the file name and both info labels unchanged.
            if (mOpenFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string fileName = mOpenFileDialog.FileName;
            mTextFileName.Text = fileName;
            // The length, sample rate and channel count are each read from the file separately
            // when it is chosen; the format labels are not refreshed if the file changes later.
            mLabelFileLength.Text = string.Format(AppServices.GetInstance().GetResourceString(StringTable.GetString260()), AudioInfo.GetFileLength(fileName));
            mLabelFileFormat.Text = string.Format(AppServices.GetInstance().GetResourceString(StringTable.GetString261()), AudioInfo.GetSampleRate(fileName), AudioInfo.GetChannelCount(fileName));
        }

        private void TrackBarVolume_ValueChanged(object? sender, EventArgs e)
        {
            // A running player takes the new volume at once.
            if (mInPlayMode && mPlayer != IntPtr.Zero)
            {
                // Repeat is sent as false, matching the value StartPlay always uses, so a live
                // volume change does not alter looping.
                string options = string.Format(StringTable.GetString188(), GetPlayVolume());
                NativeAudio.SetSoundEffect(mPlayer, false, options);
            }
        }

        private void OnPlayerStatusChanged(object? state)
        {
            // The position is treated as seconds: 125 becomes minutes 125 / 60 = 2 and seconds 125
            // % 60 = 5.
            mCurrentPosition = (int)state;
            mPositionDisplay.Text = string.Format(StringTable.GetString262(), mCurrentPosition / 60, mCurrentPosition % 60);
        }

        private void OnPlaybackFinished(object? state)
        {
            // The player has played to the end.
            if (mInPlayMode)
            {
                StopPlay();
            }
        }

        /// <summary>
        /// Drops the display buffer and shows position 0 and 0; StopPlay calls it after disabling
        /// the timer.
        /// </summary>
        private void RemoveMonitorFFT()
        {
            mWaveData = null;
            mCurrentPosition = 0;
            mPositionDisplay.Text = string.Format(StringTable.GetString262(), 0, 0);
        }

        private async void RefreshDevicesAsync(bool showResult)
        {
            // Returns to the caller first; the refresh runs from the message loop.
            await System.Threading.Tasks.Task.Yield();
            InitAudioDevice();
            // The current selection's ID is read before the list is rebuilt, so the same monitor
            // device stays selected if it still exists.
            InitOutputDeviceData(GetSelectedMonitorDeviceId());
            DrawAudioDeviceEnableStateImage();
            if (showResult)
            {
                // Only the menu command asks for this message, which reports how many output
                // devices passed the filter.
                AppServices.GetInstance().ShowMessage(string.Format(AppServices.GetInstance().GetResourceString(StringTable.GetString263()), mOutputDevices.Count));
            }
        }

        private void UpdateDpiImages()
        {
            int scale;
            using (Graphics graphics = CreateGraphics())
            {
                // DpiX is divided by 96 and rounded to the nearest whole number, with ties going
                // to the even neighbour. For example, 96 gives 1, 120 (1.25) gives 1, 144 (1.5)
                // gives 2 and 192 gives 2; Math.Max keeps the result at least 1.
                scale = Math.Max(1, (int)Math.Round(graphics.DpiX / 96f));
            }
            ApplyMenuImageScale(scale);
            ApplyToolbarImageScale(scale);
            ApplyStatusImageScale(scale);
        }

        /// <summary>
        /// Positional like the other image setters: each tool menu list must hold its four images
        /// in the order CheckUpdate, CheckPlayListUpdate, PlaylistWeb, MoreProducts.
        /// </summary>
        private void SetToolMenuImages(ImageList imageList)
        {
            mMenuItemCheckUpdate.Image = imageList.Images[0];
            mMenuItemCheckPlayListUpdate.Image = imageList.Images[1];
            mMenuItemPlaylistWeb.Image = imageList.Images[2];
            mMenuItemMoreProducts.Image = imageList.Images[3];
        }

        private string GetWindowText()
        {
            string title = AppServices.GetInstance().GetApplicationTitle();
            // An unlicensed build wraps the title in a format string; ShowRegisterForm calls this
            // again so the title follows the license state after registration.
            if (AppServices.GetInstance().HasValidLicense() == false)
            {
                title = string.Format(AppServices.GetInstance().GetResourceString(StringTable.GetString264()), title);
            }
            return title;
        }

        /// <summary>
        /// A green mark when the virtual device is installed, a red one when it is not.
        /// </summary>
        private void DrawAudioDeviceEnableStateImage()
        {
            // A new 16x16 bitmap is drawn on each call with a 12-pixel circle inset by 2 pixels.
            // The colour depends only on whether InitAudioDevice left the install label red, so
            // InitAudioDevice must run first.
            Bitmap image = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(image))
            using (Brush brush = new SolidBrush(mLabelInstallState.ForeColor == Color.Red ? Color.Red : Color.LimeGreen))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.FillEllipse(brush, 2, 2, 12, 12);
            }
            mLabelDevice.Image = image;
            mLabelDevice.ImageAlign = ContentAlignment.MiddleLeft;
            mLabelDevice.TextAlign = ContentAlignment.MiddleRight;
        }

        private void ShowRegisterForm()
        {
            // The title is rebuilt after the registration flow returns, so a new license shows at
            // once without a restart.
            AppServices.GetInstance().StartRegistration();
            mWindowText = GetWindowText();
            this.Text = mWindowText;
        }

        private void ShowAboutForm()
        {
            new FormAbout().ShowDialog(this);
        }

        private void ShowAudioDeviceSettings()
        {
            // A Win32Exception from the launch is caught and dropped, so a failed launch shows
            // nothing; MenuVisitWebsite_Click does the same.
            try
            {
                System.Diagnostics.Process.Start(StringTable.GetString189(), StringTable.GetString265());
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        /// <summary>
        /// A player that is still playing is stopped and released, then the designer component
        /// container is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A live player is stopped only on an explicit dispose. Because this goes through
            // StopPlay, a failed teardown can still show its error message while the form is
            // closing.
            if (disposing && mInPlayMode)
            {
                StopPlay();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
