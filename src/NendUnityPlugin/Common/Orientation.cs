namespace NendUnityPlugin.Common
{
    /// <summary>
    /// ネイティブ広告の向きを指定する列挙型です。
    /// </summary>
    public enum Orientation
    {
        /// <summary>横向きレイアウト</summary>
        HORIZONTAL,

        /// <summary>縦向きレイアウト</summary>
        VERTICAL,

        /// <summary>指定なし</summary>
        UNSPECIFIED
    }
}
