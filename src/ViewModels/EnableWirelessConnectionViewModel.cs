/*
 * Runs the user setup step of the wireless scenario, or steps through panel types without running
 * it when ApplicationSettings.IsShowDialog is set. Outside dialog mode, the constructor starts
 * DoUserSetup at once, and its result picks the next page or ends the process. In dialog mode,
 * NextPageForShowDialog builds a fresh instance for the next panel type: First, then Second, then
 * Third, then the completed page.
 */
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Command;
using WlanWizard.Lib.Common.Data.Config;

namespace WlanWizard.App.ViewModels
{
    /// <summary>
    /// View Model for Enable Wireless Connection page.
    /// </summary>
    public class EnableWirelessConnectionViewModel : CommonPageViewModel
    {
        // Device type.
        public ReactiveProperty<PanelType> DeviceType { get; } = new ReactiveProperty<PanelType>();

        public EnableWirelessConnectionViewModel(PanelType deviceType)
        {
            // Fourth and None are shown as Second, so passing Fourth gives DeviceType Second,
            // while First and Third are kept as given.
            DeviceType.Value = deviceType == PanelType.Fourth || deviceType == PanelType.None ? PanelType.Second : deviceType;

            if (!ApplicationSettings.IsShowDialog)
            {
                // It is started without awaiting, so the constructor returns before setup finishes
                // and navigation happens later, from the continuation.
                DoUserSetup();
            }
        }

        public async void DoUserSetup()
        {
            WawResult setupResult = await WawScenarioWrapper.GetWawScenario().UserSetupScenarioAsync();
            // move to next page by setupResult.
            switch (setupResult)
            {
                case WawResult.Success:
                    NavigatePage(new WaitingScreenPage(),
                        new WaitingScreenViewModel(WaitingTypeEnum.SubmitWawWlanSetting));
                    break;
                case WawResult.OutOfTime:
                    NavigatePage(new FailedToFindPage(), new FailedToFindPageViewModel());
                    break;
                case WawResult.Error:
                    // The scenario exit is awaited before the process ends with the Cancel exit
                    // code; any result other than the three listed leaves the page in place.
                    await WawScenarioWrapper.GetWawScenario().ExitScenarioAsync();
                    System.Environment.Exit((int)ExitCodeType.Cancel);
                    break;
            }
        }

        public override void NextPageForShowDialog()
        {
            switch (DeviceType.Value)
            {
                case PanelType.First:
                    NavigatePage(new EnableWirelessConnectionPage(),
                        new EnableWirelessConnectionViewModel(PanelType.Second));
                    break;
                case PanelType.Second:
                    DeviceType.Value = PanelType.Second;
                    NavigatePage(new EnableWirelessConnectionPage(),
                        new EnableWirelessConnectionViewModel(PanelType.Third));
                    break;
                default:
                    NavigatePage(new CompletedPage(), new CompletedViewModel("Test"));
                    break;
            }
        }
    }
}
