/*
 * Polls the wireless adapter host for a machine in setup mode, then sends it the PC's network
 * settings, each step within its own time limit. SearchMachineAsync stores the found machine in
 * _machine, so a search must succeed before SendWlanSettingsAsync can, and ExitScenarioAsync
 * clears it. Only the user-setup search can be cancelled, through _userSetupCancel, which each
 * UserSetupScenarioAsync call replaces.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WlanWizard.Lib.Common.Api;
using WlanWizard.Lib.Common.Data.Command;
using WlanWizard.Lib.Common.Data.Wlan;

namespace WlanWizard.Lib.Scenario.Waw
{
    /// <summary>
    /// PCの無線ネットワーク設定を、無線セットアップモードの機器へ無線で渡す
    /// </summary>
    public class WawScenario
    {
        public TimeSpan FirstSetupTimeLimit { get; set; } = TimeSpan.FromSeconds(10);

        public TimeSpan UserSetupTimeLimit { get; set; } = TimeSpan.FromMinutes(2);

        public TimeSpan SendTimeLimit { get; set; } = TimeSpan.FromSeconds(60);

        public TimeSpan PollInterval { get; set; } = TimeSpan.FromSeconds(1);

        // 見つけた機器
        private string _machine;

        /// <summary>
        /// Created up front so that cancel and exit calls work before any user search has started.
        /// </summary>
        private CancellationTokenSource _userSetupCancel = new CancellationTokenSource();

        public Task<bool> Init()
        {
            // False when no adapter host is assigned or the adapter reports itself absent.
            return Task.Run(() => Hosts.WlanAdapter != null && Hosts.WlanAdapter.IsPresent());
        }

        public Task<WawResult> FirstSetupScenarioAsync()
        {
            return SearchMachineAsync(FirstSetupTimeLimit, CancellationToken.None);
        }

        /// <summary>
        /// ユーザーが機器のパネルでセットアップモードにするのを待つ
        /// </summary>
        public Task<WawResult> UserSetupScenarioAsync()
        {
            _userSetupCancel = new CancellationTokenSource();
            return SearchMachineAsync(UserSetupTimeLimit, _userSetupCancel.Token);
        }

        public Task UserSetupCancelScenarioAsync()
        {
            _userSetupCancel.Cancel();
            return Task.CompletedTask;
        }

        public async Task<WawResult> SendWlanSettingsAsync(PcWlanSettings pcWlanSettings)
        {
            var end = DateTime.Now + SendTimeLimit;
            // Retries while no machine is known or sending fails; with the 60 s limit and 1 s
            // interval that is roughly one try per second, and the deadline is checked only after
            // a failed try.
            while (!await Task.Run(() => _machine != null && Hosts.WlanAdapter.SendSettings(_machine, pcWlanSettings)))
            {
                if (DateTime.Now >= end) return WawResult.OutOfTime;
                await Task.Delay(PollInterval);
            }
            return WawResult.Success;
        }

        public Task ExitScenarioAsync()
        {
            _userSetupCancel.Cancel();
            _machine = null;
            return Task.CompletedTask;
        }

        private async Task<WawResult> SearchMachineAsync(TimeSpan timeLimit, CancellationToken token)
        {
            var end = DateTime.Now + timeLimit;
            try
            {
                // The token stops the scan only before it starts, or stops the delay; cancellation
                // ends in Error, the same result as a lost adapter.
                while ((_machine = await Task.Run(() => Hosts.WlanAdapter.FindMachineInSetupMode(), token)) == null)
                {
                    if (!Hosts.WlanAdapter.IsPresent()) return WawResult.Error;
                    if (DateTime.Now >= end) return WawResult.OutOfTime;
                    await Task.Delay(PollInterval, token);
                }
                return WawResult.Success;
            }
            catch (OperationCanceledException)
            {
                return WawResult.Error;
            }
        }
    }
}
