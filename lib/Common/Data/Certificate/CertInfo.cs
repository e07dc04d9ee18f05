/*
 * A client certificate held by the machine, identified by an index and a display name.
 */
namespace WlanWizard.Lib.Common.Data.Certificate
{
    /// <summary>
    /// 機器が持つクライアント証明書
    /// </summary>
    public class CertInfo
    {
        public int CertIndex { get; set; }
        public string CertName { get; set; }
    }
}
