using System.Windows.Forms;

namespace WELNORA.Controls
{
    /// <summary>
    /// 分组框基类
    /// </summary>
    public class GroupBase : GroupBox
    {
    }
}
