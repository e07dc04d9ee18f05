/*
 * Reads the PC's current network on a worker thread and returns it with true only when the machine
 * could use it.
 */
using System.Threading.Tasks;
using WlanWizard.Lib.Common.Api;
using WlanWizard.Lib.Common.Data.Wlan;

namespace WlanWizard.Lib.Scenario.Common
{
    public static class CommonScenario
    {
        /// <summary>
        /// PCが接続中で機器が接続できる無線ネットワーク (5GHzは support5G のときのみ)
        /// </summary>
        public static Task<(bool, PcWlanSettings)> GetPcWlanSettingsScenarioAsync(bool support5G)
        {
            return Task.Run(() =>
            {
                var settings = Hosts.WlanAdapter?.GetCurrentNetwork();
                // Rejects a missing adapter host, no network, an empty SSID, or 5 GHz without
                // support; for example Is5GHz true with support5G false returns (false, null).
                return settings == null || string.IsNullOrEmpty(settings.Ssid) || (settings.Is5GHz && !support5G)
                    ? (false, (PcWlanSettings)null)
                    : (true, settings);
            });
        }
    }
}
