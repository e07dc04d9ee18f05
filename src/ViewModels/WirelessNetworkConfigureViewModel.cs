/*
 * Backs the settings confirmation page, which shows the SSID, authentication, encryption and IP
 * settings held in a SubmitData before they are sent. The main constructor copies these values
 * into reactive properties and turns enum values into display text through the dictionaries of the
 * registered ConfigureNetworkInfoViewModel. The parameterless constructor fills in sample values
 * for the designer. Send passes the same SubmitData and DeviceData to a waiting page.
 */
using System;
using WlanWizard.App.Models;
using WlanWizard.App.Properties;
using WlanWizard.App.Services;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Api;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Pjl;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.Lib.Scenario.Exception;
using WlanWizard.Lib.Scenario.Waw;
using static WlanWizard.App.Models.ExitCodeType;
using Reactive.Bindings;

namespace WlanWizard.App.ViewModels
{
    public class WirelessNetworkConfigureViewModel : CommonPageViewModel
    {
        #region Properties
        /// <summary>
        /// DistinctUntilChanged suppresses notifications for repeated equal values, and
        /// RaiseLatestValueOnSubscribe pushes the current value to each new subscriber.
        /// </summary>
        public ReactiveProperty<string> Ssid { get; } = new ReactiveProperty<string>(String.Empty, ReactivePropertyMode.DistinctUntilChanged | ReactivePropertyMode.RaiseLatestValueOnSubscribe);
        public ReactiveProperty<bool> IsStatic { get; } = new ReactiveProperty<bool>(false, ReactivePropertyMode.DistinctUntilChanged | ReactivePropertyMode.RaiseLatestValueOnSubscribe);
        public ReactiveProperty<string> IpAddress { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Subnet { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Gateway { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> AuthMethod { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> InnerAuthMethod { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> EncryptMode { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<bool> IsInnerAuthMethodShow { get; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool> IsOnlyShowSsid { get; } = new ReactiveProperty<bool>();
        #endregion

        /// <summary>
        /// The settings to show and later send; they are passed unchanged to the waiting page.
        /// </summary>
        private readonly SubmitData _submitData;

        /// <summary>
        /// Target device, forwarded to the waiting page together with the settings.
        /// </summary>
        private readonly DeviceData _deviceData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="submitData"></param>
        /// <param name="dev"></param>
        public WirelessNetworkConfigureViewModel(SubmitData submitData, DeviceData dev, bool isOnlyShowSsid)
        {
            Title = Resources.SettingsConfirmation_Title;

            _submitData = submitData;

            _deviceData = dev;

            // 「SSID」
            Ssid.Value = submitData.WlanName;
            // When this is true, the SSID is filled in but the auth, encryption and address texts
            // stay unset.
            IsOnlyShowSsid.Value = isOnlyShowSsid;

            // 「認証の内部方式」の表示有無を判定
            IsInnerAuthMethodShow.Value = _submitData.WLanInnerAuthMode != ObjaccValue.WlanInnerAuthMode.None && dev.IsEnterprise;

            // IsStatic is set even in SSID-only mode, while the address fields below are copied
            // only when not in SSID-only mode.
            IsStatic.Value = (submitData.TcpIpMethod == ObjaccValue.TcpIpMethod.Static);
            if (!isOnlyShowSsid)
            {
                // The view model is looked up by name; if the lookup yields no
                // ConfigureNetworkInfoViewModel, confVm is null and the ?. operator leaves the
                // three mode texts null.
                var confVm = GetViewModel(nameof(ConfigureNetworkInfoViewModel)) as ConfigureNetworkInfoViewModel;

                // 「認証モード」
                AuthMethod.Value = confVm?.WlanAuthModeLangDic[submitData.WLanAuthMode];

                // 「認証の内部方式」
                InnerAuthMethod.Value = IsInnerAuthMethodShow.Value ? confVm?.WlanInnerAuthModeLangDic[submitData.WLanInnerAuthMode] : String.Empty;

                // 「暗号化の方式」
                EncryptMode.Value = confVm?.WlanEncryptModeLangDic[submitData.WLanEncryptMode];

                // Address, subnet and gateway are copied only for static TCP/IP; with any other
                // method they stay null.
                if (_submitData.TcpIpMethod == ObjaccValue.TcpIpMethod.Static)
                {
                    IpAddress.Value = submitData.TcpIpAddress;
                    Subnet.Value = submitData.TcpIpSubnetMask;
                    Gateway.Value = submitData.TcpIpGateway;
                }
            }
        }

        /// <summary>
        /// [デザイン用] Constructor
        /// </summary>
        public WirelessNetworkConfigureViewModel()
        {
            Title = Resources.SettingsConfirmation_Title;

            // This is the same by-name lookup as in the main constructor; with no matching view
            // model the mode texts stay null.
            var confVm = GetViewModel(nameof(ConfigureNetworkInfoViewModel)) as ConfigureNetworkInfoViewModel;

            // 「SSID」
            Ssid.Value = ApplicationSettings.SampleApInfos[0].WlanName;

            // Forced to true so the designer shows the inner authentication row with PEAP.
            IsInnerAuthMethodShow.Value = true;

            // 「認証モード」
            AuthMethod.Value = confVm?.WlanAuthModeLangDic[ObjaccValue.WlanAuthMode.WpaEnterprise];

            // 「認証の内部方式」
            InnerAuthMethod.Value = IsInnerAuthMethodShow.Value ? confVm?.WlanInnerAuthModeLangDic[ObjaccValue.WlanInnerAuthMode.Peap] : String.Empty;

            // 「暗号化の方式」
            EncryptMode.Value = confVm?.WlanEncryptModeLangDic[ObjaccValue.WlanEncryptMode.TkipAes];

            // Fixed sample addresses for the designer; nothing here is sent.
            IsStatic.Value = true;
            IpAddress.Value = "192.168.1.1";
            Subnet.Value = "255.255.255.0";
            Gateway.Value = "192.168.0.1";
        }

        /// <summary>
        /// 「Send」ボタン押下イベント
        /// </summary>
        public override void NextPage()
        {
            // 画面遷移
            NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.SubmittingWaiting, _deviceData, _submitData, false));
        }
    }
}
