/*
 * A USB-connected machine as the scenarios see it: identifiers, model, client and CA certificate
 * data, and its EAP support, from which IsEnterprise is derived.
 */
using System.Collections.Generic;
using WlanWizard.Lib.Common.Data.Certificate;

namespace WlanWizard.Lib.Common.Data.Device
{
    /// <summary>
    /// USB接続の機器
    /// </summary>
    public class DeviceData
    {
        /// <summary>
        /// Starts from an empty report, so every EAP flag and IsEnterprise are false until this is
        /// replaced.
        /// </summary>
        public AuthSupportInfo AuthSupportInfo { get; set; } = new AuthSupportInfo(string.Empty);
        public string MacAddress { get; set; }
        public string Serial { get; set; }
        public string VendorId { get; set; }
        public string ProductId { get; set; }
        public string ModelName { get; set; }
        public List<CertInfo> CertInfos { get; set; } = new List<CertInfo>();
        public int CaCertNum { get; set; }

        // EAP方式のいずれかに対応していれば Enterprise 対応
        public bool IsEnterprise => AuthSupportInfo.EapFast || AuthSupportInfo.Peap || AuthSupportInfo.EapTtls || AuthSupportInfo.EapTls;
    }
}
