namespace NendUnityPlugin.Common
{
    /// <summary>
    /// 広告のエラーを示す定数です。
    /// </summary>
    public enum NendErrorCode
    {
        /// <summary>広告のサイズが大きすぎます</summary>
        AD_SIZE_TOO_LARGE,

        /// <summary>不正なレスポンスタイプです</summary>
        INVALID_RESPONSE_TYPE,

        /// <summary>広告リクエストに失敗しました</summary>
        FAILED_AD_REQUEST,

        /// <summary>広告の取得に失敗しました</summary>
        FAILED_AD_DOWNLOAD,

        /// <summary>広告表示サイズと画像サイズの差異</summary>
        AD_SIZE_DIFFERENCES
    }
}
