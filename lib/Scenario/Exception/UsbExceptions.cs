namespace WlanWizard.Lib.Scenario.Exception
{
    /// <summary>
    /// 機器がUSBに接続されていない (エラーコード -1)
    /// </summary>
    public class UsbDeviceNotFoundException : System.Exception
    {
    }

    /// <summary>
    /// 機器に無線モジュールが無い (エラーコード -2)
    /// </summary>
    public class WlanModuleNotFoundException : System.Exception
    {
    }
}
