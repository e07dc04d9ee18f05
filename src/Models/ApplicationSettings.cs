/*
 * Process-wide static state shared by view models: two flags, plus fixed sample devices and access
 * points that design-time code uses in place of real ones, such as the parameterless constructor
 * of WirelessNetworkConfigureViewModel.
 */
using System.Collections.Generic;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.Lib.Scenario.Waw;
using WlanWizard.App.Views.Pages;

namespace WlanWizard.App.Models
{
    public class ApplicationSettings
    {
        /// <summary>
        /// Selects whether each new page view model routes its Next button through
        /// NextPageForShowDialog rather than NextPage.
        /// </summary>
        public static bool IsShowDialog { get; set; } = false;

        public static bool IsNextButton { get; set; } = false;

        /// <summary>
        /// [デザイン用]Devide Listのサンプルデータを作成
        /// </summary>
        public static List<DeviceData> SampleDeviceList { get; } = new List<DeviceData>()
        {
            new DeviceData() {
                // Each sample device gets its own AuthSupportInfo with EapTls enabled; the two
                // entries differ only in MAC address, serial and product ID.
                AuthSupportInfo = new AuthSupportInfo("test") { EapTls = true },
                MacAddress = "A1-B2-C3-D4-E5-F6",
                Serial = "A12345-1234567890",
                VendorId = "VID_04F9",
                ProductId = "PID_03F4",
                ModelName = "MFC-L8900CDW"
            },
            new DeviceData()
            {
                AuthSupportInfo = new AuthSupportInfo("test") { EapTls = true },
                MacAddress = "A1-B2-C3-D4-E5-F7",
                Serial = "A12345-1234567891",
                VendorId = "VID_04F9",
                ProductId = "PID_03F1",
                ModelName = "MFC-L8900CDW"
            }
        };

        /// <summary>
        /// [デザイン用]AP情報Listのサンプルデータを作成
        /// </summary>
        public static List<ApInfo> SampleApInfos { get; } = new List<ApInfo>()
        {
            new ApInfo() { WlanName = "Dummy_AP_01", WLanPowerLevel = 5 },
            new ApInfo() { WlanName = "Dummy_AP_02", WLanPowerLevel = 5 }
        };

    }
}
