/*
 * Page model where the user enters the key for a chosen access point. NextPage checks the key
 * against the access point's authentication and encryption modes, and on an error shows a message
 * and stays on the page. Otherwise it builds HTTPS submit data from the access point plus the key
 * and moves to the submitting wait screen with the device. The alternate action opens the manual
 * network information page.
 */
using System;
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.Services;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Pjl;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.Lib.Scenario.Usb;

namespace WlanWizard.App.ViewModels
{
    public class NetworkKeyConfigurationViewModel : CommonNetworkKeyPageViewModel
    {
        private readonly ApInfo _apInfo;

        private readonly DeviceData _deviceData;

        public ReactiveProperty<string> Ssid { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> NetworkKey { get; } = new ReactiveProperty<string>(string.Empty);

        public ReactiveCommand HelpApInfoCommand { get; } = new ReactiveCommand();

        public NetworkKeyConfigurationViewModel(ApInfo apInfo, DeviceData deviceData)
        {
            _apInfo = apInfo;
            _deviceData = deviceData;
            Ssid.Value = apInfo.WlanName;
            HelpApInfoCommand.Subscribe(_ =>
            {
                new MessageUtil().ShowHelpInfo();
            });
        }

        /// <summary>
        /// Only fills the SSID from the first entry of ApplicationSettings.SampleApInfos; _apInfo
        /// and _deviceData stay null, and NextPage reads _apInfo.
        /// </summary>
        public NetworkKeyConfigurationViewModel()
        {
            Ssid.Value = ApplicationSettings.SampleApInfos[0].WlanName;
            HelpApInfoCommand.Subscribe(_ =>
            {
                new MessageUtil().ShowHelpInfo();
            });
        }

        public override void NextPage()
        {
            // The detail fields are cast to the ObjaccValue enums that KeyErrorType takes; any
            // result other than Normal stops here.
            var keyError = KeyErrorType((ObjaccValue.WlanAuthMode)_apInfo.WLanAuthModeDetail, (ObjaccValue.WlanEncryptMode)_apInfo.WLanEncryptModeDetail, NetworkKey.Value);
            if (keyError != NetworkKeyErrorEnum.Normal)
            {
                ShowErrorMessage(keyError);
                return;
            }
            // A fresh SubmitData is filled from the access point for HTTPS and the second tuple
            // item is kept. The key is assigned afterwards, so it replaces any key the helper
            // stored.
            var data = UsbScenario.AddApInfoToSubmitData(_apInfo, new SubmitData(), SubmitMethod.Https).Item2;

            data.WlanNetworkKey = NetworkKey.Value;
            NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.SubmittingWaiting, _deviceData, data));
        }

        public override void NextPageForShowDialog()
        {
            // Navigates through MainWindow.NavigationService directly instead of NavigatePage,
            // giving the new page its title and turning help on.
            var page = new ConfigureNetworkInfoPage { DataContext = new ConfigureNetworkInfoViewModel{ Title = Properties.Resources.ConfigureNetworkInformation_Title, HasHelp = true } };
            MainWindow.NavigationService.NavigateTo(page);
        }
    }
}
