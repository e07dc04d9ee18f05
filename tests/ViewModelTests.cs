/*
 * Builds view models directly from hand-made SubmitData and DeviceData, then checks what they
 * offer: key validation, auth and encryption choices, certificate verification options, IP
 * settings written only on OK, and the failure hints for each result. No host XML is used. The
 * last test sets the static MainWindowViewModel.Config, and the shared Hosts collection keeps
 * these tests from running alongside LibraryTests.
 */
using System.Linq;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.Lib.Common.Data.Certificate;
using WlanWizard.Lib.Common.Data.Config;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;
using Xunit;
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;

namespace WlanWizard.Tests
{
    [Collection("Hosts")]
    public class ViewModelTests
    {
        [Fact]
        public void KeyErrorTypeChecksWepAndPassphraseKeys()
        {
            // The WEP cases probe the standard key forms: "abcdef" is 6 ASCII characters and fits
            // no length, "abcde" is 5 and passes. "12345-7890" has 10 characters but a dash, and
            // the first 26-character key has a g, so both fail as hex. WPA2 with 7 characters and
            // WPA3 with 64 non-hex characters fail as passphrases. An 8-character WpaPsk key
            // passes, and Off and Peap accept an empty key.
            var vm = new CommonNetworkKeyPageViewModel();

            Assert.Equal(NetworkKeyErrorEnum.AsciiWep, vm.KeyErrorType(WlanAuthMode.Open, WlanEncryptMode.Wep, "abcdef"));
            Assert.Equal(NetworkKeyErrorEnum.Normal, vm.KeyErrorType(WlanAuthMode.Shared, WlanEncryptMode.Wep, "abcde"));
            Assert.Equal(NetworkKeyErrorEnum.HexWep, vm.KeyErrorType(WlanAuthMode.Open, WlanEncryptMode.Wep, "12345-7890"));
            Assert.Equal(NetworkKeyErrorEnum.HexWep, vm.KeyErrorType(WlanAuthMode.Open, WlanEncryptMode.Wep, "0123456789abcdefg123456789"));
            Assert.Equal(NetworkKeyErrorEnum.Normal, vm.KeyErrorType(WlanAuthMode.Open, WlanEncryptMode.Wep, "0123456789abcdef0123456789"));
            Assert.Equal(NetworkKeyErrorEnum.Normal, vm.KeyErrorType(WlanAuthMode.Open, WlanEncryptMode.Off, ""));
            Assert.Equal(NetworkKeyErrorEnum.Passphrase, vm.KeyErrorType(WlanAuthMode.Wpa2Psk, WlanEncryptMode.Aes, "1234567"));
            Assert.Equal(NetworkKeyErrorEnum.Passphrase, vm.KeyErrorType(WlanAuthMode.Wpa3Sae, WlanEncryptMode.Aes, new string('k', 64)));
            Assert.Equal(NetworkKeyErrorEnum.Normal, vm.KeyErrorType(WlanAuthMode.WpaPsk, WlanEncryptMode.Tkip, "12345678"));
            Assert.Equal(NetworkKeyErrorEnum.Normal, vm.KeyErrorType(WlanAuthMode.Peap, WlanEncryptMode.Aes, ""));
        }

        /// <summary>
        /// eap feeds AuthSupportInfo; certs creates that many certificates with indices from 1 and
        /// names c1, c2 and so on, and the same number as CaCertNum. Example: certs 2 gives indices
        /// 1 and 2, named c1 and c2.
        /// </summary>
        private static DeviceData Device(string eap, int certs = 0) => new DeviceData
        {
            AuthSupportInfo = new AuthSupportInfo(eap),
            CertInfos = Enumerable.Range(1, certs).Select(x => new CertInfo { CertIndex = x, CertName = "c" + x }).ToList(),
            CaCertNum = certs
        };

