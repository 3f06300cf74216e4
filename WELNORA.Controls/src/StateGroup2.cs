/*
 * Adds a FlowLayoutPanel that fills the group. Callers add children to FlowLayout so they flow in
 * order, and the private setter keeps that panel fixed.
 */
using System.Windows.Forms;

namespace WELNORA.Controls
{
    /// <summary>
    /// 状态分组框：子控件放在 FlowLayout 中依次排列
    /// </summary>
    public class StateGroup2 : GroupBase
    {
        public FlowLayoutPanel FlowLayout { get; private set; }

        public StateGroup2()
        {
            FlowLayout = new FlowLayoutPanel();
            FlowLayout.Dock = DockStyle.Fill;
            Controls.Add(FlowLayout);
        }
    }
}
