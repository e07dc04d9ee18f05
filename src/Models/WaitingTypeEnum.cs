namespace WlanWizard.App.Models
{
    /// <summary>
    /// 待機画面で表示するタイプの定義
    /// </summary>
    public enum WaitingTypeEnum
    {
        /// <summary>
        /// メインメニューにて待機中
        /// </summary>
        MainWaiting = 0,
        /// <summary>
        /// 設定送信中
        /// </summary>
        SubmittingWaiting = 1,
        /// <summary>
        /// WAWファイル読み込み中
        /// </summary>
        SetWawScenarioWaiting = 2,
        /// <summary>
        /// WLAN情報書込み中
        /// </summary>
        SubmitWawWlanSetting = 3,
        /// <summary>
        /// USB通信待機中
        /// </summary>
        UsbWaiting = 4,
        /// <summary>
        /// IPPドライバインストール完了待機中
        /// </summary>
        InstallIppDriverWaiting = 5
    }
}
