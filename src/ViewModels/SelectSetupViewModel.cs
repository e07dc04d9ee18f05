/*
 * Page model where the user picks USB or control panel setup, defaulting to USB. USB goes to the
 * IPP driver install wait screen when the driver configuration needs an extra MSI, and otherwise
 * to the USB cable page. The control panel path depends on the panel type and on the earlier SSID
 * detection page.
 */
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Config;

namespace WlanWizard.App.ViewModels
{
    public class SelectSetupViewModel : CommonPageViewModel
    {
        public ReactiveProperty<SetupTypeEnum> SetupType { get; } = new ReactiveProperty<SetupTypeEnum>(SetupTypeEnum.Usb);

        /// <summary>
        /// Set only by the constructor; it decides whether the detected SSID page may be shown.
        /// </summary>
        private readonly bool _isWlanConnected;

        public SelectSetupViewModel(bool isWlanConnected)
        {
            _isWlanConnected = isWlanConnected;
        }

        public override void NextPage()
        {
            switch (SetupType.Value)
            {
                case SetupTypeEnum.Usb:
                    if (MainWindowViewModel.Config.DriverConfig.NeedAdditionalMsi)
                    {
                        NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.InstallIppDriverWaiting));
                    }
                    else
                    {
                        NavigatePage(new UsingUsbCablePage(), new UsingUsbCableViewModel(MainWindowViewModel.Config.ModelType));
                    }
                    break;
                case SetupTypeEnum.ControlPanel:
                    ControlPanelNext();
                    break;
            }
        }

        /// <summary>
        /// NonWps panels go to the WPS page. Other panels reuse the PC's network only when this
        /// page was told the PC is connected, a DetectingSsidViewModel is found and its choice was
        /// ThisNetwork. Otherwise the access point check page opens.
        /// </summary>
        public void ControlPanelNext()
        {
            if (MainWindowViewModel.Config.PanelType == PanelType.NonWps)
            {
                NavigatePage(new UseWpsPage(), new UseWpsViewModel(MainWindowViewModel.Config.PanelType));
            }
            else
            {
                // The as cast gives null when no such view model is found or it has another type,
                // which sends the flow to the access point check page.
                var viewModel = GetViewModel(nameof(DetectingSsidViewModel)) as DetectingSsidViewModel;
                if (_isWlanConnected && viewModel != null && viewModel.NetworkType.Value == NetworkEnum.ThisNetwork)
                {
                    NavigatePage(new ShowSsidPage(), new ShowSsidViewModel(viewModel.PcWlanSettingsInfo));
                }
                else
                {
                    NavigatePage(new CheckApInfoPage(), new CheckApInfoViewModel());
                }
            }
        }

        /// <summary>
        /// The alternate action opens the SSID page for the Wps panel type.
        /// </summary>
        public override void NextPageForShowDialog()
        {
            NavigatePage(new ShowSsidPage(), new ShowSsidViewModel(PanelType.Wps));
        }
    }
}
