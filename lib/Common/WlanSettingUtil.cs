/*
 * Classifies a raw authentication-mode int from a scan as EAP-based or not.
 */
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;

namespace WlanWizard.Lib.Common
{
    public static class WlanSettingUtil
    {
        /// <summary>
        /// EAP系の認証方式か
        /// </summary>
        public static bool IsEnterprise(int authMode)
        {
            // The int is cast without a range check, so values outside the enum fall to default
            // and give false; for example 6 (WpaEnterprise) gives true and 3 (Wpa2Psk) gives
            // false.
            switch ((WlanAuthMode)authMode)
            {
                case WlanAuthMode.WpaEnterprise:
                case WlanAuthMode.Leap:
                case WlanAuthMode.EapFast:
                case WlanAuthMode.Peap:
                case WlanAuthMode.EapTtls:
                case WlanAuthMode.EapTls:
                case WlanAuthMode.EapMd5:
                    return true;
                default:
                    return false;
            }
        }
    }
}
