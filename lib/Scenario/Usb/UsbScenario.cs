/*
 * Wraps USB host calls for the wizard: vendor-filtered discovery, network scans, building
 * SubmitData from a scanned network, submission, and driver installation through msiexec. Device
 * calls run on a worker thread through CallDeviceAsync, which turns the two known device
 * exceptions into codes -1 and -2 (0 on success) and lets any other exception through.
 * AddPcWlanSettingsToSubmitDataAsync scans again and uses the PC's network only when the machine
 * sees the same SSID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using WlanWizard.Lib.Common.Api;
using WlanWizard.Lib.Common.Data.Config;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.Lib.Scenario.Exception;
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;

namespace WlanWizard.Lib.Scenario.Usb
{
    public static class UsbScenario
    {
        /// <summary>
        /// ベンダーIDが一致するUSB接続の機器
        /// </summary>
        public static Task<List<DeviceData>> DiscoverUsbDeviceAsync(string vid)
        {
            // Vendor IDs are compared ignoring case, so "vid_04f9" matches "VID_04F9".
            return Task.Run(() => Hosts.Usb.ListDevices().Where(x => string.Equals(x.VendorId, vid, StringComparison.OrdinalIgnoreCase)).ToList());
        }

        /// <summary>
        /// 機器が見つけた無線ネットワーク (エラーコード 0, -1:USB未接続, -2:無線モジュール無し)
        /// </summary>
        public static async Task<(int, List<ApInfo>, DeviceData)> SearchAvailableWirelessNetworkInfosAsync(DeviceData device)
        {
            var (errorCode, result) = await CallDeviceAsync(() => Hosts.Usb.ScanNetworks(device)).ConfigureAwait(false);
            // On failure the caller gets null networks and its own device back; on success the
            // device returned by the scan replaces it.
            return errorCode == 0 ? (0, result.Networks, result.Device) : (errorCode, null, device);
        }

        /// <summary>
        /// PCの無線ネットワークを機器が見つけていれば、その設定を送信データに加える
        /// </summary>
        public static async Task<(bool, SubmitData)> AddPcWlanSettingsToSubmitDataAsync(DeviceData device, PcWlanSettings pcWlanSettings, SubmitData submitData)
        {
            if (pcWlanSettings == null) return (false, submitData);

            var (_, result) = await CallDeviceAsync(() => Hosts.Usb.ScanNetworks(device)).ConfigureAwait(false);
            // SSIDs must match exactly, case included; with several entries of the same name the
            // first one is used.
            var apInfo = result.Networks?.FirstOrDefault(x => x.WlanName == pcWlanSettings.Ssid);
            if (apInfo == null) return (false, submitData);

            // Authentication and encryption come from the machine's scan, and only the key comes
            // from the PC.
            AddApInfoToSubmitData(apInfo, submitData, SubmitMethod.Https);
            submitData.WlanNetworkKey = pcWlanSettings.Key;
            return (true, submitData);
        }

        /// <summary>
        /// 無線LAN設定を送信 (エラーコード 0, -1, -2 と機器のレポート)
        /// </summary>
        public static Task<(int, WlanReportCode)> SubmitWirelessNetworkSettingsAsync(DeviceData device, SubmitData submitData)
        {
            // On -1 or -2 the report is default(WlanReportCode), which is
            // R00WlanSettingCompletion, so callers must check the code before the report.
            return CallDeviceAsync(() => Hosts.Usb.Submit(device, submitData));
        }

        /// <summary>
        /// 無線ネットワークのSSID・認証・暗号化を送信データに加える
        /// </summary>
        public static (bool, SubmitData) AddApInfoToSubmitData(ApInfo apInfo, SubmitData submitData, SubmitMethod method)
        {
            // Mutates the passed object and returns it with true in every case.
            submitData.WlanName = apInfo.WlanName;
            submitData.WLanAuthMode = (WlanAuthMode)apInfo.WLanAuthModeDetail;
            submitData.WLanEncryptMode = (WlanEncryptMode)apInfo.WLanEncryptModeDetail;
            return (true, submitData);
        }

        /// <summary>
        /// IPPドライバのMSIをインストール (相対パスはプログラムのフォルダから)
        /// </summary>
        public static Task<bool> InstallDriver(DriverConfig driverConfig)
        {
            return Task.Run(() =>
            {
                // Path.Combine resolves a relative MsiPath against the application folder, while
                // an absolute one replaces the folder; /qn installs without UI, and success means
                // exit code 0.
                var info = new ProcessStartInfo("msiexec", $"/i \"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, driverConfig.MsiPath)}\" /qn") { UseShellExecute = false, CreateNoWindow = true };
                try
                {
                    using (var process = Process.Start(info))
                    {
                        process.WaitForExit();
                        return process.ExitCode == 0;
                    }
                }
                catch (Win32Exception)
                {
                    // Thrown when msiexec cannot be started; it is reported as false instead of
                    // being thrown.
                    return false;
                }
            });
        }

        /// <summary>
        /// Maps UsbDeviceNotFoundException to -1 and WlanModuleNotFoundException to -2, each with
        /// default(T).
        /// </summary>
        private static async Task<(int, T)> CallDeviceAsync<T>(Func<T> call)
        {
            try
            {
                return (0, await Task.Run(call).ConfigureAwait(false));
            }
            catch (UsbDeviceNotFoundException)
            {
                return (-1, default(T));
            }
            catch (WlanModuleNotFoundException)
            {
                return (-2, default(T));
            }
        }
    }
}
