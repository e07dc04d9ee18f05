/*
 * Codes the machine reports after a settings submission, from completion through specific error
 * kinds; SubmitMethod has the single value Https.
 */
namespace WlanWizard.Lib.Common.Data.Wlan
{
    /// <summary>
    /// 機器の無線LAN設定レポート
    /// </summary>
    public enum WlanReportCode
    {
        R00WlanSettingCompletion,
        R02SsidNotFoundError,
        R03NetworkKeyEapPasswordError,
        R04DetailedSecurityError,
        R05IpAddressSettingError,
        R06OtherError
    }

    public enum SubmitMethod
    {
        Https
    }
}
