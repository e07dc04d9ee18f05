/*
 * Settings read from the configuration file by XML deserialization at startup: which panel the
 * wizard shows, the WawSupport and 5 GHz flags, the vendor ID used to match USB devices, the model
 * type and the driver installer options.
 */
namespace WlanWizard.Lib.Common.Data.Config
{
    /// <summary>
    /// 設定ファイル (Configuration.xml) の内容
    /// </summary>
    public class Configuration
    {
        public PanelType PanelType { get; set; }
        public bool WawSupport { get; set; }
        public bool Support5G { get; set; }
        // 機器のベンダーID (例: "VID_04F9")
        public string Vid { get; set; }
        public ModelType ModelType { get; set; }
        /// <summary>
        /// Initialized here so DriverConfig can still be read when the file omits that element.
        /// </summary>
        public DriverConfig DriverConfig { get; set; } = new DriverConfig();
    }

    public class DriverConfig
    {
        public bool NeedAdditionalMsi { get; set; }
        // IPPドライバのMSIファイル
        public string MsiPath { get; set; }
    }

    public enum PanelType
    {
        None,
        First,
        Second,
        Third,
        Fourth,
        NonWps,
        Wps,
        EasySettings,
        InitialSetting,
        Error
    }

    public enum ModelType
    {
        Pjl,
        OtherModel,
        Single,
        Multiple
    }
}
