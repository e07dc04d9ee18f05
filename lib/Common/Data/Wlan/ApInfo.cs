/*
 * A network found by the machine's scan; authentication and encryption are raw ints that are cast
 * to ObjaccValue enums when SubmitData is built.
 */
namespace WlanWizard.Lib.Common.Data.Wlan
{
    /// <summary>
    /// 機器が見つけた無線ネットワーク
    /// </summary>
    public class ApInfo
    {
        public string WlanName { get; set; }
        public int WLanPowerLevel { get; set; }
        // ObjaccValue.WlanAuthMode の値
        public int WLanAuthModeDetail { get; set; }
        // ObjaccValue.WlanEncryptMode の値
        public int WLanEncryptModeDetail { get; set; }
    }
}
