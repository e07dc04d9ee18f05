/*
 * Offers two ways forward from the access point check. The WPS command opens the WPS page and
 * NextPage opens panel settings, both with the panel type from MainWindowViewModel.Config.
 * NextPageForShowDialog goes to the confirmation page with PanelType.Error.
 */
using System;
using Reactive.Bindings;
using WlanWizard.Lib.Common.Data.Config;
using WlanWizard.App.ViewModels.CommonViewModels;

namespace WlanWizard.App.ViewModels
{
    public class CheckApInfoViewModel : CommonPageViewModel
    {
        public ReactiveCommand WpsCommand { get; } = new ReactiveCommand();

        public CheckApInfoViewModel()
        {
            WpsCommand.Subscribe(_ =>
            {
                NavigatePage(
                    new Views.Pages.UseWpsPage(), 
                    new UseWpsViewModel(MainWindowViewModel.Config.PanelType));
            });
        }

        public override void NextPage()
        {
            NavigatePage(
                new Views.Pages.PanelSettingPage(), 
                new PanelSettingViewModel(MainWindowViewModel.Config.PanelType));
        }

        public override void NextPageForShowDialog()
        {
            NavigatePage(
                new Views.Pages.ConfirmWlanConfigurationPage(), 
                new ConfirmWlanConfigurationViewModel(PanelType.Error));
        }
    }
}
