/*
 * Builds the lookup tables behind the network settings screen: the label for every authentication,
 * inner authentication and encryption mode, and, for each authentication mode, the inner modes and
 * encryption modes that go with it. The labels are read from Resources once, here, and stored, so
 * a later culture change does not reach them.
 */
using System.Collections.Generic;
using WlanWizard.App.Properties;
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;

namespace WlanWizard.App.ViewModels
{
    public partial class ConfigureNetworkInfoViewModel
    {
        /// <summary>
        /// 各方式の表示名と、認証方式ごとの内部方式・暗号化方式を設定
        /// </summary>
        private void SetModeDic()
        {
            // Wpa2Psk and WpaEnterprise share the WPA label, so a label alone cannot be mapped
            // back to one mode; look up by key, not by text.
            WlanAuthModeLangDic = new Dictionary<WlanAuthMode, string>
            {
                { WlanAuthMode.Open, Resources.ConfigureNetworkInformation_ComboBoxItem_OpenSystem },
                { WlanAuthMode.Shared, Resources.ConfigureNetworkInformation_ComboBoxItem_SharedKey },
                { WlanAuthMode.Wpa2Psk, Resources.ConfigureNetworkInformation_ComboBoxItem_WPA },
                { WlanAuthMode.Wpa3Sae, Resources.ConfigureNetworkInformation_ComboBoxItem_WPA3_SAE },
                { WlanAuthMode.WpaEnterprise, Resources.ConfigureNetworkInformation_ComboBoxItem_WPA },
                { WlanAuthMode.EapFast, Resources.ConfigureNetworkInformation_ComboBoxItem_EAP_FAST },
                { WlanAuthMode.Peap, Resources.ConfigureNetworkInformation_ComboBoxItem_PEAP },
                { WlanAuthMode.EapTtls, Resources.ConfigureNetworkInformation_ComboBoxItem_EAP_TTLS },
                { WlanAuthMode.EapTls, Resources.ConfigureNetworkInformation_ComboBoxItem_EAP_TLS }
            };

            // Peap is both an outer mode above and an inner mode here; the two enums are separate,
            // so each table has its own entry.
            WlanInnerAuthModeLangDic = new Dictionary<WlanInnerAuthMode, string>
            {
                { WlanInnerAuthMode.None, Resources.ConfigureNetworkInformation_ComboBoxItem_NONE },
                { WlanInnerAuthMode.Chap, Resources.ConfigureNetworkInformation_ComboBoxItem_CHAP },
                { WlanInnerAuthMode.MsChap, Resources.ConfigureNetworkInformation_ComboBoxItem_MS_CHAP },
                { WlanInnerAuthMode.MsChapV2, Resources.ConfigureNetworkInformation_ComboBoxItem_MS_CHAPv2 },
                { WlanInnerAuthMode.Pap, Resources.ConfigureNetworkInformation_ComboBoxItem_PAP },
                { WlanInnerAuthMode.Gtc, Resources.ConfigureNetworkInformation_ComboBoxItem_GTC },
                { WlanInnerAuthMode.Peap, Resources.ConfigureNetworkInformation_ComboBoxItem_PEAP }
            };

            // Off uses the None1 resource, not the NONE resource used for the inner mode None.
            WlanEncryptModeLangDic = new Dictionary<WlanEncryptMode, string>
            {
                { WlanEncryptMode.Off, Resources.ConfigureNetworkInformation_ComboBoxItem_None1 },
                { WlanEncryptMode.Wep, Resources.ConfigureNetworkInformation_ComboBoxItem_WEP },
                { WlanEncryptMode.Tkip, Resources.ConfigureNetworkInformation_ComboBoxItem_TKIP },
                { WlanEncryptMode.Aes, Resources.ConfigureNetworkInformation_ComboBoxItem_AES },
                { WlanEncryptMode.TkipAes, Resources.ConfigureNetworkInformation_ComboBoxItem_TKIP_AES }
            };

            // One array instance is shared by all six WPA-family entries below, so changing an
            // element of it changes every one of them; the order Aes then Tkip is the order the
            // view model tests expect for Wpa2Psk.
            var wpa = new[] { WlanEncryptMode.Aes, WlanEncryptMode.Tkip };
            // Each value pairs the allowed inner modes with the allowed encryption modes. A null
            // inner list marks modes with no inner step (Open, Shared, Wpa2Psk, Wpa3Sae, EapTls),
            // and WpaEnterprise allows only Peap inside. Example: Shared allows only Wep, which is
            // the single encryption choice the tests expect after switching to Shared.
            _correspondingModeDic = new Dictionary<WlanAuthMode, (WlanInnerAuthMode[], WlanEncryptMode[])>
            {
                { WlanAuthMode.Open, (null, new[] { WlanEncryptMode.Off, WlanEncryptMode.Wep }) },
                { WlanAuthMode.Shared, (null, new[] { WlanEncryptMode.Wep }) },
                { WlanAuthMode.Wpa2Psk, (null, wpa) },
                { WlanAuthMode.Wpa3Sae, (null, new[] { WlanEncryptMode.Aes }) },
                { WlanAuthMode.WpaEnterprise, (new[] { WlanInnerAuthMode.Peap }, wpa) },
                { WlanAuthMode.EapFast, (new[] { WlanInnerAuthMode.None, WlanInnerAuthMode.MsChapV2, WlanInnerAuthMode.Gtc }, wpa) },
                { WlanAuthMode.Peap, (new[] { WlanInnerAuthMode.MsChapV2, WlanInnerAuthMode.Gtc }, wpa) },
                { WlanAuthMode.EapTtls, (new[] { WlanInnerAuthMode.Chap, WlanInnerAuthMode.MsChap, WlanInnerAuthMode.MsChapV2, WlanInnerAuthMode.Pap }, wpa) },
                { WlanAuthMode.EapTls, (null, wpa) }
            };
        }
    }
}
