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
            this.mMenuItem1 = new ToolStripMenuItem();
            this.mMenuItem2 = new ToolStripMenuItem();
            this.mMenuItem3 = new ToolStripMenuItem();
            this.mMenuItem4 = new ToolStripMenuItem();
            this.mMenuItem5 = new ToolStripMenuItem();
            this.mMenuItem6 = new ToolStripMenuItem();
            this.mMenuItem7 = new ToolStripMenuItem();
            this.mMenuSeparator2 = new ToolStripSeparator();
            this.mMenuItem8 = new ToolStripMenuItem();
            this.mMenuSeparator3 = new ToolStripSeparator();
            this.mMenuItem9 = new ToolStripMenuItem();
            this.mMenuItem10 = new ToolStripMenuItem();
            this.mMenuItem11 = new ToolStripMenuItem();
            this.mMenuSeparator4 = new ToolStripSeparator();
            this.mMenuItem12 = new ToolStripMenuItem();
            this.mMenuItem13 = new ToolStripMenuItem();
            this.mMenuItem14 = new ToolStripMenuItem();
            this.mMenuSeparator5 = new ToolStripSeparator();
            this.mMenuItem15 = new ToolStripMenuItem();
            this.mMenuItem16 = new ToolStripMenuItem();
            this.mMenuItem17 = new ToolStripMenuItem();
            this.mMenuItem18 = new ToolStripMenuItem();
            this.mMenuItem19 = new ToolStripMenuItem();
            this.mMenuItem20 = new ToolStripMenuItem();
            this.mMenuItem21 = new ToolStripMenuItem();
            this.mMenuItem22 = new ToolStripMenuItem();
            this.mMenuItem23 = new ToolStripMenuItem();
            this.mMenuItem24 = new ToolStripMenuItem();
            this.mMenuItem25 = new ToolStripMenuItem();
            this.mMenuItem26 = new ToolStripMenuItem();
            this.mMenuItem27 = new ToolStripMenuItem();
            this.mMenuItem28 = new ToolStripMenuItem();
            this.mMenuSeparator6 = new ToolStripSeparator();
            this.mMenuItem29 = new ToolStripMenuItem();
            this.mToolStrip = new ToolStrip();
            this.mToolButtonStart = new ToolStripButton();
            this.mToolButtonStop = new ToolStripButton();
            this.mToolSeparator1 = new ToolStripSeparator();
            this.mToolButton2 = new ToolStripButton();
            this.mToolButton3 = new ToolStripButton();
            this.mToolSeparator2 = new ToolStripSeparator();
            this.mToolButton4 = new ToolStripButton();
            this.mToolButton5 = new ToolStripButton();
            this.mStatusStrip = new StatusStrip();
            this.mLabelStatus = new Label();
            this.mGroupBoxInstall = new GroupBox();
            this.mLabel7 = new Label();
            this.mLabelInstallState = new Label();
            this.mButtonInstall = new Button();
            this.mLinkLabelInstall = new LinkLabel();
            this.mButtonDeviceSettings = new Button();
            this.mGroupBoxSource = new GroupBox();
            this.mLabelPlayDevice = new Label();
            this.mComboAudioPlayDevice = new ComboBox();
            this.mLocalFilePlayControl = new GroupBox();
            this.mLabel1 = new Label();
            this.mByFileFilePlayControl = new GroupBox();
            this.mLabel4 = new Label();
            this.mTextFileName = new TextBox();
            this.mButtonBrowse = new Button();
            this.mLabel5 = new Label();
            this.mLabel6 = new Label();
            this.mInputVirtualMicPlayControl = new GroupBox();
            this.mLabel2 = new Label();
            this.comboMonitorAudioDevice = new ComboBox();
            this.mLabel3 = new Label();
            this.mGroupBoxDevice = new GroupBox();
            this.mTrackBarVolume = new TrackBar();
            this.mGroupBoxGain = new GroupBox();
            this.mCheckShowText = new CheckBox();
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
            this.mMenuStrip.Items.AddRange(new ToolStripItem[] { this.mMenuItemFile, this.mMenuItem1, this.mMenuItem19 });
            this.mMenuItemFile.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItemStart, this.mMenuItemStop, this.mMenuSeparator1, this.mMenuItemSettings, this.mMenuItem2, this.mMenuItem28, this.mMenuSeparator6, this.mMenuItem29 });
            this.mMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItem3, this.mMenuItem4, this.mMenuSeparator2, this.mMenuItem5, this.mMenuSeparator3, this.mMenuItem6 });
            this.mMenuItem6.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItem7, this.mMenuSeparator4, this.mMenuItem8, this.mMenuSeparator5, this.mMenuItem18 });
            this.mMenuItem7.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItem9, this.mMenuItem10, this.mMenuItem11 });
            this.mMenuItem8.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItem12, this.mMenuItem13, this.mMenuItem14 });
            this.mMenuItem18.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItem15, this.mMenuItem16, this.mMenuItem17 });
            this.mMenuItem19.DropDownItems.AddRange(new ToolStripItem[] { this.mMenuItem20, this.mMenuItem21, this.mMenuItem22, this.mMenuItem23, this.mMenuItem24, this.mMenuItem25, this.mMenuItem26, this.mMenuItem27 });
            this.mMenuItemStart.Click += new EventHandler(MenuStart_Click);
            this.mMenuItemStop.Click += new EventHandler(MenuStop_Click);
            this.mMenuItemSettings.Click += new EventHandler(MenuSettings_Click);
            this.mMenuItem2.Click += new EventHandler(MenuRefreshDevices_Click);
            this.mMenuItem28.Click += new EventHandler(MenuInstall_Click);
            this.mMenuItem29.Click += new EventHandler(MenuExit_Click);
            this.mMenuItem3.Click += new EventHandler(MenuCheckUpdate_Click);
            this.mMenuItem4.Click += new EventHandler(MenuCheckPlayListUpdate_Click);
            this.mMenuItem5.Click += new EventHandler(MenuVisitPlaylistWeb_Click);
            this.mMenuItem9.Click += new EventHandler(MenuTapVocal_Click);
            this.mMenuItem10.Click += new EventHandler(MenuTapMP3_Click);
            this.mMenuItem11.Click += new EventHandler(MenuTapMP3Conv_Click);
            this.mMenuItem12.Click += new EventHandler(MenuTapMP3RD_Click);
            this.mMenuItem13.Click += new EventHandler(MenuTapBlue_Click);
            this.mMenuItem14.Click += new EventHandler(MenuTapMDSound_Click);
            this.mMenuItem15.Click += new EventHandler(MenuTapVSound_Click);
            this.mMenuItem16.Click += new EventHandler(MenuTapVideoConv_Click);
            this.mMenuItem17.Click += new EventHandler(MenuTapVideoDownloader_Click);
            this.mMenuItem20.Click += new EventHandler(MenuHelp_Click);
            this.mMenuItem21.Click += new EventHandler(MenuHomePage_Click);
            this.mMenuItem22.Click += new EventHandler(MenuLike_Click);
            this.mMenuItem23.Click += new EventHandler(MenuVisitWebsite_Click);
            this.mMenuItem24.Click += new EventHandler(MenuRegister_Click);
            this.mMenuItem25.Click += new EventHandler(MenuResetAudio_Click);
            this.mMenuItem26.Click += new EventHandler(MenuOrder_Click);
            this.mMenuItem27.Click += new EventHandler(MenuAbout_Click);
            resources.ApplyResources(this.mMenuItemFile, nameof(mMenuItemFile));
            resources.ApplyResources(this.mMenuItemStart, nameof(mMenuItemStart));
            resources.ApplyResources(this.mMenuItemStop, nameof(mMenuItemStop));
            resources.ApplyResources(this.mMenuItemSettings, nameof(mMenuItemSettings));
            resources.ApplyResources(this.mMenuItem1, nameof(mMenuItem1));
            resources.ApplyResources(this.mMenuItem2, nameof(mMenuItem2));
            resources.ApplyResources(this.mMenuItem3, nameof(mMenuItem3));
            resources.ApplyResources(this.mMenuItem4, nameof(mMenuItem4));
            resources.ApplyResources(this.mMenuItem5, nameof(mMenuItem5));
            resources.ApplyResources(this.mMenuItem6, nameof(mMenuItem6));
            resources.ApplyResources(this.mMenuItem7, nameof(mMenuItem7));
            resources.ApplyResources(this.mMenuItem8, nameof(mMenuItem8));
            resources.ApplyResources(this.mMenuItem9, nameof(mMenuItem9));
            resources.ApplyResources(this.mMenuItem10, nameof(mMenuItem10));
            resources.ApplyResources(this.mMenuItem11, nameof(mMenuItem11));
            resources.ApplyResources(this.mMenuItem12, nameof(mMenuItem12));
            resources.ApplyResources(this.mMenuItem13, nameof(mMenuItem13));
            resources.ApplyResources(this.mMenuItem14, nameof(mMenuItem14));
            resources.ApplyResources(this.mMenuItem15, nameof(mMenuItem15));
            resources.ApplyResources(this.mMenuItem16, nameof(mMenuItem16));
            resources.ApplyResources(this.mMenuItem17, nameof(mMenuItem17));
            resources.ApplyResources(this.mMenuItem18, nameof(mMenuItem18));
            resources.ApplyResources(this.mMenuItem19, nameof(mMenuItem19));
            resources.ApplyResources(this.mMenuItem20, nameof(mMenuItem20));
            resources.ApplyResources(this.mMenuItem21, nameof(mMenuItem21));
            resources.ApplyResources(this.mMenuItem22, nameof(mMenuItem22));
            resources.ApplyResources(this.mMenuItem23, nameof(mMenuItem23));
            resources.ApplyResources(this.mMenuItem24, nameof(mMenuItem24));
            resources.ApplyResources(this.mMenuItem25, nameof(mMenuItem25));
            resources.ApplyResources(this.mMenuItem26, nameof(mMenuItem26));
            resources.ApplyResources(this.mMenuItem27, nameof(mMenuItem27));
            resources.ApplyResources(this.mMenuItem28, nameof(mMenuItem28));
            resources.ApplyResources(this.mMenuItem29, nameof(mMenuItem29));
            // 
            // mToolStrip: start, stop | settings, register | about, home page
            // 
            this.mToolStrip.Items.AddRange(new ToolStripItem[] { this.mToolButtonStart, this.mToolButtonStop, this.mToolSeparator1, this.mToolButton2, this.mToolButton3, this.mToolSeparator2, this.mToolButton4, this.mToolButton5 });
            foreach (ToolStripItem item in this.mToolStrip.Items)
            {
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                item.TextImageRelation = TextImageRelation.ImageAboveText;
            }
            resources.ApplyResources(this.mToolButtonStart, nameof(mToolButtonStart));
            resources.ApplyResources(this.mToolButtonStop, nameof(mToolButtonStop));
            resources.ApplyResources(this.mToolButton2, nameof(mToolButton2));
            resources.ApplyResources(this.mToolButton3, nameof(mToolButton3));
            resources.ApplyResources(this.mToolButton4, nameof(mToolButton4));
            resources.ApplyResources(this.mToolButton5, nameof(mToolButton5));
            this.mToolButtonStart.Click += new EventHandler(ToolStart_Click);
            this.mToolButtonStop.Click += new EventHandler(ToolStop_Click);
            this.mToolButton2.Click += new EventHandler(ToolSettings_Click);
            this.mToolButton3.Click += new EventHandler(ToolRegister_Click);
            this.mToolButton4.Click += new EventHandler(ToolAbout_Click);
            this.mToolButton5.Click += new EventHandler(ToolHomePage_Click);
            // 
            // mGroupBoxInstall: the virtual device
            // 
            Place(this, this.mGroupBoxInstall, 12, 100, 400, 85);
            Place(this.mGroupBoxInstall, this.mLabel7, 10, 24, 125, 20);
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
            Place(this.mLocalFilePlayControl, this.mLabel1, 10, 25, 360, 70);
            Place(this.mGroupBoxSource, this.mByFileFilePlayControl, 10, 55, 380, 105);
            Place(this.mByFileFilePlayControl, this.mLabel4, 10, 25, 75, 20);
            Place(this.mByFileFilePlayControl, this.mTextFileName, 85, 22, 205, 24);
            Place(this.mByFileFilePlayControl, this.mButtonBrowse, 295, 20, 75, 26);
            Place(this.mByFileFilePlayControl, this.mLabel5, 10, 55, 360, 20);
            Place(this.mByFileFilePlayControl, this.mLabel6, 10, 78, 360, 20);
            this.mButtonBrowse.Click += new EventHandler(ButtonBrowse_Click);
            Place(this.mGroupBoxSource, this.mInputVirtualMicPlayControl, 10, 55, 380, 105);
            Place(this.mInputVirtualMicPlayControl, this.mLabel2, 10, 25, 100, 20);
            Place(this.mInputVirtualMicPlayControl, this.comboMonitorAudioDevice, 110, 22, 260, 24);
            Place(this.mInputVirtualMicPlayControl, this.mLabel3, 10, 55, 360, 40);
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
            Place(this.mGroupBoxGain, this.mCheckShowText, 10, 20, 380, 22);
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
            this.mCheckShowText.CheckedChanged += new EventHandler(CheckShowText_CheckedChanged);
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
            resources.ApplyResources(this.mLabel7, nameof(mLabel7));
            resources.ApplyResources(this.mButtonInstall, nameof(mButtonInstall));
            resources.ApplyResources(this.mLinkLabelInstall, nameof(mLinkLabelInstall));
            resources.ApplyResources(this.mButtonDeviceSettings, nameof(mButtonDeviceSettings));
            resources.ApplyResources(this.mGroupBoxSource, nameof(mGroupBoxSource));
            resources.ApplyResources(this.mLabelPlayDevice, nameof(mLabelPlayDevice));
            resources.ApplyResources(this.mLocalFilePlayControl, nameof(mLocalFilePlayControl));
            resources.ApplyResources(this.mLabel1, nameof(mLabel1));
            resources.ApplyResources(this.mByFileFilePlayControl, nameof(mByFileFilePlayControl));
            resources.ApplyResources(this.mLabel4, nameof(mLabel4));
            resources.ApplyResources(this.mButtonBrowse, nameof(mButtonBrowse));
            resources.ApplyResources(this.mLabel5, nameof(mLabel5));
            resources.ApplyResources(this.mLabel6, nameof(mLabel6));
            resources.ApplyResources(this.mInputVirtualMicPlayControl, nameof(mInputVirtualMicPlayControl));
            resources.ApplyResources(this.mLabel2, nameof(mLabel2));
            resources.ApplyResources(this.mLabel3, nameof(mLabel3));
            resources.ApplyResources(this.mGroupBoxDevice, nameof(mGroupBoxDevice));
            resources.ApplyResources(this.mGroupBoxGain, nameof(mGroupBoxGain));
            resources.ApplyResources(this.mCheckShowText, nameof(mCheckShowText));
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
