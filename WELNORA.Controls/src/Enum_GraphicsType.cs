/*
 * Lists four display modes; StopChart keeps one pause flag for each mode.
 */
namespace Models
{
    /// <summary>
    /// 波形图的显示方式（ChartControl2.GetGraphType）
    /// </summary>
    public enum Enum_GraphicsType
    {
        Square,
        Curve,
        Bar,
        XYgraph
    }
}
