namespace NendUnityPlugin.Common
{
    /// <summary>
    /// インタースティシャル広告表示結果を表す列挙型です。
    /// </summary>
    public enum NendAdInterstitialShowResult
    {
        /// <summary>
        /// 広告を表示しました。
        /// </summary>
        AD_SHOW_SUCCESS,

        /// <summary>
        /// 広告データの読込み未完了です。
        /// </summary>
        AD_LOAD_INCOMPLETE,

        /// <summary>
        /// 広告の取得リクエストが未完了です。
        /// </summary>
        AD_REQUEST_INCOMPLETE,

        /// <summary>
        /// 広告の取得が未完了です。
        /// </summary>
        AD_DOWNLOAD_INCOMPLETE,

        /// <summary>
        /// 広告の表示頻度の設定により表示できません。
        /// </summary>
        AD_FREQUENCY_NOT_RECHABLE,

        /// <summary>
        /// 広告の表示が完了しています。
        /// </summary>
        AD_SHOW_ALREADY,

        /// <summary>
        /// 広告が表示できません。
        /// </summary>
        AD_CANNOT_DISPLAY
    }
}
