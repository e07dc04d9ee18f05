/*
 * Process-wide USB and wireless-adapter hosts that scenario code calls; both stay null until
 * assigned at startup.
 */
namespace WlanWizard.Lib.Common.Api
{
    /// <summary>
    /// プログラムの起動時に実装を設定する
    /// </summary>
    public static class Hosts
    {
        public static IUsbDeviceHost Usb { get; set; }

        public static IWlanAdapterHost WlanAdapter { get; set; }
    }
}
