/*
 * Draws the X axis. A SCALE_X message stores the first row and the row count, and these become
 * tick positions through Grid.Ticks, each labelled by Label. The ticks are rebuilt again whenever
 * the chart is resized. COOR messages move the cursor, and Draw prints the X value of the row
 * under it just above the bottom edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace WELNORA.Charts
{
    /// <summary>
    /// X 轴：刻度取自第一组曲线的 SCALE_X（起始行|行数），标注为 Format 格式化的 X 值
    /// （Values 中对应行的值，没有时为行号），光标处显示该点的 X 值
    /// </summary>
    public class AxisX : Base, IDraw
    {
        private int startX;
        private int countX;
        private PointF coor;
        private List<ScaleX> scales = new List<ScaleX>();

        /// <summary>
        /// X 标注格式，如 "{0}ms"、"{0}HZ"
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// 各行的 X 值，为空时用行号
        /// </summary>
        public List<double> Values { get; set; }

        public AxisX(Chart chart)
            : base(chart)
        {
            Format = "{0}";
        }

        public string Label(double row)
        {
            // The row is rounded to the nearest index, so 2.6 reads Values[3] when Values holds at
            // least four entries and otherwise shows 3 itself.
            int r = (int)Math.Round(row);
            double x = Values != null && r >= 0 && r < Values.Count ? Values[r] : r;
            return string.Format(Format ?? "{0}", x);
        }

        public override void OnScaleChanged(object sender, EventArgs e)
        {
            var args = e as ChartArgs;
            if (args == null || args.ArgsType != ArgsType.SCALE_X)
                return;
            startX = (int)args.Part(0);
            countX = (int)args.Part(1);
            CreateScales();
        }

        public override void OnSizeChanged(object sender, EventArgs e)
        {
            CreateScales();
        }

        public override void OnCoorChanged(object sender, EventArgs e)
        {
            var args = e as ChartArgs;
            if (args != null && args.ArgsType == ArgsType.COOR)
                coor = new PointF((float)args.Part(0), (float)args.Part(1));
        }

        private void CreateScales()
        {
            var work = Chart.Work;
            scales.Clear();
            if (countX <= 0)
                return;
            // A step of 80 px and a minimum unit of 1 keep labels at least 80 px apart and on
            // whole rows. Grid passes the same arguments, so the labels sit on its vertical lines.
            foreach (double row in Grid.Ticks(startX, startX + countX, work.Width, 80, 1))
            {
                float x = (float)(work.X + (row - startX) * work.Width / countX);
                scales.Add(new ScaleX(new PointF(x, work.Bottom), Label(row), Color.White));
            }
        }

        public override void Draw(Graphics g)
        {
            var work = Chart.Work;
            g.DrawLine(Pens.White, work.Left, work.Bottom, work.Right, work.Bottom);
            foreach (var scale in scales)
            {
                scale.Draw(g);
            }
            if (countX > 0 && work.Contains(coor))
            {
                // Maps the cursor pixel back to a row: with work.X 50, width 500, startX 100 and
                // countX 1000, a cursor at x 300 reads row 100 + 250 * 1000 / 500 = 600.
                var text = new TextX(Label(startX + (coor.X - work.X) * countX / work.Width), new PointF(coor.X, work.Bottom), Color.White);
                text.Above = true;
                text.Draw(g);
            }
        }
    }
}
