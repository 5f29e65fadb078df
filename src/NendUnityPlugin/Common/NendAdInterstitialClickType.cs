namespace NendUnityPlugin.Common
{
    /// <summary>
    /// インタースティシャル広告クリック結果の列挙型です。
    /// </summary>
    public enum NendAdInterstitialClickType
    {
        /// <summary>
        /// 遷移アプリに遷移しました。
        /// </summary>
        DOWNLOAD,

        /// <summary>
        /// 広告を閉じました。
        /// </summary>
        CLOSE,

        /// <summary>
        /// 情報ボタンが押されました。
        /// </summary>
        INFORMATION
    }
}
