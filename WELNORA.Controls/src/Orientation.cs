namespace WELNORA.Controls
{
    /// <summary>
    /// 开关两种状态文字的排列方向：LeftRight 为 "左\右"，左为关，右为开
    /// </summary>
    public enum Orientation
    {
        LeftRight
    }
}
