/*
 * Lets the user pick one of several USB-discovered devices and sends it on to the network step.
 * The constructor fills DeviceCollection from the given list and preselects the first entry.
 * RefreshCommand reruns USB discovery into the same collection, and IsSearching is forwarded to
 * MainWindowViewModel.IsSearchingSubject so the main window reflects a running search. NextPage
 * reads the network choice from the DetectingSsidViewModel that GetViewModel returns, to decide
 * between submitting at once and listing wireless networks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.Services;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Scenario.Usb;

namespace WlanWizard.App.ViewModels
{
    /// <summary>
    /// Select a device with multiple USB connections.
    /// </summary>
    public class SelectMachineViewModel : CommonPageViewModel
    {
        // Device list.
        public ReactiveCollection<DeviceData> DeviceCollection { get; } = new ReactiveCollection<DeviceData>();
        // Device to be used.
        public ReactiveProperty<DeviceData> SelectedItem { get; } = new ReactiveProperty<DeviceData>();
        // Execution flag of search control.
        public ReactiveProperty<bool> IsSearching { get; } = new ReactiveProperty<bool>();
        // Refresh command.
        public ReactiveCommand RefreshCommand { get; } = new ReactiveCommand();

        public SelectMachineViewModel(List<DeviceData> deviceList)
        {
            deviceList.ForEach(x => DeviceCollection.Add(x));
            RefreshCommand.Subscribe(Refresh);
            IsSearching.Subscribe(x => MainWindowViewModel.IsSearchingSubject.OnNext(x));
            // FirstOrDefault leaves SelectedItem null when the list is empty.
            SelectedItem.Value = DeviceCollection.FirstOrDefault();
        }

        /// <summary>
        /// Lookup device again.
        /// </summary>
        public async void Refresh()
        {
            // The collection is cleared before discovery is awaited, so it stays empty while the
            // search runs; discovery uses the Vid from the main window configuration. SelectedItem
            // is not changed here.
            IsSearching.Value = true;
            DeviceCollection.Clear();
            var deviceList = await UsbScenario.DiscoverUsbDeviceAsync(MainWindowViewModel.Config.Vid);
            deviceList.ForEach(x => DeviceCollection.Add(x));
            IsSearching.Value = false;
        }

        /// <summary>
        /// Move to next page.
        /// </summary>
        public override void NextPage()
        {
            // If GetViewModel returns null or another type, networkType is null, which does not
            // equal ThisNetwork, so the available networks page is used.
            var networkType = (GetViewModel(nameof(DetectingSsidViewModel)) as DetectingSsidViewModel)?.NetworkType.Value;
            if (networkType == NetworkEnum.ThisNetwork)
            {
                // Move to waiting screen page when connect to router.
                NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.SubmittingWaiting, SelectedItem.Value, new Lib.Common.Data.Wlan.SubmitData(), true));
                return;
            }
            // Ssid not found.
            NavigatePage(new AvailableWirelessNetworksPage(), new AvailableWirelessNetworksViewModel(SelectedItem.Value));
        }

        /// <summary>
        /// Move to previous page
        /// </summary>
        public override void BackPage()
        {
            GoBackPage(nameof(UsingUsbCablePage));
        }

        public override void NextPageForShowDialog()
        {
            NavigatePage(new AvailableWirelessNetworksPage(), new AvailableWirelessNetworksViewModel(SelectedItem.Value));
        }
    }
}
