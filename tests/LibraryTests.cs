/*
 * Runs the library's USB, PC adapter and WAW scenarios against an XmlHosts built from inline XML,
 * and checks the codes and data they return. SetHosts puts one XmlHosts into both static Hosts.Usb
 * and Hosts.WlanAdapter, so each test sets them first. The class shares the Hosts collection with
 * ViewModelTests, and xUnit runs the tests of one collection one at a time.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;
using WlanWizard.Lib.Common.Api;
using WlanWizard.Lib.Common.Data.Command;
using WlanWizard.Lib.Common.Data.Config;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.Lib.Scenario.Common;
using WlanWizard.Lib.Scenario.Usb;
using WlanWizard.Lib.Scenario.Waw;
using WlanWizard.Stubs;
using Xunit;
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;

namespace WlanWizard.Tests
{
    [Collection("Hosts")]
    public class LibraryTests
    {
        /// <summary>
        /// Serial S1 matches the first machine in most of the host XML below; XmlHosts finds
        /// machines by serial.
        /// </summary>
        private static readonly DeviceData Machine = new DeviceData { Serial = "S1" };

        /// <summary>
        /// Wraps the PC and machine XML in one root, and replaces the hosts for every later
        /// scenario call.
        /// </summary>
        private static void SetHosts(string pc, string machines)
        {
            var hosts = new XmlHosts(XElement.Parse($"<Hosts>{pc}{machines}</Hosts>"));
            Hosts.Usb = hosts;
            Hosts.WlanAdapter = hosts;
        }

        /// <summary>
        /// A WPA2-PSK/AES network with key homepass1, reused by several machines below.
        /// </summary>
        private const string Home = "<Network ssid='Home' auth='Wpa2Psk' encrypt='Aes' key='homepass1' power='4' />";

        [Fact]
        public async Task DiscoverUsbDeviceKeepsTheVendorsMachinesOnUsb()
        {
            // S2 has another vendor ID, and ListDevices drops S3 because of usb='false', so only
            // S1 should come back; the test expects its eap='PEAP' to make IsEnterprise true.
            SetHosts("", "<Machine serial='S1' vendorId='VID_04F9' eap='PEAP' /><Machine serial='S2' vendorId='VID_1111' />" +
                         "<Machine serial='S3' vendorId='VID_04F9' usb='false' />");

            var devices = await UsbScenario.DiscoverUsbDeviceAsync("VID_04F9");

            Assert.Equal("S1", Assert.Single(devices).Serial);
            Assert.True(devices[0].IsEnterprise);
        }

        [Fact]
        public async Task SearchNetworksReturnsTheNetworksOrTheUsbAndModuleErrors()
        {
            SetHosts("", $"<Machine serial='S1' model='M1'>{Home}</Machine><Machine serial='S2' wirelessModule='false' />");

            var (code, networks, device) = await UsbScenario.SearchAvailableWirelessNetworkInfosAsync(Machine);
            Assert.Equal(0, code);
            Assert.Equal("Home", Assert.Single(networks).WlanName);
            Assert.Equal((int)WlanAuthMode.Wpa2Psk, networks[0].WLanAuthModeDetail);
            Assert.Equal("M1", device.ModelName);

            // S2 has wirelessModule='false', so the host throws WlanModuleNotFoundException, which
            // the scenario reports as -2.
            Assert.Equal(-2, (await UsbScenario.SearchAvailableWirelessNetworkInfosAsync(new DeviceData { Serial = "S2" })).Item1);
            var unplugged = new DeviceData { Serial = "S9" };
            var (missingCode, missingNetworks, missingDevice) = await UsbScenario.SearchAvailableWirelessNetworkInfosAsync(unplugged);
            // No machine has serial S9, so UsbDeviceNotFoundException becomes -1 with no network
            // list, and the device passed in comes back.
            Assert.Equal((-1, null, unplugged), (missingCode, missingNetworks, missingDevice));
        }

        [Fact]
        public async Task AddPcWlanSettingsUsesTheNetworkTheMachineSees()
        {
            SetHosts("", $"<Machine serial='S1'>{Home}</Machine>");

            // The machine sees Home, so the SubmitData is filled with Home's name, Wpa2Psk, Aes
            // and key homepass1.
            var (found, data) = await UsbScenario.AddPcWlanSettingsToSubmitDataAsync(Machine, new PcWlanSettings { Ssid = "Home", Key = "homepass1" }, new SubmitData());
            Assert.True(found);
            Assert.Equal(("Home", WlanAuthMode.Wpa2Psk, WlanEncryptMode.Aes, "homepass1"), (data.WlanName, data.WLanAuthMode, data.WLanEncryptMode, data.WlanNetworkKey));

            var unchanged = new SubmitData();
            // A network the machine does not see, or no PC settings at all, gives false and the
            // same SubmitData back.
            Assert.Equal((false, unchanged), await UsbScenario.AddPcWlanSettingsToSubmitDataAsync(Machine, new PcWlanSettings { Ssid = "Elsewhere" }, unchanged));
            Assert.Equal((false, unchanged), await UsbScenario.AddPcWlanSettingsToSubmitDataAsync(Machine, null, unchanged));
        }

        [Fact]
        public async Task SubmitReportsPerRule()
        {
            SetHosts("", $"<Machine serial='S1'>{Home}<Network ssid='Office' auth='Peap' encrypt='Aes' user='u' password='p' /></Machine>");
            // Builds a WPA2-PSK/AES submission for an SSID; the key defaults to Home's correct
            // one.
            SubmitData Data(string ssid, string key = "homepass1") => new SubmitData { WlanName = ssid, WLanAuthMode = WlanAuthMode.Wpa2Psk, WLanEncryptMode = WlanEncryptMode.Aes, WlanNetworkKey = key };

            // XmlHosts.Submit checks the SSID, then auth and encryption, then the key, then a
            // static address, and returns at the first failure; each case below breaks one rule
            // and gets that rule's code.
            Assert.Equal((0, WlanReportCode.R00WlanSettingCompletion), await UsbScenario.SubmitWirelessNetworkSettingsAsync(Machine, Data("Home")));
            Assert.Equal((0, WlanReportCode.R02SsidNotFoundError), await UsbScenario.SubmitWirelessNetworkSettingsAsync(Machine, Data("Nowhere")));
            Assert.Equal((0, WlanReportCode.R03NetworkKeyEapPasswordError), await UsbScenario.SubmitWirelessNetworkSettingsAsync(Machine, Data("Home", "wrongpass")));
            var office = new SubmitData { WlanName = "Office", WLanAuthMode = WlanAuthMode.Peap, WLanEncryptMode = WlanEncryptMode.Aes, WLanEapUserId = "u", WLanEapPassword = "x" };
            // Office is PEAP, so the user and password are compared instead of a key; the password
            // x differs from p.
            Assert.Equal((0, WlanReportCode.R03NetworkKeyEapPasswordError), await UsbScenario.SubmitWirelessNetworkSettingsAsync(Machine, office));
            var tkip = Data("Home");
            tkip.WLanEncryptMode = WlanEncryptMode.Tkip;
            // Tkip against Home's Aes fails the security check before the key is looked at, which
            // gives R04.
            Assert.Equal((0, WlanReportCode.R04DetailedSecurityError), await UsbScenario.SubmitWirelessNetworkSettingsAsync(Machine, tkip));
            var staticIp = Data("Home");
            staticIp.TcpIpMethod = TcpIpMethod.Static;
            staticIp.TcpIpAddress = "0.0.0.0";
            Assert.Equal((0, WlanReportCode.R05IpAddressSettingError), await UsbScenario.SubmitWirelessNetworkSettingsAsync(Machine, staticIp));
            staticIp.TcpIpAddress = "192.168.1.20";
            Assert.Equal((0, WlanReportCode.R00WlanSettingCompletion), await UsbScenario.SubmitWirelessNetworkSettingsAsync(Machine, staticIp));

            // For an unplugged machine the test expects -1, with R00WlanSettingCompletion as the
            // report.
            Assert.Equal((-1, WlanReportCode.R00WlanSettingCompletion), await UsbScenario.SubmitWirelessNetworkSettingsAsync(new DeviceData { Serial = "S9" }, Data("Home")));
        }

        [Fact]
        public async Task PcWlanSettingsFollowTheFiveGigahertzRule()
        {
            SetHosts("<Pc ssid='Fast' key='k' is5GHz='true' />", "");
            // The PC is on a 5 GHz network: with false the scenario refuses it and gives null, and
            // with true it returns the PC's SSID and key.
            Assert.Equal((false, null), await CommonScenario.GetPcWlanSettingsScenarioAsync(false));
            var (ok, settings) = await CommonScenario.GetPcWlanSettingsScenarioAsync(true);
            Assert.True(ok);
            Assert.Equal(("Fast", "k"), (settings.Ssid, settings.Key));

            // A Pc element without ssid means the PC is not connected, so GetCurrentNetwork is
            // null and the result is false.
            SetHosts("<Pc />", "");
            Assert.False((await CommonScenario.GetPcWlanSettingsScenarioAsync(true)).Item1);
        }

        /// <summary>
        /// The 50 ms setup and send limits make the out-of-time cases finish fast; the 30 s user
        /// limit is long enough that the cancelled test can only end by cancellation.
        /// </summary>
        private static WawScenario ShortWaw() => new WawScenario
        {
            FirstSetupTimeLimit = TimeSpan.FromMilliseconds(50),
            UserSetupTimeLimit = TimeSpan.FromSeconds(30),
            SendTimeLimit = TimeSpan.FromMilliseconds(50),
            PollInterval = TimeSpan.FromMilliseconds(10)
        };

        [Fact]
        public async Task WawFindsTheMachineInSetupModeAndSendsTheSettings()
        {
            // W1 is not on USB but is in setup mode, so FindMachineInSetupMode returns its serial;
            // the PC is on Home.
            SetHosts("<Pc ssid='Home' key='homepass1' />", $"<Machine serial='W1' usb='false' setupMode='true'>{Home}</Machine>");
            var waw = ShortWaw();

            Assert.True(await waw.Init());
            Assert.Equal(WawResult.Success, await waw.FirstSetupScenarioAsync());
            // With the wrong key SendSettings keeps answering false, and the test expects
            // OutOfTime once the 50 ms send limit passes.
            Assert.Equal(WawResult.OutOfTime, await waw.SendWlanSettingsAsync(new PcWlanSettings { Ssid = "Home", Key = "wrong" }));
            Assert.Equal(WawResult.Success, await waw.SendWlanSettingsAsync(new PcWlanSettings { Ssid = "Home", Key = "homepass1" }));

            // After ExitScenarioAsync, even the correct key is expected to give OutOfTime.
            await waw.ExitScenarioAsync();
            Assert.Equal(WawResult.OutOfTime, await waw.SendWlanSettingsAsync(new PcWlanSettings { Ssid = "Home", Key = "homepass1" }));
        }

        [Fact]
        public async Task WawRunsOutOfTimeOrIsCancelled()
        {
            // W1 has no setupMode, so no machine is ever found in setup mode, and
            // FirstSetupScenarioAsync is expected to time out.
            SetHosts("<Pc ssid='Home' />", "<Machine serial='W1' />");
            var waw = ShortWaw();

            Assert.Equal(WawResult.OutOfTime, await waw.FirstSetupScenarioAsync());

            // Started without await so that the cancel can run while the scenario waits; the test
            // expects Error, not OutOfTime.
            var userSetup = waw.UserSetupScenarioAsync();
            await waw.UserSetupCancelScenarioAsync();
            Assert.Equal(WawResult.Error, await userSetup);

            // Without a Pc element IsPresent is false, and Init is expected to fail.
            SetHosts("", "");
            Assert.False(await waw.Init());
        }

        [Fact]
        public async Task InstallDriverRunsMsiexecOnTheMsi()
        {
            // Puts the folder of the XmlHosts assembly first on PATH, so an executable there is
            // found before others with the same name. GetTempFileName creates a real empty file
            // for the MSI path, while a path that does not exist must give false.
            var stubs = Path.GetDirectoryName(typeof(XmlHosts).Assembly.Location);
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            var msi = Path.GetTempFileName();

            Assert.True(await UsbScenario.InstallDriver(new DriverConfig { MsiPath = msi }));
            Assert.False(await UsbScenario.InstallDriver(new DriverConfig { MsiPath = msi + ".missing" }));

            // PATH is process-wide, so it is restored for the tests that run afterwards.
            Environment.SetEnvironmentVariable("PATH", path);
            File.Delete(msi);
        }
    }
}
