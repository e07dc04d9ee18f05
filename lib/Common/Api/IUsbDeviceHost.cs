using System.Collections.Generic;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;

namespace WlanWizard.Lib.Common.Api
{
    /// <summary>
    /// USB接続の機器
    /// 機器がUSBに無いときは UsbDeviceNotFoundException、無線モジュールが無いときは WlanModuleNotFoundException
    /// </summary>
    public interface IUsbDeviceHost
    {
        // USBに接続中の機器
        List<DeviceData> ListDevices();

        // 機器が見つけた無線ネットワークと、機器の現在の情報
        (List<ApInfo> Networks, DeviceData Device) ScanNetworks(DeviceData device);

        // 無線LAN設定を送信し、機器の接続結果を返す
        WlanReportCode Submit(DeviceData device, SubmitData submitData);
    }
}