        [Fact]
        public void ConfigureNetworkInfoOffersTheAuthMethodsTheMachineAndNetworkAllow()
        {
            // With no certificates EapTls is missing although the machine lists EAP-TLS, and Open,
            // the first choice, is selected.
            var personal = new ConfigureNetworkInfoViewModel(new SubmitData(), Device("PEAP,EAP-TLS"));
            Assert.Equal(new[] { WlanAuthMode.Open, WlanAuthMode.Shared, WlanAuthMode.Wpa2Psk, WlanAuthMode.Wpa3Sae, WlanAuthMode.Peap },
                personal.AuthMethodList.Select(x => x.Mode).ToArray());
            Assert.Equal(WlanAuthMode.Open, personal.AuthMethod.Value);

            // With a Leap network in the submit data and one certificate, only the EAP modes are
            // offered in table order, and the first, EapFast, is selected.
            var enterprise = new ConfigureNetworkInfoViewModel(new SubmitData { WLanAuthMode = WlanAuthMode.Leap }, Device("PEAP,EAP-TLS,EAP-FAST", 1));
            Assert.Equal(new[] { WlanAuthMode.EapFast, WlanAuthMode.Peap, WlanAuthMode.EapTls }, enterprise.AuthMethodList.Select(x => x.Mode).ToArray());
            Assert.Equal(WlanAuthMode.EapFast, enterprise.AuthMethod.Value);
        }

        [Fact]
        public void ConfigureNetworkInfoFollowsTheAuthMethod()
        {
            // Open starts with Off selected, so the key field is hidden and empty even though the
            // submit data holds abcde.
            var vm = new ConfigureNetworkInfoViewModel(new SubmitData { WlanNetworkKey = "abcde" }, Device("PEAP,EAP-TTLS"));
            Assert.Equal(new[] { WlanEncryptMode.Off, WlanEncryptMode.Wep }, vm.EncryptModeList.Select(x => x.Mode).ToArray());
            Assert.False(vm.IsNetworkKeyShow.Value);
            Assert.Equal(string.Empty, vm.NetworkKey.Value);

            vm.EncryptMode.Value = WlanEncryptMode.Wep;
            Assert.True(vm.IsNetworkKeyShow.Value);

            // Each switch of AuthMethod rebuilds the lists from the mode table: Shared allows only
            // Wep, so the key stays visible, and Wpa2Psk has no inner mode.
            vm.AuthMethod.Value = WlanAuthMode.Shared;
            Assert.Equal(new[] { WlanEncryptMode.Wep }, vm.EncryptModeList.Select(x => x.Mode).ToArray());
            Assert.True(vm.IsNetworkKeyShow.Value);

            vm.AuthMethod.Value = WlanAuthMode.Wpa2Psk;
            Assert.Equal(new[] { WlanEncryptMode.Aes, WlanEncryptMode.Tkip }, vm.EncryptModeList.Select(x => x.Mode).ToArray());
            Assert.False(vm.IsInnerAuthMethodShow.Value);

            vm.AuthMethod.Value = WlanAuthMode.Wpa3Sae;
            Assert.Equal(new[] { WlanEncryptMode.Aes }, vm.EncryptModeList.Select(x => x.Mode).ToArray());

            // EapTtls shows the inner choice and hides the key, and the test expects Pap to be
            // selected.
            vm.AuthMethod.Value = WlanAuthMode.EapTtls;
            Assert.True(vm.IsInnerAuthMethodShow.Value);
            Assert.False(vm.IsNetworkKeyShow.Value);
            Assert.Equal(WlanInnerAuthMode.Pap, vm.InnerAuthMethod.Value);

            vm.AuthMethod.Value = WlanAuthMode.Peap;
            Assert.Equal(new[] { WlanInnerAuthMode.MsChapV2, WlanInnerAuthMode.Gtc }, vm.InnerAuthMethodList.Select(x => x.Mode).ToArray());
            Assert.Equal(WlanInnerAuthMode.MsChapV2, vm.InnerAuthMethod.Value);

            // The machine supports no EAP, so even after Peap is set directly the inner choice
            // stays hidden.
            var noEap = new ConfigureNetworkInfoViewModel(new SubmitData(), Device(""));
            noEap.AuthMethod.Value = WlanAuthMode.Peap;
            Assert.False(noEap.IsInnerAuthMethodShow.Value);
        }

