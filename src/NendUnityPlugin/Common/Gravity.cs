namespace NendUnityPlugin.Common
{
    /// <summary>
    /// レイアウトのgravityを指定するときに使用する列挙型です。
    /// </summary>
    public enum Gravity
    {
        /// <summary>左</summary>
        LEFT = 1,

        /// <summary>上</summary>
        TOP = 2,

        /// <summary>右</summary>
        RIGHT = 4,

        /// <summary>下</summary>
        BOTTOM = 8,

        /// <summary>垂直方向で中央</summary>
        CENTER_VERTICAL = 16,

        /// <summary>水平方向で中央</summary>
        CENTER_HORIZONTAL = 32,
    }
}
