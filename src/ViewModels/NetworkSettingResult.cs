namespace WlanWizard.App.ViewModels
{
    /// <summary>
    /// 結果コードの定義
    /// </summary>
    public enum NetworkSettingResult
    {
        /// <summary>
        /// 条件を満たさないSSID
        /// </summary>
        Ts02 = 0,
        /// <summary>
        ///  暗号化に関する情報の問題
        /// </summary>
        Ts03 = 1,
        /// <summary>
        ///  SSIDの取得に失敗
        /// </summary>
        Ts04 = 2,
        /// <summary>
        /// 結果不明
        /// </summary>
        Ts05 = 3,
        /// <summary>
        /// 認証に失敗した
        /// </summary>
        Ts06 = 4,
    }
}