        [Fact]
        public void CertificateConfigureOffersCaVerificationOnlyWithCaCertificates()
        {
            var submitData = new SubmitData { WlanName = "Office", WLanAuthMode = WlanAuthMode.EapTls };

            // Without CA certificates only NoVerification is offered; with two, both CA options
            // appear as well, and the first certificate, index 1, is preselected.
            var noCa = new CertificateConfigureViewModel(submitData, Device("EAP-TLS"));
            Assert.Equal(new[] { WLanServerCertVerification.NoVerification }, noCa.ServerCertificateList.Select(x => x.Mode).ToArray());

            var withCa = new CertificateConfigureViewModel(submitData, Device("EAP-TLS", 2));
            Assert.Equal(new[] { WLanServerCertVerification.NoVerification, WLanServerCertVerification.CACert, WLanServerCertVerification.CACert_ServerId },
                withCa.ServerCertificateList.Select(x => x.Mode).ToArray());
            Assert.Equal(1, withCa.SelectedCertInfo.Value.CertIndex);
        }

        [Fact]
        public void IpConfigureWritesTheStaticAddressOnlyOnOk()
        {
            // Cancel leaves everything as it was: GetData still gives Dhcp, and data gets no
            // address. The second view model reuses the same data, so the first block shows that
            // cancel wrote nothing into it.
            var data = new SubmitData();
            var cancelled = new IpConfigureViewModel(data, () => { });
            cancelled.IsStatic.Value = true;
            cancelled.CancelCommand.Execute();
            Assert.Equal(TcpIpMethod.Dhcp, cancelled.GetData().TcpIpMethod);
            Assert.Null(data.TcpIpAddress);

            var vm = new IpConfigureViewModel(data, () => { });
            vm.IsStatic.Value = true;
            vm.IpAddress.Value = System.Net.IPAddress.Parse("192.168.1.20");
            vm.OkCommand.Execute();
            vm.GetData();
            Assert.Equal((TcpIpMethod.Static, "192.168.1.20", "0.0.0.0"), (data.TcpIpMethod, data.TcpIpAddress, data.TcpIpSubnetMask));
        }

        [Fact]
        public void FailedToConnectNetworkShowsTheHintsOfTheReportCode()
        {
            var device = new DeviceData { MacAddress = "A1-B2-C3-D4-E5-F6" };
            // Config is static and stays changed after this test, which is why the class runs in
            // the shared collection.
            MainWindowViewModel.Config = new Configuration { Support5G = false };

            // Without a result argument, the content includes the machine's MAC address and, when
            // Support5G is false, the TS_02 fourth hint; with Support5G true that hint is left
            // out.
            var notFound = new FailedToConnectNetworkViewModel(device);
            Assert.Contains("A1-B2-C3-D4-E5-F6", notFound.Content);
            Assert.Contains(App.Properties.Resources.FailedToConnectNetwork_TextBlock_TS_02_Hint4, notFound.Content);

            MainWindowViewModel.Config.Support5G = true;
            Assert.DoesNotContain(App.Properties.Resources.FailedToConnectNetwork_TextBlock_TS_02_Hint4, new FailedToConnectNetworkViewModel(device).Content);

            // Ts03 gives the wrong-key hint and no MAC address, and Ts05 gives its own text.
            var wrongKey = new FailedToConnectNetworkViewModel(device, NetworkSettingResult.Ts03);
            Assert.Contains(App.Properties.Resources.FailedToConnectNetwork_TextBlock_TS_03_Hint1, wrongKey.Content);
            Assert.DoesNotContain("A1-B2", wrongKey.Content);
            Assert.Contains(App.Properties.Resources.FailedToConnectNetwork_TextBlock_TS_05, new FailedToConnectNetworkViewModel(device, NetworkSettingResult.Ts05).Content);
        }
    }
}
