/*
 * Page model for the printer panel instructions of one panel type. The main action goes to the
 * configuration confirmation page, which takes its panel type from the shared configuration.
 */
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Config;

namespace WlanWizard.App.ViewModels
{
    public class PanelSettingViewModel : CommonPageViewModel
    {
        public ReactiveProperty<PanelType> DeviceType { get; } = new ReactiveProperty<PanelType>();

        public PanelSettingViewModel(PanelType type)
        {
            DeviceType.Value = type;
        }

        public override void NextPage()
        {
            NavigatePage(new ConfirmWlanConfigurationPage(), new ConfirmWlanConfigurationViewModel());
        }

        /// <summary>
        /// Alternate actions step from Wps to EasySettings, then to InitialSetting. From
        /// InitialSetting or any other type, the flow moves to the WPS page for Wps.
        /// </summary>
        public override void NextPageForShowDialog()
        {
            switch (DeviceType.Value)
            {
                case PanelType.Wps:
                    NavigatePage(new PanelSettingPage(), new PanelSettingViewModel(PanelType.EasySettings));
                    break;
                case PanelType.EasySettings:
                    NavigatePage(new PanelSettingPage(), new PanelSettingViewModel(PanelType.InitialSetting));
                    break;
                default:
                    NavigatePage(new UseWpsPage(), new UseWpsViewModel(PanelType.Wps));
                    break;
            }
        }
    }
}
