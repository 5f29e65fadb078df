namespace NendUnityPlugin.Common
{
    /// <summary>
    /// ロードされた広告の状態を示す定数です。
    /// </summary>
    public enum NendAdInterstitialStatusCode
    {
        /// <summary>
        /// 広告の取得に成功しました。
        /// </summary>
        SUCCESS,

        /// <summary>
        /// 不正なレスポンスタイプです。
        /// </summary>
        INVALID_RESPONSE_TYPE,

        /// <summary>
        /// 広告リクエストに失敗しました。
        /// </summary>
        FAILED_AD_REQUEST,

        /// <summary>
        /// 広告の取得に失敗しました。
        /// </summary>
        FAILED_AD_DOWNLOAD
    }
}
