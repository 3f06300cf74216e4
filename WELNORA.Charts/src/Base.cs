/*
 * Stores the owning Chart for layout and a CallBack delegate through which an element passes a
 * change on; Draw draws nothing unless overridden.
 */
using System;
using System.Drawing;

namespace WELNORA.Charts
{
    /// <summary>
    /// 图表元素基类：持有所属图表，并通过 CallBack 把变化通知给订阅的元素
    /// </summary>
    public class Base : Abstract, IDraw
    {
        public Chart Chart { get; private set; }

        public EventHandler CallBack;

        public Base(Chart chart)
        {
            Chart = chart;
        }

        public virtual void Draw(Graphics g)
        {
        }
    }
}
