/*
 * Page model that asks whether to retry the same setup or pick a different one, defaulting to the
 * same setup. The alternate action goes to the generic connection failure page.
 */
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;

namespace WlanWizard.App.ViewModels
{
    public class FailedToFindPageViewModel : CommonPageViewModel
    {
        public ReactiveProperty<SetupMethod> SetupMethodSelected { get; } = new ReactiveProperty<SetupMethod>(SetupMethod.SameSetup);

        /// <summary>
        /// Declared async void so that, for DifferentSetup, the WAW scenario finishes
        /// ExitScenarioAsync before setup selection opens; the caller does not wait for this.
        /// </summary>
        public override async void NextPage()
        {
            switch (SetupMethodSelected.Value)
            {
                case SetupMethod.SameSetup:
                    NavigatePage(new EnableWirelessConnectionPage(), new EnableWirelessConnectionViewModel(MainWindowViewModel.Config.PanelType));
                    break;
                case SetupMethod.DifferentSetup:
                    await WawScenarioWrapper.GetWawScenario().ExitScenarioAsync();
                    NavigatePage(new SelectSetupPage(), new SelectSetupViewModel(true));
                    break;
            }
        }

        public override void NextPageForShowDialog()
        {
            NavigatePage(new FailedToConnectPage(), new FailedToConnectViewModel());
        }
    }
}
