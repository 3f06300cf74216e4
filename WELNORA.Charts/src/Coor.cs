/*
 * Tracks the mouse point from COOR messages and draws dashed crosshair lines through it, but only
 * while the point lies inside the work area.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WELNORA.Charts
{
    /// <summary>
    /// 十字光标：记下鼠标位置，画出穿过该点的横竖虚线，并把 COOR 消息转给各坐标轴读数
    /// </summary>
    public class Coor : Base, IDraw
    {
        public PointF Location { get; private set; }

        public Coor(Chart chart)
            : base(chart)
        {
        }

        public override void OnCoorChanged(object sender, EventArgs e)
        {
            var args = e as ChartArgs;
            if (args == null || args.ArgsType != ArgsType.COOR)
                return;
            Location = new PointF((float)args.Part(0), (float)args.Part(1));
            // Location is updated before the same args go to CallBack, so subscribers get the
            // message only after the crosshair holds the new point.
            if (CallBack != null)
                CallBack(this, e);
        }

        public override void Draw(Graphics g)
        {
            var work = Chart.Work;
            if (!work.Contains(Location))
                return;
            using (var pen = new Pen(Color.White) { DashStyle = DashStyle.Dash })
            {
                g.DrawLine(pen, Location.X, work.Top, Location.X, work.Bottom);
                g.DrawLine(pen, work.Left, Location.Y, work.Right, Location.Y);
            }
        }
    }
}
