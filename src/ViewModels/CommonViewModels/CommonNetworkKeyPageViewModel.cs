/*
 * Validates a wireless network key against the chosen authentication and encryption modes and
 * reports problems to the user. KeyErrorType classifies the key. ShowErrorMessage takes that
 * classification, builds the title and body with GetErrorText, and shows them in a caution dialog.
 */
using WlanWizard.Lib.Common.Data.Pjl;
using System;
using System.Text.RegularExpressions;
using WlanWizard.App.Models;
using WlanWizard.App.Properties;
using WlanWizard.App.Services;
using System.Linq;
using WlanWizard.Lib.Common.Data.Wlan;

namespace WlanWizard.App.ViewModels.CommonViewModels
{
    public class CommonNetworkKeyPageViewModel : CommonPageViewModel
    {
        /// <summary>
        /// エラーメッセージを表示
        /// </summary>
        public void ShowErrorMessage(NetworkKeyErrorEnum type)
        {
            (string errorTitle, string errorMessage) = GetErrorText(type);

            // The dialog has no Cancel button, so its return value carries nothing and is ignored.
            MessageUtil.ShowMessage(errorTitle, errorMessage, false, MessageDialogViewModel.MessageType.Caution);
        }

        /// <summary>
        /// エラーメッセージの文字列を取得
        /// </summary>
        public (string, string) GetErrorText(NetworkKeyErrorEnum type)
        {
            switch (type)
            {
                case NetworkKeyErrorEnum.AsciiWep:
                    return (Resources.IncorrectWEPASCIIKeyDlg_Title,
                            Resources.IncorrectWEPASCIIKeyDlg_TextBlock_Hint1 + Environment.NewLine +
                            Resources.IncorrectWEPASCIIKeyDlg_TextBlock_Hint2 + Environment.NewLine + Environment.NewLine +
                            Resources.IncorrectWEPASCIIKeyDlg_TextBlock_Hint3 + Environment.NewLine +
                            Resources.IncorrectWEPASCIIKeyDlg_TextBlock_Hint4);

                case NetworkKeyErrorEnum.HexWep:
                    return (Resources.IncorrectWEPHexKeyDlg_Title,
                            Resources.IncorrectWEPHexKeyDlg_TextBlock_Hint1 + Environment.NewLine +
                            Resources.IncorrectWEPHexKeyDlg_TextBlock_Hint2 + Environment.NewLine + Environment.NewLine +
                            Resources.IncorrectWEPHexKeyDlg_TextBlock_Hint3 + Environment.NewLine +
                            Resources.IncorrectWEPHexKeyDlg_TextBlock_Hint4);
                case NetworkKeyErrorEnum.Passphrase:
                    return (Resources.IncorrectNetworkKeyDlg_Title, Resources.IncorrectNetworkKeyDlg_TextBlock_Hint);
                default:
                    // Normal and any other value yield two empty strings.
                    return (String.Empty, String.Empty);
            }
        }

        /// <summary>
        /// [設定] キーエラーの場合, エラー種別を返します
        /// </summary>
        /// <param name="submitData">入力データ</param>
        /// <returns>エラー情報</returns>
        /// <remarks>
        ///キー情報エラーが無い場合は[0:NORMAL]を返します。
        ///ASCII 文字列指定の WEP には 5,10,13,26 以外の文字数が指定されている場合には[1:ASCII_WEP]エラーを返します。
        ///HEX 文字列指定の WEP キーにｱｽｷｰ以外の文字が指定されている場合は[2:HEX_WEP]エラーを返します。
        ///WPA-PSK系の認証時に、8文字未満or 63文字超が指定されている場合は[3:PASSPHRASE]エラーを返します。
        /// </remarks>
        public NetworkKeyErrorEnum KeyErrorType(ObjaccValue.WlanAuthMode wlanAuthMode, ObjaccValue.WlanEncryptMode encryptMode, string networkKey)
        {
            // Only the Open/Shared and PSK/SAE modes are checked; any other mode, such as an
            // enterprise mode, returns Normal whatever the key.
            switch (wlanAuthMode)
            {
                //Open, Shared
                case ObjaccValue.WlanAuthMode.Open:
                case ObjaccValue.WlanAuthMode.Shared:
                    // For Open or Shared, the key is checked only with WEP; without WEP any key is
                    // accepted.
                    if (encryptMode == ObjaccValue.WlanEncryptMode.Wep)
                    {
                        //WEP 指定の場合の文字数(10,26文字)と文字チェック
                        if (!new int[] { 5, 10, 13, 26 }.Contains(networkKey.Length))
                        {
                            // Any length other than 5, 10, 13 or 26 is an ASCII WEP error even if
                            // the characters are hex; for example, a 12-character key returns
                            // AsciiWep.
                            return NetworkKeyErrorEnum.AsciiWep;
                        }
                        else if (new int[] { 10, 26 }.Contains(networkKey.Length))
                        {
                            // Lengths 10 and 26 are treated as hex keys and may contain only 0-9,
                            // A-F or a-f, so "12345G7890" returns HexWep; lengths 5 and 13 pass
                            // with any characters.
                            if (!Regex.IsMatch(networkKey, "^[0-9A-Fa-f]+$"))
                            {
                                return NetworkKeyErrorEnum.HexWep;
                            }
                        }
                    }
                    break;

                //WPA2PSK, WPAPSK, WPA2PSK(Transitional), WPA3-SAE
                case ObjaccValue.WlanAuthMode.WpaPsk:
                case ObjaccValue.WlanAuthMode.Wpa2Psk:
                case ObjaccValue.WlanAuthMode.Wpa3Sae:
                case ObjaccValue.WlanAuthMode.Wpa2PskWpa3Sae:
                    // Passphrases need 8 to 63 characters inclusive: 7 or 64 characters return
                    // Passphrase, while 8 and 63 pass.
                    if (networkKey.Length < 8 || networkKey.Length > 63)
                    {
                        return NetworkKeyErrorEnum.Passphrase;
                    }
                    break;

            }
            return NetworkKeyErrorEnum.Normal;
        }
    }
}
