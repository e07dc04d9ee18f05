/*
 * Enumerations for the wireless settings sent to the machine: authentication, encryption, inner
 * EAP authentication, server certificate checking and IP addressing.
 */
namespace WlanWizard.Lib.Common.Data.Pjl
{
    /// <summary>
    /// 無線LAN設定で使う値の定義
    /// </summary>
    public static class ObjaccValue
    {
        /// <summary>
        /// ApInfo carries these as ints that are cast straight to this enum, so member order fixes
        /// the mapping: Open is 0, Shared 1, WpaPsk 2, and reordering changes it.
        /// </summary>
        public enum WlanAuthMode
        {
            Open,
            Shared,
            WpaPsk,
            Wpa2Psk,
            Wpa3Sae,
            Wpa2PskWpa3Sae,
            WpaEnterprise,
            Leap,
            EapFast,
            Peap,
            EapTtls,
            EapTls,
            EapMd5
        }

        public enum WlanEncryptMode
        {
            Off,
            Wep,
            Tkip,
            Aes,
            TkipAes
        }

        public enum WlanInnerAuthMode
        {
            None,
            Chap,
            MsChap,
            MsChapV2,
            Pap,
            Gtc,
            Peap
        }

        public enum WLanServerCertVerification
        {
            NoVerification,
            CACert,
            CACert_ServerId
        }

        public enum TcpIpMethod
        {
            Dhcp,
            Static
        }
    }
}
