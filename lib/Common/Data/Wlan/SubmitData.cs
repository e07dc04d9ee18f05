/*
 * Wireless settings gathered by the wizard pages and sent to the machine over USB: network and
 * security, EAP credentials and certificate checks, and TCP/IP addressing.
 */
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;

namespace WlanWizard.Lib.Common.Data.Wlan
{
    /// <summary>
    /// 機器に送信する無線LAN設定
    /// </summary>
    public class SubmitData
    {
        public string WlanName { get; set; }
        public WlanAuthMode WLanAuthMode { get; set; }
        public WlanInnerAuthMode WLanInnerAuthMode { get; set; }
        public WlanEncryptMode WLanEncryptMode { get; set; }
        public string WlanNetworkKey { get; set; }
        public string WLanEapUserId { get; set; }
        public string WLanEapPassword { get; set; }
        public string WLanAuthServerId { get; set; }
        public WLanServerCertVerification WLanServerCertVerification { get; set; }
        /// <summary>
        /// Nullable, so "no index chosen" is null and stays distinct from certificate index 0.
        /// </summary>
        public int? WLanAuthClientCertIndex { get; set; }
        public TcpIpMethod TcpIpMethod { get; set; }
        public string TcpIpAddress { get; set; }
        public string TcpIpSubnetMask { get; set; }
        public string TcpIpGateway { get; set; }
    }
}
