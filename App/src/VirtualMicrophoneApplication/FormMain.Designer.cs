using System;
using System.Drawing;
using System.Windows.Forms;
using App.Startup;
using App.Strings;

namespace VirtualMicrophoneApplication
{
    public partial class FormMain
    {
        private SelraRex.WaveChart mWaveformDisplay;
        private SelraRex.WaveChart mSpectrumDisplay;
        private SevenSegmentDisplay mPositionDisplay;
        private Button mButtonDeviceSettings;
        private Button mButtonOrder;

        public FormMain()
        {
            InitializeComponent();
            // Mono's Form has no DpiChanged event, so it is subscribed only where it exists.
            if (typeof(Form).GetEvent(nameof(DpiChanged)) != null)
            {
                SubscribeDpiChanged();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SubscribeDpiChanged()
        {
            this.DpiChanged += new DpiChangedEventHandler(FormMain_DpiChanged);
        }

        /// <summary>
        /// Fills an image list with blank placeholder images of its size.
        /// </summary>
        private static ImageList CreateImageList(System.ComponentModel.IContainer container, int size, int count)
        {
            ImageList imageList = new ImageList(container);
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(size, size);
            for (int i = 0; i < count; i++)
            {
                imageList.Images.Add(new Bitmap(size, size));
            }
            return imageList;
        }

        private static T Place<T>(Control parent, T control, int x, int y, int width, int height) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            parent.Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.mMenuStrip = new MenuStrip();
            this.mMenuItemFile = new ToolStripMenuItem();
            this.mMenuItemStart = new ToolStripMenuItem();
            this.mMenuItemStop = new ToolStripMenuItem();
            this.mMenuSeparator1 = new ToolStripSeparator();
            this.mMenuItemSettings = new ToolStripMenuItem();
            this.mMenuItemTools = new ToolStripMenuItem();
            this.mMenuItemRefreshDevices = new ToolStripMenuItem();
            this.mMenuItemCheckUpdate = new ToolStripMenuItem();
            this.mMenuItemCheckPlayListUpdate = new ToolStripMenuItem();
            this.mMenuItemPlaylistWeb = new ToolStripMenuItem();
            this.mMenuItemMoreProducts = new ToolStripMenuItem();
            this.mMenuItemAudioProducts = new ToolStripMenuItem();
            this.mMenuSeparator2 = new ToolStripSeparator();
            this.mMenuItemRecordingProducts = new ToolStripMenuItem();
            this.mMenuSeparator3 = new ToolStripSeparator();
            this.mMenuItemTapVocal = new ToolStripMenuItem();
            this.mMenuItemTapMP3 = new ToolStripMenuItem();
            this.mMenuItemTapMP3Conv = new ToolStripMenuItem();
            this.mMenuSeparator4 = new ToolStripSeparator();
            this.mMenuItemTapMP3RD = new ToolStripMenuItem();
            this.mMenuItemTapBlue = new ToolStripMenuItem();
            this.mMenuItemTapMDSound = new ToolStripMenuItem();
            this.mMenuSeparator5 = new ToolStripSeparator();
            this.mMenuItemTapVSound = new ToolStripMenuItem();
            this.mMenuItemTapVideoConv = new ToolStripMenuItem();
            this.mMenuItemTapVideoDownloader = new ToolStripMenuItem();
            this.mMenuItemVideoProducts = new ToolStripMenuItem();
            this.mMenuItemHelp = new ToolStripMenuItem();
            this.mMenuItemTutorials = new ToolStripMenuItem();
            this.mMenuItemHomePage = new ToolStripMenuItem();
            this.mMenuItemLike = new ToolStripMenuItem();
            this.mMenuItemVisitWebsite = new ToolStripMenuItem();
            this.mMenuItemRegister = new ToolStripMenuItem();
            this.mMenuItemResetAudio = new ToolStripMenuItem();
            this.mMenuItemOrder = new ToolStripMenuItem();
            this.mMenuItemAbout = new ToolStripMenuItem();
            this.mMenuItemInstall = new ToolStripMenuItem();
            this.mMenuSeparator6 = new ToolStripSeparator();
            this.mMenuItemExit = new ToolStripMenuItem();
            this.mToolStrip = new ToolStrip();
            this.mToolButtonStart = new ToolStripButton();
            this.mToolButtonStop = new ToolStripButton();
            this.mToolSeparator1 = new ToolStripSeparator();
            this.mToolButtonSettings = new ToolStripButton();
            this.mToolButtonRegister = new ToolStripButton();
            this.mToolSeparator2 = new ToolStripSeparator();
            this.mToolButtonAbout = new ToolStripButton();
            this.mToolButtonHomePage = new ToolStripButton();
            this.mStatusStrip = new StatusStrip();
            this.mLabelStatus = new Label();
            this.mGroupBoxInstall = new GroupBox();
            this.mLabelDevice = new Label();
            this.mLabelInstallState = new Label();
            this.mButtonInstall = new Button();
            this.mLinkLabelInstall = new LinkLabel();
            this.mButtonDeviceSettings = new Button();
            this.mGroupBoxSource = new GroupBox();
            this.mLabelPlayDevice = new Label();
            this.mComboAudioPlayDevice = new ComboBox();
            this.mLocalFilePlayControl = new GroupBox();
            this.mLabelDefaultDeviceHint = new Label();
            this.mScriptFilePlayControl = new GroupBox();
            this.mLabelFile = new Label();
            this.mTextFileName = new TextBox();
            this.mButtonBrowse = new Button();
            this.mLabelFileLength = new Label();
            this.mLabelFileFormat = new Label();
            this.mInputVirtualMicPlayControl = new GroupBox();
            this.mLabelMonitorDevice = new Label();
            this.comboMonitorAudioDevice = new ComboBox();
            this.mLabelMonitorDeviceHint = new Label();
            this.mGroupBoxDevice = new GroupBox();
            this.mTrackBarVolume = new TrackBar();
            this.mGroupBoxGain = new GroupBox();
            this.mCheckGain = new CheckBox();
            this.mLabelVolume = new Label();
            this.mTrackBarGain = new TrackBar();
            this.mLabelVolumeValue = new Label();
            this.mLabelMicVolumeHint = new Label();
            this.mButtonOrder = new Button();
            this.mButtonStartStop = new Button();
            this.mPositionDisplay = new SevenSegmentDisplay();
            this.mWaveformDisplay = new SelraRex.WaveChart();
            this.mSpectrumDisplay = new SelraRex.WaveChart();
            this.mOpenFileDialog = new OpenFileDialog();
            this.mPlayingTimer = new System.Windows.Forms.Timer(this.components);
            this.mDeviceTimer = new System.Windows.Forms.Timer(this.components);
            this.mMenuImageList16 = CreateImageList(this.components, 16, 5);
            this.mMenuImageList24 = CreateImageList(this.components, 24, 5);
            this.mMenuImageList32 = CreateImageList(this.components, 32, 5);
            this.mToolMenuImageList16 = CreateImageList(this.components, 16, 4);
            this.mToolMenuImageList24 = CreateImageList(this.components, 24, 4);
            this.mToolMenuImageList32 = CreateImageList(this.components, 32, 4);
            this.mToolbarImageList32 = CreateImageList(this.components, 32, 6);
            this.mToolbarImageList48 = CreateImageList(this.components, 48, 6);
            this.mToolbarImageList64 = CreateImageList(this.components, 64, 6);
            this.mHelpMenuImageList16 = CreateImageList(this.components, 16, 7);
            this.mHelpMenuImageList24 = CreateImageList(this.components, 24, 7);
            this.mHelpMenuImageList32 = CreateImageList(this.components, 32, 7);
            this.SuspendLayout();
            // 
            // mMenuStrip: File, Tools (with the product pages), Help
            // 
            this.mMenuStrip.Items.AddRange(new ToolStripItem[] { this.mMenuItemFile, this.mMenuItemTools, this.mMenuItemHelp });
            this.mMenuItemFile.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItemStart, this.mMenuItemStop, this.mMenuSeparator1, this.mMenuItemSettings, this.mMenuItemRefreshDevices, this.mMenuItemInstall, this.mMenuSeparator6, this.mMenuItemExit });
            this.mMenuItemTools.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItemCheckUpdate, this.mMenuItemCheckPlayListUpdate, this.mMenuSeparator2, this.mMenuItemPlaylistWeb, this.mMenuSeparator3, this.mMenuItemMoreProducts });
            this.mMenuItemMoreProducts.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItemAudioProducts, this.mMenuSeparator4, this.mMenuItemRecordingProducts, this.mMenuSeparator5, this.mMenuItemVideoProducts });
            this.mMenuItemAudioProducts.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItemTapVocal, this.mMenuItemTapMP3, this.mMenuItemTapMP3Conv });
            this.mMenuItemRecordingProducts.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItemTapMP3RD, this.mMenuItemTapBlue, this.mMenuItemTapMDSound });
            this.mMenuItemVideoProducts.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItemTapVSound, this.mMenuItemTapVideoConv, this.mMenuItemTapVideoDownloader });
            this.mMenuItemHelp.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItemTutorials, this.mMenuItemHomePage, this.mMenuItemLike, this.mMenuItemVisitWebsite, this.mMenuItemRegister, this.mMenuItemResetAudio, this.mMenuItemOrder, this.mMenuItemAbout });
            this.mMenuItemStart.Click += new EventHandler(MenuStart_Click);
            this.mMenuItemStop.Click += new EventHandler(MenuStop_Click);
            this.mMenuItemSettings.Click += new EventHandler(MenuSettings_Click);
            this.mMenuItemRefreshDevices.Click += new EventHandler(MenuRefreshDevices_Click);
            this.mMenuItemInstall.Click += new EventHandler(MenuInstall_Click);
            this.mMenuItemExit.Click += new EventHandler(MenuExit_Click);
            this.mMenuItemCheckUpdate.Click += new EventHandler(MenuCheckUpdate_Click);
            this.mMenuItemCheckPlayListUpdate.Click += new EventHandler(MenuCheckPlayListUpdate_Click);
            this.mMenuItemPlaylistWeb.Click += new EventHandler(MenuVisitPlaylistWeb_Click);
            this.mMenuItemTapVocal.Click += new EventHandler(MenuTapVocal_Click);
            this.mMenuItemTapMP3.Click += new EventHandler(MenuTapMP3_Click);
            this.mMenuItemTapMP3Conv.Click += new EventHandler(MenuTapMP3Conv_Click);
            this.mMenuItemTapMP3RD.Click += new EventHandler(MenuTapMP3RD_Click);
            this.mMenuItemTapBlue.Click += new EventHandler(MenuTapBlue_Click);
            this.mMenuItemTapMDSound.Click += new EventHandler(MenuTapMDSound_Click);
            this.mMenuItemTapVSound.Click += new EventHandler(MenuTapVSound_Click);
            this.mMenuItemTapVideoConv.Click += new EventHandler(MenuTapVideoConv_Click);
            this.mMenuItemTapVideoDownloader.Click += new EventHandler(MenuTapVideoDownloader_Click);
            this.mMenuItemTutorials.Click += new EventHandler(MenuHelp_Click);
            this.mMenuItemHomePage.Click += new EventHandler(MenuHomePage_Click);
            this.mMenuItemLike.Click += new EventHandler(MenuLike_Click);
            this.mMenuItemVisitWebsite.Click += new EventHandler(MenuVisitWebsite_Click);
            this.mMenuItemRegister.Click += new EventHandler(MenuRegister_Click);
            this.mMenuItemResetAudio.Click += new EventHandler(MenuResetAudio_Click);
            this.mMenuItemOrder.Click += new EventHandler(MenuOrder_Click);
            this.mMenuItemAbout.Click += new EventHandler(MenuAbout_Click);
            resources.ApplyResources(this.mMenuItemFile, nameof(mMenuItemFile));
            resources.ApplyResources(this.mMenuItemStart, nameof(mMenuItemStart));
            resources.ApplyResources(this.mMenuItemStop, nameof(mMenuItemStop));
            resources.ApplyResources(this.mMenuItemSettings, nameof(mMenuItemSettings));
            resources.ApplyResources(this.mMenuItemTools, nameof(mMenuItemTools));
            resources.ApplyResources(this.mMenuItemRefreshDevices, nameof(mMenuItemRefreshDevices));
            resources.ApplyResources(this.mMenuItemCheckUpdate, nameof(mMenuItemCheckUpdate));
            resources.ApplyResources(this.mMenuItemCheckPlayListUpdate, nameof(mMenuItemCheckPlayListUpdate));
            resources.ApplyResources(this.mMenuItemPlaylistWeb, nameof(mMenuItemPlaylistWeb));
            resources.ApplyResources(this.mMenuItemMoreProducts, nameof(mMenuItemMoreProducts));
            resources.ApplyResources(this.mMenuItemAudioProducts, nameof(mMenuItemAudioProducts));
            resources.ApplyResources(this.mMenuItemRecordingProducts, nameof(mMenuItemRecordingProducts));
            resources.ApplyResources(this.mMenuItemTapVocal, nameof(mMenuItemTapVocal));
            resources.ApplyResources(this.mMenuItemTapMP3, nameof(mMenuItemTapMP3));
            resources.ApplyResources(this.mMenuItemTapMP3Conv, nameof(mMenuItemTapMP3Conv));
            resources.ApplyResources(this.mMenuItemTapMP3RD, nameof(mMenuItemTapMP3RD));
            resources.ApplyResources(this.mMenuItemTapBlue, nameof(mMenuItemTapBlue));
            resources.ApplyResources(this.mMenuItemTapMDSound, nameof(mMenuItemTapMDSound));
            resources.ApplyResources(this.mMenuItemTapVSound, nameof(mMenuItemTapVSound));
            resources.ApplyResources(this.mMenuItemTapVideoConv, nameof(mMenuItemTapVideoConv));
            resources.ApplyResources(this.mMenuItemTapVideoDownloader, nameof(mMenuItemTapVideoDownloader));
            resources.ApplyResources(this.mMenuItemVideoProducts, nameof(mMenuItemVideoProducts));
            resources.ApplyResources(this.mMenuItemHelp, nameof(mMenuItemHelp));
            resources.ApplyResources(this.mMenuItemTutorials, nameof(mMenuItemTutorials));
            resources.ApplyResources(this.mMenuItemHomePage, nameof(mMenuItemHomePage));
            resources.ApplyResources(this.mMenuItemLike, nameof(mMenuItemLike));
            resources.ApplyResources(this.mMenuItemVisitWebsite, nameof(mMenuItemVisitWebsite));
            resources.ApplyResources(this.mMenuItemRegister, nameof(mMenuItemRegister));
            resources.ApplyResources(this.mMenuItemResetAudio, nameof(mMenuItemResetAudio));
            resources.ApplyResources(this.mMenuItemOrder, nameof(mMenuItemOrder));
            resources.ApplyResources(this.mMenuItemAbout, nameof(mMenuItemAbout));
            resources.ApplyResources(this.mMenuItemInstall, nameof(mMenuItemInstall));
            resources.ApplyResources(this.mMenuItemExit, nameof(mMenuItemExit));
            // 
            // mToolStrip: start, stop | settings, register | about, home page
            // 
            this.mToolStrip.Items.AddRange(new ToolStripItem[] { this.mToolButtonStart, this.mToolButtonStop, this.mToolSeparator1, this.mToolButtonSettings, this.mToolButtonRegister, this.mToolSeparator2, this.mToolButtonAbout, this.mToolButtonHomePage });
            foreach (ToolStripItem item in this.mToolStrip.Items)
            {
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                item.TextImageRelation = TextImageRelation.ImageAboveText;
            }
            resources.ApplyResources(this.mToolButtonStart, nameof(mToolButtonStart));
            resources.ApplyResources(this.mToolButtonStop, nameof(mToolButtonStop));
            resources.ApplyResources(this.mToolButtonSettings, nameof(mToolButtonSettings));
            resources.ApplyResources(this.mToolButtonRegister, nameof(mToolButtonRegister));
            resources.ApplyResources(this.mToolButtonAbout, nameof(mToolButtonAbout));
            resources.ApplyResources(this.mToolButtonHomePage, nameof(mToolButtonHomePage));
            this.mToolButtonStart.Click += new EventHandler(ToolStart_Click);
            this.mToolButtonStop.Click += new EventHandler(ToolStop_Click);
            this.mToolButtonSettings.Click += new EventHandler(ToolSettings_Click);
            this.mToolButtonRegister.Click += new EventHandler(ToolRegister_Click);
            this.mToolButtonAbout.Click += new EventHandler(ToolAbout_Click);
            this.mToolButtonHomePage.Click += new EventHandler(ToolHomePage_Click);
            // 
            // mGroupBoxInstall: the virtual device
            // 
            Place(this, this.mGroupBoxInstall, 12, 100, 400, 85);
            Place(this.mGroupBoxInstall, this.mLabelDevice, 10, 24, 125, 20);
            Place(this.mGroupBoxInstall, this.mLabelInstallState, 135, 24, 255, 20);
            Place(this.mGroupBoxInstall, this.mButtonInstall, 10, 50, 90, 26);
            Place(this.mGroupBoxInstall, this.mLinkLabelInstall, 110, 55, 150, 20);
            Place(this.mGroupBoxInstall, this.mButtonDeviceSettings, 270, 50, 120, 26);
            this.mButtonInstall.Click += new EventHandler(ButtonInstall_Click);
            this.mLinkLabelInstall.Click += new EventHandler(MenuInstall_Click);
            this.mButtonDeviceSettings.Click += new EventHandler(ButtonDeviceSettings_Click);
            // 
            // mGroupBoxSource: the source mode and its three panels, one shown at a time
            // 
            Place(this, this.mGroupBoxSource, 12, 190, 400, 170);
            Place(this.mGroupBoxSource, this.mLabelPlayDevice, 10, 25, 70, 20);
            Place(this.mGroupBoxSource, this.mComboAudioPlayDevice, 80, 22, 310, 24);
            this.mComboAudioPlayDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mComboAudioPlayDevice.SelectedIndexChanged += new EventHandler(ComboAudioPlayDevice_SelectedIndexChanged);
            Place(this.mGroupBoxSource, this.mLocalFilePlayControl, 10, 55, 380, 105);
            Place(this.mLocalFilePlayControl, this.mLabelDefaultDeviceHint, 10, 25, 360, 70);
            Place(this.mGroupBoxSource, this.mScriptFilePlayControl, 10, 55, 380, 105);
            Place(this.mScriptFilePlayControl, this.mLabelFile, 10, 25, 75, 20);
            Place(this.mScriptFilePlayControl, this.mTextFileName, 85, 22, 205, 24);
            Place(this.mScriptFilePlayControl, this.mButtonBrowse, 295, 20, 75, 26);
            Place(this.mScriptFilePlayControl, this.mLabelFileLength, 10, 55, 360, 20);
            Place(this.mScriptFilePlayControl, this.mLabelFileFormat, 10, 78, 360, 20);
            this.mButtonBrowse.Click += new EventHandler(ButtonBrowse_Click);
            Place(this.mGroupBoxSource, this.mInputVirtualMicPlayControl, 10, 55, 380, 105);
            Place(this.mInputVirtualMicPlayControl, this.mLabelMonitorDevice, 10, 25, 100, 20);
            Place(this.mInputVirtualMicPlayControl, this.comboMonitorAudioDevice, 110, 22, 260, 24);
            Place(this.mInputVirtualMicPlayControl, this.mLabelMonitorDeviceHint, 10, 55, 360, 40);
            this.comboMonitorAudioDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // mGroupBoxDevice: the microphone volume, 0 to 100
            // 
            Place(this, this.mGroupBoxDevice, 12, 365, 400, 75);
            Place(this.mGroupBoxDevice, this.mTrackBarVolume, 10, 22, 380, 45);
            this.mTrackBarVolume.Minimum = 0;
            this.mTrackBarVolume.Maximum = 100;
            this.mTrackBarVolume.TickFrequency = 10;
            this.mTrackBarVolume.Value = 100;
            this.mTrackBarVolume.ValueChanged += new EventHandler(TrackBarVolume_ValueChanged);
            // 
            // mGroupBoxGain: gain as a percentage, 10 to 200
            // 
            Place(this, this.mGroupBoxGain, 12, 445, 400, 115);
            Place(this.mGroupBoxGain, this.mCheckGain, 10, 20, 380, 22);
            Place(this.mGroupBoxGain, this.mLabelVolume, 10, 52, 45, 20);
            Place(this.mGroupBoxGain, this.mTrackBarGain, 55, 45, 230, 45);
            Place(this.mGroupBoxGain, this.mLabelVolumeValue, 290, 52, 100, 20);
            Place(this.mGroupBoxGain, this.mLabelMicVolumeHint, 10, 87, 280, 20);
            Place(this.mGroupBoxGain, this.mButtonOrder, 300, 83, 90, 26);
            this.mTrackBarGain.Minimum = 10;
            this.mTrackBarGain.Maximum = 200;
            this.mTrackBarGain.TickFrequency = 10;
            this.mTrackBarGain.Value = 100;
            this.mTrackBarGain.ValueChanged += new EventHandler(TrackBarGain_ValueChanged);
            this.mCheckGain.CheckedChanged += new EventHandler(CheckGain_CheckedChanged);
            this.mButtonOrder.Click += new EventHandler(ButtonOrder_Click);
            // 
            // Right side: start/stop, position, waveform and spectrum
            // 
            Place(this, this.mButtonStartStop, 425, 105, 323, 50);
            this.mButtonStartStop.Click += new EventHandler(StopAndPlayButton_Click);
            ((System.ComponentModel.ISupportInitialize)this.mPositionDisplay).BeginInit();
            Place(this, this.mPositionDisplay, 425, 165, 323, 60);
            this.mPositionDisplay.CharCount = 5;
            this.mPositionDisplay.Text = string.Format(StringTable.GetString262(), 0, 0);
            ((System.ComponentModel.ISupportInitialize)this.mPositionDisplay).EndInit();
            Place(this, this.mWaveformDisplay, 425, 235, 323, 155);
            this.mWaveformDisplay.DrawMode = 1;
            Place(this, this.mSpectrumDisplay, 425, 400, 323, 160);
            this.mSpectrumDisplay.DrawMode = 0;
            Place(this, this.mLabelStatus, 12, 568, 736, 20);
            // 
            // Texts of the controls
            // 
            resources.ApplyResources(this.mGroupBoxInstall, nameof(mGroupBoxInstall));
            resources.ApplyResources(this.mLabelDevice, nameof(mLabelDevice));
            resources.ApplyResources(this.mButtonInstall, nameof(mButtonInstall));
            resources.ApplyResources(this.mLinkLabelInstall, nameof(mLinkLabelInstall));
            resources.ApplyResources(this.mButtonDeviceSettings, nameof(mButtonDeviceSettings));
            resources.ApplyResources(this.mGroupBoxSource, nameof(mGroupBoxSource));
            resources.ApplyResources(this.mLabelPlayDevice, nameof(mLabelPlayDevice));
            resources.ApplyResources(this.mLocalFilePlayControl, nameof(mLocalFilePlayControl));
            resources.ApplyResources(this.mLabelDefaultDeviceHint, nameof(mLabelDefaultDeviceHint));
            resources.ApplyResources(this.mScriptFilePlayControl, nameof(mScriptFilePlayControl));
            resources.ApplyResources(this.mLabelFile, nameof(mLabelFile));
            resources.ApplyResources(this.mButtonBrowse, nameof(mButtonBrowse));
            resources.ApplyResources(this.mLabelFileLength, nameof(mLabelFileLength));
            resources.ApplyResources(this.mLabelFileFormat, nameof(mLabelFileFormat));
            resources.ApplyResources(this.mInputVirtualMicPlayControl, nameof(mInputVirtualMicPlayControl));
            resources.ApplyResources(this.mLabelMonitorDevice, nameof(mLabelMonitorDevice));
            resources.ApplyResources(this.mLabelMonitorDeviceHint, nameof(mLabelMonitorDeviceHint));
            resources.ApplyResources(this.mGroupBoxDevice, nameof(mGroupBoxDevice));
            resources.ApplyResources(this.mGroupBoxGain, nameof(mGroupBoxGain));
            resources.ApplyResources(this.mCheckGain, nameof(mCheckGain));
            resources.ApplyResources(this.mLabelVolume, nameof(mLabelVolume));
            resources.ApplyResources(this.mLabelVolumeValue, nameof(mLabelVolumeValue));
            resources.ApplyResources(this.mButtonOrder, nameof(mButtonOrder));
            resources.ApplyResources(this.mLabelStatus, nameof(mLabelStatus));
            resources.ApplyResources(this.mOpenFileDialog, nameof(mOpenFileDialog));
            // 
            // Timers: the playing timer feeds the charts while playing
            // 
            this.mPlayingTimer.Interval = 50;
            this.mPlayingTimer.Tick += new EventHandler(PlayingTimer_Tick);
            this.mDeviceTimer.Interval = 1000;
            // 
            // FormMain
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(760, 620);
            this.Controls.Add(this.mToolStrip);
            this.Controls.Add(this.mMenuStrip);
            this.Controls.Add(this.mStatusStrip);
            this.MainMenuStrip = this.mMenuStrip;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(FormMain_Load);
            this.Paint += new PaintEventHandler(MainForm_Paint);
            this.FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
