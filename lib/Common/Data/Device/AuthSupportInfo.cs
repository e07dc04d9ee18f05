/*
 * Parses the machine's comma- or space-separated list of supported EAP methods into four flags;
 * matching ignores case, unknown names and repeats.
 */
using System;
using System.Linq;

namespace WlanWizard.Lib.Common.Data.Device
{
    /// <summary>
    /// 機器が対応するEAP方式
    /// </summary>
    public class AuthSupportInfo
    {
        public bool EapFast { get; set; }
        public bool Peap { get; set; }
        public bool EapTtls { get; set; }
        public bool EapTls { get; set; }

        /// <param name="report">機器の報告 (例: "EAP-FAST,PEAP,EAP-TTLS,EAP-TLS")</param>
        public AuthSupportInfo(string report)
        {
            // Uppercasing lets "peap" match PEAP; an empty report yields no entries, so every flag
            // stays false, while a null report throws here.
            var methods = report.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.ToUpperInvariant()).ToList();
            EapFast = methods.Contains("EAP-FAST");
            Peap = methods.Contains("PEAP");
            EapTtls = methods.Contains("EAP-TTLS");
            EapTls = methods.Contains("EAP-TLS");
        }
    }
}
