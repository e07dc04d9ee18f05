/*
 * Shows an SSID and network key, either from the PC's wireless settings with the panel type from
 * the main window configuration, or from fixed values for a given panel type, which the dialog
 * flow uses. NextPage always goes to the confirmation page. NextPageForShowDialog steps from First
 * to Second to Fourth, and any other type leads to the panel setting page, starting at First.
 */
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Config;
using WlanWizard.Lib.Common.Data.Wlan;

namespace WlanWizard.App.ViewModels
{
    /// <summary>
    /// Show ssid and networkKey
    /// </summary>
    public class ShowSsidViewModel : CommonPageViewModel
    {
        // Current configured device type.
        public ReactiveProperty<PanelType> DeviceType { get; } = new ReactiveProperty<PanelType>();
        // Ssid.
        public ReactiveProperty<string> Ssid { get; } = new ReactiveProperty<string>();
        // NetworkKey.
        public ReactiveProperty<string> NetworkKey { get; } = new ReactiveProperty<string>();

        public ShowSsidViewModel(PcWlanSettings pcWlanSettings)
        {
            // The device type comes from configuration, not from pcWlanSettings.
            DeviceType.Value = MainWindowViewModel.Config.PanelType;
            Ssid.Value = pcWlanSettings.Ssid;
            NetworkKey.Value = pcWlanSettings.Key;
        }

        public ShowSsidViewModel(PanelType type)
        {
            DeviceType.Value = type;
            Ssid.Value = "Test";
            NetworkKey.Value = "Test1234";
        }

        /// <summary>
        /// Move to next page.
        /// </summary>
        public override void NextPage()
        {
            NavigatePage(new ConfirmWlanConfigurationPage(), new ConfirmWlanConfigurationViewModel());
        }

        public override void NextPageForShowDialog()
        {
            switch (DeviceType.Value)
            {
                case PanelType.First:
                    NavigatePage(new ShowSsidPage(), new ShowSsidViewModel(PanelType.Second));
                    break;
                case PanelType.Second:
                    NavigatePage(new ShowSsidPage(), new ShowSsidViewModel(PanelType.Fourth));
                    break;
                // Every type other than First and Second, including Fourth, ends the chain here.
                default:
                    NavigatePage(new PanelSettingPage(), new PanelSettingViewModel(PanelType.First));
                    break;
            }
        }
    }
}
