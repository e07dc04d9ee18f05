/*
 * Page model for the failure shown when the printer could not join the wireless network. The
 * constructor builds the title and message from resource strings for one of the Ts02 to Ts06
 * results. The main action returns to the available networks list with the same device and access
 * points. The alternate action walks through the results in order and then exits.
 */
using System;
using System.Collections.Generic;
using WlanWizard.App.Models;
using WlanWizard.App.Properties;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;

namespace WlanWizard.App.ViewModels
{
    public class FailedToConnectNetworkViewModel : CommonPageViewModel
    {
        /// <summary>
        /// The device this failure refers to; its MAC address goes into the Ts02 text and it is
        /// passed on to every following page.
        /// </summary>
        private readonly DeviceData _deviceData;

        public NetworkSettingResult Mode { get; set; }

        /// <summary>
        /// Access points handed back to the network list page. This may be null: it is the default
        /// argument, and pages created by NextPageForShowDialog never pass a list.
        /// </summary>
        private readonly List<ApInfo> _apInfos;

        public string Content { get; set; } = string.Empty;
        /// <summary>
        /// Mode defaults to Ts02. For any value outside Ts02 to Ts06 the switch matches nothing, so
        /// Title is not set here and Content stays empty.
        /// </summary>
        public FailedToConnectNetworkViewModel(DeviceData data, NetworkSettingResult mode = NetworkSettingResult.Ts02, List<ApInfo> apInfos = null)
        {
            _deviceData = data;
            Mode = mode;
            _apInfos = apInfos;
            switch (mode)
            {
                case NetworkSettingResult.Ts02:
                    Title = Resources.FailedToConnectNetwork_Title;
                    // Each case starts with the shared confirm-and-retry line and a blank line,
                    // then adds that result's own line and hints, joined by Environment.NewLine;
                    // only Ts02 includes the MAC address.
                    Content = $"{Resources.FailedToConnectNetwork_TextBlock_ConfirmAndRetry}{Environment.NewLine}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_02}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_02_Hint1}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_02_Hint2}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_MACAddress}{_deviceData.MacAddress}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_02_Hint3}";
                    // The fourth hint is appended as an extra line only when the configuration
                    // does not support 5G.
                    if (!MainWindowViewModel.Config.Support5G)
                    {
                        Content = $"{Content}{Environment.NewLine}" +
                                  $"{Resources.FailedToConnectNetwork_TextBlock_TS_02_Hint4}";
                    }
                    break;
                case NetworkSettingResult.Ts03:
                    Title = Resources.FailedToConnectNetwork_Title;
                    Content = $"{Resources.FailedToConnectNetwork_TextBlock_ConfirmAndRetry}{Environment.NewLine}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_03}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_03_Hint1}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_03_Hint2}";
                    break;
                case NetworkSettingResult.Ts04:
                    Title = Resources.FailedToConnectNetwork_Title;
                    Content = $"{Resources.FailedToConnectNetwork_TextBlock_ConfirmAndRetry}{Environment.NewLine}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_04}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_04_Hint}";
                    break;
                case NetworkSettingResult.Ts05:
                    Title = Resources.FailedToConnectNetwork_Title;
                    Content = $"{Resources.FailedToConnectNetwork_TextBlock_ConfirmAndRetry}{Environment.NewLine}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_05}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_05_Hint}";
                    break;
                case NetworkSettingResult.Ts06:
                    Title = Resources.FailedToConnectNetwork_Title;
                    Content = $"{Resources.FailedToConnectNetwork_TextBlock_ConfirmAndRetry}{Environment.NewLine}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_06}{Environment.NewLine}" +
                              $"{Resources.FailedToConnectNetwork_TextBlock_TS_06_Hint}";
                    break;
            }
        }

        /// <summary>
        /// Reopens the network list with the stored device and access points; after any alternate
        /// action the list passed here is null.
        /// </summary>
        public override void NextPage()
        {
            NavigatePage(new AvailableWirelessNetworksPage(), new AvailableWirelessNetworksViewModel(_deviceData, _apInfos));
        }

        public override void NextPageForShowDialog()
        {
            // Each step opens a new page with the next code and the same device; for example, Ts03
            // leads to Ts04. Ts06 and any other value end the process with the Complete exit code.
            switch (Mode)
            {
                case NetworkSettingResult.Ts02:
                    NavigatePage(new FailedToConnectNetworkPage(), new FailedToConnectNetworkViewModel(_deviceData, NetworkSettingResult.Ts03));
                    break;
                case NetworkSettingResult.Ts03:
                    NavigatePage(new FailedToConnectNetworkPage(), new FailedToConnectNetworkViewModel(_deviceData, NetworkSettingResult.Ts04));
                    break;
                case NetworkSettingResult.Ts04:
                    NavigatePage(new FailedToConnectNetworkPage(), new FailedToConnectNetworkViewModel(_deviceData, NetworkSettingResult.Ts05));
                    break;
                case NetworkSettingResult.Ts05:
                    NavigatePage(new FailedToConnectNetworkPage(), new FailedToConnectNetworkViewModel(_deviceData, NetworkSettingResult.Ts06));
                    break;
                case NetworkSettingResult.Ts06:
                    Environment.Exit((int)ExitCodeType.Complete);
                    break;
                default:
                    Environment.Exit((int)ExitCodeType.Complete);
                    break;
            }
        }
    }
}
