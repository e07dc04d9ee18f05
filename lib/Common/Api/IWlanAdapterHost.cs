using WlanWizard.Lib.Common.Data.Wlan;

namespace WlanWizard.Lib.Common.Api
{
    /// <summary>
    /// PCの無線LANアダプター
    /// </summary>
    public interface IWlanAdapterHost
    {
        // アダプターがあるか
        bool IsPresent();

        // PCが接続中の無線ネットワーク (未接続は null)
        PcWlanSettings GetCurrentNetwork();

        // 無線セットアップモードの機器 (範囲内に無いときは null)
        string FindMachineInSetupMode();

        // 機器に無線LAN設定を渡す (機器が接続できたら true)
        bool SendSettings(string machine, PcWlanSettings pcWlanSettings);
    }
}
