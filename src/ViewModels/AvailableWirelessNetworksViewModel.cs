/*
 * Drives the page listing the networks the machine can see. The constructor either scans through
 * UsbScenario or, when a list is passed or dialog mode is on, shows that list or the sample list.
 * The list ends with an "other network" entry, and NextPage routes by the selection: that entry or
 * an EAP network goes to manual network configuration, an open unencrypted network asks for
 * confirmation first, and any other network goes to key entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.Properties;
using WlanWizard.App.Services;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.Lib.Scenario.Usb;
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;

namespace WlanWizard.App.ViewModels
{
    /// <summary>
    /// View Model for AvailableWirelessNetworks page.
    /// </summary>
    public class AvailableWirelessNetworksViewModel : CommonPageViewModel
    {
        /// <summary>
        /// Replaced by the device the scan returns, so later pages receive the updated data.
        /// </summary>
        private DeviceData _deviceData;

        // 「その他のネットワーク」
        private readonly ApInfo _otherNetwork = new ApInfo { WlanName = Resources.AvailableWirelessNetwork_TextBlock_OtherNetwork };

        // Networks the machine sees, and "other network".
        public ReactiveCollection<ApInfo> ApInfoCollection { get; } = new ReactiveCollection<ApInfo>();

        public ReactiveProperty<ApInfo> SelectedApInfo { get; } = new ReactiveProperty<ApInfo>();

        public AvailableWirelessNetworksViewModel(DeviceData deviceData, List<ApInfo> apInfos = null)
        {
            _deviceData = deviceData;
            // A scan runs only outside dialog mode with no list passed; an empty list that is
            // passed in is shown as it is, without scanning.
            if (apInfos == null && !ApplicationSettings.IsShowDialog)
            {
                SearchApInfos();
                return;
            }
            ShowApInfos(apInfos ?? ApplicationSettings.SampleApInfos);
        }

        /// <summary>
        /// Search the networks that the machine sees.
        /// </summary>
        public async void SearchApInfos()
        {
            // Tells the main window that a search is running; the flag is reset before any error
            // message is shown.
            MainWindowViewModel.IsSearchingSubject.OnNext(true);
            (int errorCode, List<ApInfo> apInfos, DeviceData deviceData) = await UsbScenario.SearchAvailableWirelessNetworkInfosAsync(_deviceData);
            MainWindowViewModel.IsSearchingSubject.OnNext(false);
            _deviceData = deviceData;
            // On -1 or -2 a message is shown, but the other-network entry is still added so the
            // user can continue manually.
            if (errorCode != 0)
            {
                (string title, string message) = WaitingScreenViewModel.GetSubmitErrorMessage(errorCode);
                MessageUtil.ShowMessage(title, message);
            }
            ShowApInfos(apInfos ?? new List<ApInfo>());
        }

        private void ShowApInfos(List<ApInfo> apInfos)
        {
            apInfos.ForEach(x => ApInfoCollection.Add(x));
            ApInfoCollection.Add(_otherNetwork);
            // Selects the first scanned network, or the other-network entry when the scan found
            // none.
            SelectedApInfo.Value = ApInfoCollection.First();
        }

        /// <summary>
        /// Move to next page.
        /// </summary>
        public override void NextPage()
        {
            var apInfo = SelectedApInfo.Value;
            if (apInfo == null) return;
            if (apInfo == _otherNetwork)
            {
                NavigateConfigureNetworkInfo(new SubmitData());
                return;
            }

            var submitData = UsbScenario.AddApInfoToSubmitData(apInfo, new SubmitData(), SubmitMethod.Https).Item2;
            // Checks the raw int, so EAP modes are routed before the open-network check below.
            if (WlanSettingUtil.IsEnterprise(apInfo.WLanAuthModeDetail))
            {
                NavigateConfigureNetworkInfo(submitData);
            }
            else if (submitData.WLanAuthMode == WlanAuthMode.Open && submitData.WLanEncryptMode == WlanEncryptMode.Off)
            {
                var message = Resources.Attention_TextBlock_NoAuthentication + Environment.NewLine + Resources.Attention_TextBlock_NotSecure + Environment.NewLine + Resources.Attention_TextBlock_ContinueSetup;
                if (MessageUtil.ShowMessage(Resources.Attention_Title, message))
                {
                    NavigatePage(new WirelessNetworkConfigurePage(), new WirelessNetworkConfigureViewModel(submitData, _deviceData, true));
                }
            }
            else
            {
                NavigatePage(new NetworkKeyConfigurationPage(), new NetworkKeyConfigurationViewModel(apInfo, _deviceData));
            }
        }

        /// <summary>
        /// Dialog mode skips the selection and opens key entry with no network or device.
        /// </summary>
        public override void NextPageForShowDialog()
        {
            NavigatePage(new NetworkKeyConfigurationPage(), new NetworkKeyConfigurationViewModel());
        }

        private void NavigateConfigureNetworkInfo(SubmitData submitData)
        {
            NavigatePage(new ConfigureNetworkInfoPage(), new ConfigureNetworkInfoViewModel(submitData, _deviceData)
            {
                Title = Resources.ConfigureNetworkInformation_Title,
                HasHelp = true
            });
        }
    }
}
