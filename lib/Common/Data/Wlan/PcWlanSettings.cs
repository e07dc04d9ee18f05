/*
 * The PC's current network: its SSID, key, and whether it uses 5 GHz.
 */
namespace WlanWizard.Lib.Common.Data.Wlan
{
    /// <summary>
    /// PCが接続中の無線ネットワーク
    /// </summary>
    public class PcWlanSettings
    {
        public string Ssid { get; set; }
        public string Key { get; set; }
        public bool Is5GHz { get; set; }
    }
}
