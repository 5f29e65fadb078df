namespace NendUnityPlugin.Layout
{
    /// <summary>
    /// 長さの単位を指定するときに使用する列挙型です。
    /// </summary>
    public enum ComplexUnit
    {
        /// <summary>Density Independent Pixels</summary>
        DIP = 0,
        /// <summary>Pixels</summary>
        PX = 1
    }
}
