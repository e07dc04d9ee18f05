/*
 * Drives the network-settings step of the wizard. Each authentication method the user picks
 * rebuilds the encryption and inner-authentication lists and decides whether a network key field
 * is shown. Reactive subscriptions chain these updates, so hiding the key field clears the key and
 * hiding the inner method resets it to None. Which methods are offered depends on whether the
 * submitted network is enterprise and on what the device supports. NextPage checks the key, copies
 * the choices into the shared SubmitData and moves to the certificate page for enterprise methods
 * or to the wireless network page otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Reactive.Bindings;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.Lib.Common;
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.App.Services;

namespace WlanWizard.App.ViewModels
{    
    public partial class ConfigureNetworkInfoViewModel : CommonNetworkKeyPageViewModel
    {
        private readonly DeviceData _deviceData;
        public bool IsEnterpriseWlan { get; }

        /// <summary>
        /// Per authentication method: the allowed inner methods (null when the method has none) and
        /// the allowed encryption modes, read by AuthMethodSelectChange.
        /// </summary>
        private Dictionary<WlanAuthMode, (WlanInnerAuthMode[], WlanEncryptMode[])> _correspondingModeDic;
        private SubmitData _submitData;

        public Dictionary<WlanAuthMode, string> WlanAuthModeLangDic { get; set; }
        
        public Dictionary<WlanInnerAuthMode, string> WlanInnerAuthModeLangDic { get; set; }
        
        public Dictionary<WlanEncryptMode, string> WlanEncryptModeLangDic { get; set; }

        public ReactiveProperty<string> Ssid { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<WlanAuthMode> AuthMethod { get; } = new ReactiveProperty<WlanAuthMode>();

        public ReactiveProperty<WlanInnerAuthMode> InnerAuthMethod { get; } = new ReactiveProperty<WlanInnerAuthMode>();

        public ReactiveProperty<WlanEncryptMode> EncryptMode { get; } = new ReactiveProperty<WlanEncryptMode>();

        public ReactiveCollection<ModeWithLang<WlanAuthMode>> AuthMethodList { get; } = new ReactiveCollection<ModeWithLang<WlanAuthMode>>();

        public ReactiveCollection<ModeWithLang<WlanInnerAuthMode>> InnerAuthMethodList { get; } = new ReactiveCollection<ModeWithLang<WlanInnerAuthMode>>();
        
        public ReactiveCollection<ModeWithLang<WlanEncryptMode>> EncryptModeList { get; } = new ReactiveCollection<ModeWithLang<WlanEncryptMode>>();

        public ReactiveProperty<string> NetworkKey { get; } = new ReactiveProperty<string>(string.Empty);

        public ReactiveProperty<bool> IsInnerAuthMethodShow { get; } = new ReactiveProperty<bool>();

        public ReactiveProperty<bool> IsNetworkKeyShow { get; } = new ReactiveProperty<bool>();

        public ReactiveCommand ConfigureIpAddressCommand { get; } = new ReactiveCommand();

        public ReactiveCommand HelpApInfoCommand { get; } = new ReactiveCommand();

        public ConfigureNetworkInfoViewModel(SubmitData submitData, DeviceData dev)
        {
            _submitData = submitData;
            _deviceData = dev;

            // Decides once which kind of methods IsAddMode offers.
            IsEnterpriseWlan = WlanSettingUtil.IsEnterprise((int)_submitData.WLanAuthMode);
            Ssid.Value = submitData.WlanName;
            NetworkKey.Value = submitData.WlanNetworkKey ?? string.Empty;

            // Must run before the lines below, which read the language dictionaries and, through
            // the AuthMethod subscription, _correspondingModeDic.
            SetModeDic();

            WlanAuthModeLangDic.Where(x => IsAddMode(x.Key))
                .ToList()
                .ForEach(t => AuthMethodList.Add(new ModeWithLang<WlanAuthMode>(t.Key, t.Value)));

            // Leap and EapMd5 are never offered in the list, so an enterprise submission with
            // either one opens on EapFast; a non-enterprise submission always opens on Open.
            AuthMethod.Value = IsEnterpriseWlan ? GetEnterpriseWlanAuthMode(_submitData.WLanAuthMode) : WlanAuthMode.Open;
            // Subscribe calls AuthMethodSelectChange immediately with the current method, filling
            // the encryption and inner lists before the subscriptions below exist.
            AuthMethod.Subscribe(AuthMethodSelectChange);

            EncryptMode.Subscribe(t =>
            {                    
                // Only for Open does the encryption mode decide key visibility here, with the key
                // shown just for WEP; for other methods AuthMethodSelectChange sets it.
                if (AuthMethod.Value == WlanAuthMode.Open)
                {
                    IsNetworkKeyShow.Value = t == WlanEncryptMode.Wep;
                }
            });
            
            ConfigureIpAddressCommand.Subscribe(x =>
            {
                // Replaces _submitData with the object the IP dialog returns; GetSubmitData later
                // writes onto that object.
                _submitData = new MessageUtil().ShowIpConfigure(_submitData);
            });

            HelpApInfoCommand.Subscribe(_ => { new MessageUtil().ShowHelpInfo(); });

            // Attached after the initial visibility is set, so it fires immediately: a submitted
            // key is dropped when the field starts hidden, for example with Open and encryption
            // Off.
            IsNetworkKeyShow.Subscribe(x =>
            {
                NetworkKey.Value = !x ? string.Empty : NetworkKey.Value;
            });

            IsInnerAuthMethodShow.Subscribe(x =>
            {
                InnerAuthMethod.Value = !x 
                    ? WlanInnerAuthMode.None 
                    : InnerAuthMethod.Value;
            });
        }

        /// <summary>
        /// Sample setup with the first sample device, EAP-FAST support switched on and every method
        /// listed unfiltered; _submitData stays null and IsEnterpriseWlan stays false.
        /// </summary>
        public ConfigureNetworkInfoViewModel()
        {
            _deviceData = Models.ApplicationSettings.SampleDeviceList[0];
            _deviceData.AuthSupportInfo.EapFast = true;

            SetModeDic();
            WlanAuthModeLangDic.ToList().ForEach(t => AuthMethodList.Add(new ModeWithLang<WlanAuthMode>(t.Key, t.Value)));
            
            AuthMethod.Value = WlanAuthMode.EapFast;
            AuthMethod.Subscribe(AuthMethodSelectChange);

            HelpApInfoCommand.Subscribe(_ => { new MessageUtil().ShowHelpInfo(); });
            ConfigureIpAddressCommand.Subscribe(x =>
            {
                _submitData = new MessageUtil().ShowIpConfigure(new SubmitData());
            });
        }
        
        /// <summary>
        /// The Open and EapTtls checks read AuthMethod.Value, which equals mode when this runs from
        /// the AuthMethod subscription. A mode with no entry in _correspondingModeDic leaves every
        /// list as it was.
        /// </summary>
        public void AuthMethodSelectChange(WlanAuthMode mode)
        {
            if (!_correspondingModeDic.ContainsKey(mode)) return;
            
            UpdateModeList(_correspondingModeDic[mode].Item2, EncryptModeList, EncryptMode, WlanEncryptModeLangDic);

            // Enterprise methods never show the key; non-enterprise methods show it unless the
            // pair is Open with encryption Off.
            IsNetworkKeyShow.Value = !WlanSettingUtil.IsEnterprise((int)mode) 
                                     && (AuthMethod.Value != WlanAuthMode.Open 
                                         || EncryptMode.Value != WlanEncryptMode.Off);

            // The inner list appears only when the method has inner modes and the device is
            // enterprise-capable. Hiding it makes the IsInnerAuthMethodShow subscription reset
            // InnerAuthMethod to None.
            if (_correspondingModeDic[mode].Item1 == null || !_deviceData.IsEnterprise)
            {
                IsInnerAuthMethodShow.Value = false;

                return;
            }

            UpdateModeList(_correspondingModeDic[mode].Item1, InnerAuthMethodList, InnerAuthMethod, WlanInnerAuthModeLangDic);

            if (AuthMethod.Value == WlanAuthMode.EapTtls)
            {
                // for Ttls default InnerAuthMode is Pap
                InnerAuthMethod.Value = WlanInnerAuthMode.Pap;
            }

            IsInnerAuthMethodShow.Value = true;
        }
        
        public override void NextPage()
        {
            // The key is validated only while its field is visible; on any error the message is
            // shown and the page stays.
            if (IsNetworkKeyShow.Value)
            {
                var networkKeyErr = KeyErrorType(AuthMethod.Value, EncryptMode.Value, NetworkKey.Value);

                if (networkKeyErr != NetworkKeyErrorEnum.Normal)
                {
                    ShowErrorMessage(networkKeyErr);
                    return;
                }
            }

            if (WlanSettingUtil.IsEnterprise((int)AuthMethod.Value))
            {
                NavigatePage(
                    new Views.Pages.CertificateConfigurePage(), 
                    new CertificateConfigureViewModel(GetSubmitData(), _deviceData));
            }
            else
            { 
                NavigatePage(
                    new Views.Pages.WirelessNetworkConfigurePage(), 
                    new WirelessNetworkConfigureViewModel(GetSubmitData(), _deviceData, false));
            }
        }

        /// <summary>
        /// Shows the three key error messages one after another, then opens the certificate page
        /// with its sample view model.
        /// </summary>
        public override void NextPageForShowDialog()
        {
            ShowErrorMessage(NetworkKeyErrorEnum.HexWep);
            ShowErrorMessage(NetworkKeyErrorEnum.AsciiWep);
            ShowErrorMessage(NetworkKeyErrorEnum.Passphrase);
            
            NavigatePage(
                new Views.Pages.CertificateConfigurePage(), 
                new CertificateConfigureViewModel());
        }

        private WlanAuthMode GetEnterpriseWlanAuthMode(WlanAuthMode wlanAuthMode)
        {
            return wlanAuthMode != WlanAuthMode.Leap && wlanAuthMode != WlanAuthMode.EapMd5
                ? wlanAuthMode
                : WlanAuthMode.EapFast;
        }

        /// <summary>
        /// modeArray must hold at least one mode, and every mode needs an entry in dic, since First
        /// and the indexer throw otherwise. The selection is first set to default because
        /// ReactiveProperty skips assignments equal to its current value. This way, picking the
        /// first item still notifies subscribers when it equals the previous choice, unless that
        /// choice is default(T).
        /// </summary>
        private void UpdateModeList<T>(IEnumerable<T> modeArray, ICollection<ModeWithLang<T>> collection, IReactiveProperty<T> selectedItem, Dictionary<T, string> dic)
        {
            collection.Clear();
            modeArray.ToList().ForEach(x =>
            {
                collection.Add(new ModeWithLang<T>(x, dic[x]));
            });
            selectedItem.Value = default(T);
            selectedItem.Value = collection.First().Mode;
        }

        /// <summary>
        /// Non-enterprise methods are offered only for a non-enterprise network. Enterprise methods
        /// are offered in both cases when the device supports them, and EAP-TLS also needs at least
        /// one device certificate.
        /// </summary>
        private bool IsAddMode(WlanAuthMode mode)
        {
            if (!WlanSettingUtil.IsEnterprise((int)mode))
            {
                return !IsEnterpriseWlan;
            }

            return mode != WlanAuthMode.EapTls 
                   ? IsEnterpriseSupport(mode) 
                   : IsEnterpriseSupport(mode) && _deviceData.CertInfos != null && _deviceData.CertInfos.Any();
        }

        /// <summary>
        /// Reads the device's support flag for the four enterprise methods; any other method, such
        /// as Leap, counts as unsupported.
        /// </summary>
        private bool IsEnterpriseSupport(WlanAuthMode mode)
        {
            switch (mode)
            {
                case WlanAuthMode.EapFast:
                    return _deviceData.AuthSupportInfo.EapFast;
                case WlanAuthMode.Peap:
                    return _deviceData.AuthSupportInfo.Peap;
                case WlanAuthMode.EapTtls:
                    return _deviceData.AuthSupportInfo.EapTtls;
                case WlanAuthMode.EapTls:
                    return _deviceData.AuthSupportInfo.EapTls;
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Copies the page state into the shared SubmitData and returns that same object, which the
        /// next view model then receives.
        /// </summary>
        private SubmitData GetSubmitData()
        {
            _submitData.WlanName = Ssid.Value;
            _submitData.WLanAuthMode = AuthMethod.Value;
            _submitData.WLanInnerAuthMode = InnerAuthMethod.Value;
            _submitData.WLanEncryptMode = EncryptMode.Value;
            _submitData.WlanNetworkKey = NetworkKey.Value;
            
            return _submitData;
        }
    }
}
