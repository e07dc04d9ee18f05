/*
 * Collects an EAP user ID and password for the network in submitData and passes them, together
 * with the device, to the wireless network configuration page. The two-argument constructor keeps
 * both objects. The parameterless one only fills Ssid from the first sample access point and is
 * paired with NextPageForShowDialog.
 */
using Reactive.Bindings;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.App.Models;

namespace WlanWizard.App.ViewModels
{
    /// <summary>
    /// View Model for UserAuthentication page.
    /// </summary>
    public class UserAuthenticationViewModel : CommonPageViewModel
    {
        // SubmitData.
        private readonly SubmitData _submitData;
        // DeviceData.
        private readonly DeviceData _deviceData;

        // Current Ssid.
        public ReactiveProperty<string> Ssid { get; } = new ReactiveProperty<string>(string.Empty);

        /// <summary>
        /// Set user ID.
        /// </summary>
        public ReactiveProperty<string> UserId { get; } = new ReactiveProperty<string>(string.Empty);

        /// <summary>
        /// Set user passwords.
        /// </summary>
        public ReactiveProperty<string> UserPassword { get; } = new ReactiveProperty<string>(string.Empty);

        public UserAuthenticationViewModel(SubmitData submitData, DeviceData dev)
        {
            _deviceData = dev;
            _submitData = submitData;
            Ssid.Value = submitData.WlanName;
        }

        /// <summary>
        /// This leaves _submitData and _deviceData null, so NextPage, which writes into _submitData
        /// through GetData, needs the two-argument constructor.
        /// </summary>
        public UserAuthenticationViewModel()
        {
            Ssid.Value = ApplicationSettings.SampleApInfos[0].WlanName;
        }

        /// <summary>
        /// Move to next page.
        /// </summary>
        public override void NextPage()
        {
            NavigatePage(new WirelessNetworkConfigurePage(), new WirelessNetworkConfigureViewModel(GetData(), _deviceData, false));
        }

        public override void NextPageForShowDialog()
        {
            NavigatePage(new WirelessNetworkConfigurePage(), new WirelessNetworkConfigureViewModel());
        }

        /// <summary>
        /// Writes the entered credentials into the same SubmitData object the constructor received,
        /// so the caller's instance changes too, and returns it.
        /// </summary>
        private SubmitData GetData()
        {
            _submitData.WLanEapUserId = UserId.Value;
            _submitData.WLanEapPassword = UserPassword.Value;
            return _submitData;
        }
    }
}
