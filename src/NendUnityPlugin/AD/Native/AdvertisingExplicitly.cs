namespace NendUnityPlugin.AD.Native
{
    /// <summary>
    /// ネイティブ広告の広告主明示の列挙型です。
    /// </summary>
    public enum AdvertisingExplicitly
    {
        /// <summary>「PR」と記述します</summary>
        PR = 0,

        /// <summary>「スポンサー」と記述</summary>
        Sponsored = 1,

        /// <summary>「広告」と記述</summary>
        AD = 2,

        /// <summary>「プロモーション」と記述</summary>
        Promotion = 3
    }
}
