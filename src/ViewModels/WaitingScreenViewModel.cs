/*
 * Shows a waiting page and, once LoadedCommand fires, runs the long operation chosen by
 * WaitingType and navigates to the page its result selects. The constructor picks the title and
 * captures deviceData, submitData and usePcWlanSetting in the command handler, so they reach
 * WaitingToPage only at that point. Outside dialog mode, each operation calls a USB, common or
 * wireless scenario. When ApplicationSettings.IsShowDialog is set, WaitingToDialogPage instead
 * waits two seconds and moves to a fixed next page. Several operations toggle
 * MainWindowViewModel.IsSearchingSubject around their work and read PC wireless settings from the
 * DetectingSsidViewModel that GetViewModel returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.Properties;
using WlanWizard.App.Services;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Command;
using WlanWizard.Lib.Common.Data.Device;
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.Lib.Scenario.Common;
using WlanWizard.Lib.Scenario.Usb;

namespace WlanWizard.App.ViewModels
{
    /// <summary>
    /// View Model for WaitingScreen page.
    /// </summary>
    public class WaitingScreenViewModel : CommonViewModel
    {
        public ReactiveProperty<string> TitleText { get; } = new ReactiveProperty<string>();
        public ReactiveCommand LoadedCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// Selects the operation run on load. It has a public setter, so a value changed before
        /// LoadedCommand fires is the one that WaitingToPage and WaitingToDialogPage use.
        /// </summary>
        public WaitingTypeEnum WaitingType { get; set; }

        // Result shown on the failed to connect page for each report code.
        private readonly Dictionary<WlanReportCode, NetworkSettingResult> _reportResultDic = new Dictionary<WlanReportCode, NetworkSettingResult>
        {
            [WlanReportCode.R02SsidNotFoundError] = NetworkSettingResult.Ts02,
            [WlanReportCode.R03NetworkKeyEapPasswordError] = NetworkSettingResult.Ts03,
            [WlanReportCode.R04DetailedSecurityError] = NetworkSettingResult.Ts04,
            [WlanReportCode.R05IpAddressSettingError] = NetworkSettingResult.Ts05,
            [WlanReportCode.R06OtherError] = NetworkSettingResult.Ts06,
        };

        public WaitingScreenViewModel(WaitingTypeEnum waitingType, DeviceData deviceData = null, SubmitData submitData = null, bool usePcWlanSetting = false)
        {
            // Only SubmittingWaiting and SubmitWawWlanSetting show the submitting title; every
            // other waiting type shows the please wait title.
            TitleText.Value = waitingType == WaitingTypeEnum.SubmittingWaiting || waitingType == WaitingTypeEnum.SubmitWawWlanSetting ?
                Resources.SubmittingSettings_Title : Resources.PleaseWait_Title;
            WaitingType = waitingType;
            // The handler reads ApplicationSettings.IsShowDialog each time the command fires, not
            // at construction, to choose between dialog mode and the real operation.
            LoadedCommand.Subscribe(x =>
            {
                if (ApplicationSettings.IsShowDialog)
                {
                    WaitingToDialogPage();
                }
                else
                {
                    WaitingToPage(deviceData, submitData, usePcWlanSetting);
                }
            });
        }

        /// <summary>
        /// Actions when loading waiting screen page.
        /// </summary>
        public void WaitingToPage(DeviceData deviceData = null, SubmitData submitData = null, bool usePcWlanSetting = false)
        {
            // Each case starts an async void routine without awaiting it, so this method returns
            // at once; a type not listed here does nothing and leaves the waiting page shown.
            switch (WaitingType)
            {
                case WaitingTypeEnum.MainWaiting:
                    GetPcWlanSettingsScenario();
                    break;
                case WaitingTypeEnum.UsbWaiting:
                    DiscoverUsbDevice();
                    break;
                case WaitingTypeEnum.SubmittingWaiting:
                    SubmitDataSetting(deviceData, submitData, usePcWlanSetting);
                    break;
                case WaitingTypeEnum.SetWawScenarioWaiting:
                    SetWawScenario();
                    break;
                case WaitingTypeEnum.SubmitWawWlanSetting:
                    SubmitWawWlanSetting();
                    break;
                case WaitingTypeEnum.InstallIppDriverWaiting:
                    InstallDriver();
                    break;
                default:
                    break;
            }
        }

        #region GetConnectedWlanInfo

        /// <summary>
        /// Get the wireless LAN setting information from the connected PC and move to the next screen.
        /// </summary>
        public async void GetPcWlanSettingsScenario()
        {
            (bool hasPcWlanSettings, PcWlanSettings pcWlanSettings) = await CommonScenario.GetPcWlanSettingsScenarioAsync(MainWindowViewModel.Config.Support5G);
            // The 5 GHz support flag from the configuration is passed to the scenario. Without
            // settings, the setup selection page is built with false, whereas SetWawScenario uses
            // true after a failed initialisation.
            if (hasPcWlanSettings)
            {
                //settings exist.
                NavigatePage(new DetectingSsidPage(), new DetectingSsidViewModel(pcWlanSettings));
                return;
            }
            //no settings exist.
            NavigatePage(new SelectSetupPage(), new SelectSetupViewModel(false));
        }
        #endregion

        #region DiscoverUsbDevice

        public async void DiscoverUsbDevice()
        {
            var deviceList = await UsbScenario.DiscoverUsbDeviceAsync(MainWindowViewModel.Config.Vid);
            // Exactly one device skips the selection page and follows the same ThisNetwork rule as
            // SelectMachineViewModel.NextPage. Zero or several devices go to SelectMachinePage,
            // where an empty list leaves no device selected.
            if (deviceList.Count == 1)
            {
                // Move to waiting screen page when connect to router.
                var networkType = (GetViewModel(nameof(DetectingSsidViewModel)) as DetectingSsidViewModel)?.NetworkType.Value;
                if (networkType == NetworkEnum.ThisNetwork)
                {
                    // An empty SubmitData with usePcWlanSetting set to true makes
                    // SubmitDataSetting fill it from the PC settings before submitting.
                    NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.SubmittingWaiting, deviceList.FirstOrDefault(), new SubmitData(), true));
                    return;
                }
                NavigatePage(new AvailableWirelessNetworksPage(), new AvailableWirelessNetworksViewModel(deviceList.FirstOrDefault()));
                return;
            }
            NavigatePage(new SelectMachinePage(), new SelectMachineViewModel(deviceList));
        }

        #endregion

        #region DataSubmitCheckAction

        /// <summary>
        /// Submit settings.
        /// </summary>
        /// <param name="submitData"></param>
        public async void SubmitDataSetting(DeviceData deviceData, SubmitData submitData, bool usePcWlanSetting)
        {
            // The busy indicator is turned off both on the early return below and at the end of
            // the method.
            MainWindowViewModel.IsSearchingSubject.OnNext(true);
            var vm = GetViewModel(nameof(DetectingSsidViewModel)) as DetectingSsidViewModel;
            List<ApInfo> apInfoList = null;
            // When PC settings are to be used, the device first searches for the networks it can
            // see. The device data returned by the search replaces the argument, and the access
            // point list is kept so failure pages can show it. Without PC settings, apInfoList
            // stays null.
            if (usePcWlanSetting)
            {
                //keep ApInfo on failed to connect page
                (int errorCode, List<ApInfo> searchedApInfoList, DeviceData searchedDeviceData) = await UsbScenario.SearchAvailableWirelessNetworkInfosAsync(deviceData);
                deviceData = searchedDeviceData;
                switch (errorCode)
                {
                    case 0:
                        apInfoList = searchedApInfoList;
                        (bool result, SubmitData addedSubmitData) = UsbScenario.AddPcWlanSettingsToSubmitDataAsync(deviceData, vm?.PcWlanSettingsInfo, submitData).Result;
                        if (result)
                        {
                            submitData = addedSubmitData;
                        }
                        break;
                    // Error codes -1 and -2 stop here with a message and the available networks
                    // page. Any other nonzero code falls through to submission with submitData
                    // unchanged and apInfoList null.
                    case -2:
                    case -1:
                        MainWindowViewModel.IsSearchingSubject.OnNext(false);
                        (string Title, string Message) submitErrorMessage = GetSubmitErrorMessage(errorCode);
                        MessageUtil.ShowMessage(submitErrorMessage.Title, submitErrorMessage.Message);
                        NavigatePage(new AvailableWirelessNetworksPage(), new AvailableWirelessNetworksViewModel(deviceData));
                        return;
                }
            }
            (int submitErrorCode, WlanReportCode reportCode) = await UsbScenario.SubmitWirelessNetworkSettingsAsync(deviceData, submitData);
            // The report code is checked first, and the error code only for R00. R00 with 0 goes
            // to the disconnect page, R00 with -1 or -2 shows a message, and R02 to R06 go to the
            // failure page; any other combination navigates nowhere.
            switch (reportCode)
            {
                case WlanReportCode.R00WlanSettingCompletion:
                    switch (submitErrorCode)
                    {
                        case 0:
                            // Move to Disconnect USB Cable Page.
                            NavigatePage(new DisconnectUSBCablePage(), new DisconnectUsbCableViewModel(MainWindowViewModel.Config.ModelType));
                            break;
                        case -2:
                        case -1:
                            (string Title, string Message) submitErrorMessage = GetSubmitErrorMessage(submitErrorCode);
                            MessageUtil.ShowMessage(submitErrorMessage.Title, submitErrorMessage.Message);
                            if (usePcWlanSetting)
                            {
                                NavigatePage(new AvailableWirelessNetworksPage(), new AvailableWirelessNetworksViewModel(deviceData, apInfoList));
                            }
                            else
                            {
                                // Without PC settings, the message is followed by a return to the
                                // previous page instead of opening a new one.
                                MainWindow.NavigationService.GoBack(string.Empty);
                            }
                            break;
                    }
                    break;
                case WlanReportCode.R02SsidNotFoundError:
                case WlanReportCode.R03NetworkKeyEapPasswordError:
                case WlanReportCode.R04DetailedSecurityError:
                case WlanReportCode.R05IpAddressSettingError:
                case WlanReportCode.R06OtherError:
                    // Move to Unable to Connect page.
                    NavigatePage(new FailedToConnectNetworkPage(), new FailedToConnectNetworkViewModel(deviceData, _reportResultDic[reportCode], apInfoList));
                    break;
            }
            MainWindowViewModel.IsSearchingSubject.OnNext(false);
        }
        #endregion

        /// <summary>
        /// Set scenario for WAW
        /// </summary>
        public async void SetWawScenario()
        {
            //Initialization check.
            if (!await WawScenarioWrapper.GetWawScenario().Init())
            {
                // A failed Init ends the scenario path here and sends the user to setup selection.
                NavigatePage(new SelectSetupPage(), new SelectSetupViewModel(true));
                return;
            }

            WawResult firstSetupResult = await WawScenarioWrapper.GetWawScenario().FirstSetupScenarioAsync();

            switch (firstSetupResult)
            {
                case WawResult.Success:
                    NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.SubmitWawWlanSetting));
                    break;
                case WawResult.OutOfTime:
                    // The configured panel type goes through EnableWirelessConnectionViewModel's
                    // constructor, which maps Fourth and None to Second and, outside dialog mode,
                    // starts the user setup scenario immediately. Other results leave this page in
                    // place.
                    NavigatePage(new EnableWirelessConnectionPage(), new EnableWirelessConnectionViewModel(MainWindowViewModel.Config.PanelType));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Submit Wlan Settings for WAW
        /// </summary>
        public async void SubmitWawWlanSetting()
        {
            MainWindowViewModel.IsSearchingSubject.OnNext(true);

            var vm = GetViewModel(nameof(DetectingSsidViewModel)) as DetectingSsidViewModel;
            // If GetViewModel finds no DetectingSsidViewModel, null settings are passed to the
            // scenario.
            WawResult submitResult = await WawScenarioWrapper.GetWawScenario().SendWlanSettingsAsync(vm?.PcWlanSettingsInfo);

            switch (submitResult)
            {
                case WawResult.Success:
                    //does not come back next page
                    if (ApplicationSettings.IsNextButton)
                    {
                        // With IsNextButton set, a successful send ends the process with the
                        // Complete exit code instead of showing the completed page, so the break
                        // after it is not reached.
                        System.Environment.Exit((int)ExitCodeType.Complete);
                        break;
                    }
                    NavigatePage(new CompletedPage(), new CompletedViewModel(vm?.PcWlanSettingsInfo.Ssid));
                    break;
                case WawResult.OutOfTime:
                    NavigatePage(new FailedToConnectPage(), new FailedToConnectViewModel());
                    break;
                default:
                    break;
            }

            MainWindowViewModel.IsSearchingSubject.OnNext(false);
        }

        /// <summary>
        /// Driver Install
        /// </summary>
        private async void InstallDriver()
        {
            // NeedAdditionalMsi is cleared only on success, but the USB cable page is opened
            // either way.
            var isSuccess = await UsbScenario.InstallDriver(MainWindowViewModel.Config.DriverConfig);
            if (isSuccess)
            {
                MainWindowViewModel.Config.DriverConfig.NeedAdditionalMsi = false;
            }
            NavigatePage(new UsingUsbCablePage(), new UsingUsbCableViewModel(MainWindowViewModel.Config.ModelType));
        }

        /// <summary>
        /// Get error message from error code.
        /// </summary>
        /// <param name="errorCode">error code.</param>
        /// <returns>tuple(error title,error message)</returns>
        public static (string, string) GetSubmitErrorMessage(int errorCode)
        {
            // Only -1 gives the USB connection message, with its two text lines joined by a
            // newline; -2 and any other code give the WLAN module install message.
            if (errorCode == -1)
            {
                return (Resources.USBConnectionErrorDlg_Title,
                        Resources.USBConnectionErrorDlg_TextBlock_ConfirmUSB + System.Environment.NewLine + Resources.USBConnectionErrorDlg_TextBlock_ConfirmMachine);
            }

            return (Resources.WLANModuleInstallErrorDlg_Title, Resources.WLANModuleInstallErrorDlg_TextBlock_Hint);
        }

        /// <summary>
        /// Move to next page in waiting page in show dialog.
        /// </summary>
        private void WaitingToDialogPage()
        {
            // Only four waiting types have dialog-mode routines. SubmitWawWlanSetting and
            // InstallIppDriverWaiting fall to the default and do not navigate.
            switch (WaitingType)
            {
                case WaitingTypeEnum.MainWaiting:
                    MoveNextDialog();
                    break;
                case WaitingTypeEnum.UsbWaiting:
                    DiscoverUsbDeviceDialog();
                    break;
                case WaitingTypeEnum.SubmittingWaiting:
                    SubmitDataSettingDialog();
                    break;
                case WaitingTypeEnum.SetWawScenarioWaiting:
                    SubmitDetectedSsidSettingDialog();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Move to next test data.
        /// </summary>
        private async void MoveNextDialog()
        {
            // The fixed two-second delay keeps the waiting page visible before navigating.
            await Task.Delay(2000);
            NavigatePage(new DetectingSsidPage(), new DetectingSsidViewModel(new PcWlanSettings() { Ssid = "Test" }));
        }

        /// <summary>
        /// Move to next test data.
        /// </summary>
        private async void SubmitDataSettingDialog()
        {
            await Task.Delay(2000);
            NavigatePage(new DisconnectUSBCablePage(), new DisconnectUsbCableViewModel(Lib.Common.Data.Config.ModelType.Single));
        }

        /// <summary>
        /// Move to next test data.
        /// </summary>
        private async void DiscoverUsbDeviceDialog()
        {
            await Task.Delay(2000);
            NavigatePage(new SelectMachinePage(), new SelectMachineViewModel(ApplicationSettings.SampleDeviceList));
        }

        /// <summary>
        /// Move to next test data.
        /// </summary>
        private async void SubmitDetectedSsidSettingDialog()
        {
            // Unlike the other dialog routines, this one shows the busy indicator during its delay
            // and clears it after navigating.
            MainWindowViewModel.IsSearchingSubject.OnNext(true);
            await Task.Delay(2000);
            NavigatePage(new EnableWirelessConnectionPage(), new EnableWirelessConnectionViewModel(Lib.Common.Data.Config.PanelType.First));
            MainWindowViewModel.IsSearchingSubject.OnNext(false);
        }

    }
}
