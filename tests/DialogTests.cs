using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Startup;
using App.Strings;
using CommonLib;
using RendaVik;
using VirtualMicrophoneApplication;
using Xunit;
using static VirtualMicrophone.Tests.Harness;

namespace VirtualMicrophone.Tests
{
    public class DialogTests
    {
        public DialogTests()
        {
            Start();
        }

        private static readonly AppServices services = AppServices.GetInstance();

        /// <summary>
        /// The name goes in by ref, starting from StringTable.GetString63, and comes back as the
        /// found device name.
        /// </summary>
        private static bool DeviceFound(out string name)
        {
            name = StringTable.GetString63();
            return services.TryFindVirtualDevice(ref name);
        }

        [Fact]
        public void InstallAndRemoveChangeTheVirtualDevice()
        {
            Ui(() =>
            {
                FormInstallAudioDevice form = new FormInstallAudioDevice();
                Assert.False(DeviceFound(out string name));
                Assert.Equal(DriverInstaller.ResultOk, form.Install());
                Assert.True(DeviceFound(out name));
                Assert.Equal("Microphone (Virtual Microphone)", name);
                Assert.Equal(DriverInstaller.ResultOk, form.Remove());
                Assert.False(DeviceFound(out name));
                // A second Remove, with the device already gone, must not report ResultOk.
                Assert.NotEqual(DriverInstaller.ResultOk, form.Remove());
                form.Dispose();
            });
        }

        [Fact]
        public void SettingsDialogSavesOnOkOnly()
        {
            Ui(() =>
            {
                // A form disposed without OK must not write any setting.
                FormSettings form = new FormSettings();
                Field<CheckBox>(form, "mCheckRunAtStartup").Checked = true;
                Field<CheckBox>(form, "mCheckAutoRefresh").Checked = true;
                form.Dispose();
                Assert.False(services.IsRegistryKeyPresent());

                form = new FormSettings();
                // The form is shown first because PerformClick does nothing on a button that
                // cannot be selected, as on a hidden form.
                form.Show();
                Field<CheckBox>(form, "mCheckRunAtStartup").Checked = true;
                Field<CheckBox>(form, "mCheckAutoRefresh").Checked = true;
                Field<Button>(form, "mButtonOK").PerformClick();
                form.Dispose();
                form = new FormSettings();
                Assert.True(Field<CheckBox>(form, "mCheckRunAtStartup").Checked);
                Assert.True(Field<CheckBox>(form, "mCheckAutoRefresh").Checked);
                form.Dispose();
            });
            // Puts back the defaults that the other tests expect.
            services.SetStartupEnabled(0);
            services.SetAutoRefreshDevices(false);
        }

        [Fact]
        public void RegisterRefusesAWrongKeyAndBuyOpensTheOrderPage()
        {
            Ui(() =>
            {
                FormRegister form = new FormRegister();
                form.Show();
                Assert.False(form.Register("Tester", "00112233445566778899"));
                Assert.False(services.HasValidLicense());
                // ExplorerTargets lists what the shell was asked to open; the count before the
                // click singles out the new entry.
                int before = ExplorerTargets().Length;
                Field<Button>(form, "mButtonBuy").PerformClick();
                Assert.True(PumpUntil(() => ExplorerTargets().Length > before));
                Assert.Equal(ServiceClient.GetServerUrl() + "order.html", ExplorerTargets().Last());
                form.Dispose();
            });
            services.SetRegistration(StringTable.GetString63(), StringTable.GetString63());
        }

        [Fact]
        public void AboutShowsTitleVersionAndLicence()
        {
            Ui(() =>
            {
                FormAbout form = new FormAbout();
                string[] texts = form.Controls.OfType<Label>().Select(label => label.Text).ToArray();
                // The labels must appear in this order: title, version, licence state.
                Assert.Equal(new[] { "Virtual Microphone", "Version " + services.GetProductVersion(), "Unregistered copy" }, texts);
                form.Dispose();
            });
        }

        [Fact]
        public void DownloadsGoToTheInstallDirectory()
        {
            // The dialog saves into the application base directory. An earlier copy is deleted so
            // that the comparison sees this download.
            string saved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "playlist.xml");
            File.Delete(saved);
            Ui(() =>
            {
                FormDownloadDialog form = new FormDownloadDialog();
                form.Show();
                Assert.Equal(0, form.DownloadFile(ServiceClient.GetServerUrl() + "download/playlist.xml"));
                Assert.Equal(File.ReadAllText(Path.Combine(Root, "stubs", "server", "files", "download", "playlist.xml")), File.ReadAllText(saved));
                // A file the server does not have gives a nonzero result.
                Assert.NotEqual(0, form.DownloadFile(ServiceClient.GetServerUrl() + "download/missing.xml"));
                form.Close();

                // Check update: the dialog downloads by itself, then the saved path is reported.
                Keep.Add(nameof(FormDownloadDialog));
                Dialogs.Clear();
                services.CheckUpdate();
                Keep.Clear();
                // The update check opens exactly one dialog, and the archive ends up beside the
                // program.
                Assert.Single(Dialogs);
                Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VirtualMicrophoneUpdate.zip")));
            });
        }
    }
}
