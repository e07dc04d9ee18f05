namespace WlanWizard.App.Models
{
    /// <summary>
    /// Error is zero, so a default or uninitialized value reads as an error exit.
    /// </summary>
    public enum ExitCodeType
    {
        /// <summary>
        /// 終了コード　０：エラー終了
        /// </summary>
        Error = 0,
        /// <summary>
        /// 終了コード1：正常終了
        /// </summary>
        Complete = 1,
        /// <summary>
        /// 終了コード2：キャンセル（スキップ）
        /// </summary>
        Cancel = 2,
        /// <summary>
        /// 終了コード3：WLAN設定しない
        /// </summary>
        SsidNotUse = 3
    }
}
