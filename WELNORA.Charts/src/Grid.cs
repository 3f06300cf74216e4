/*
 * Builds background grid lines from the latest SCALE_X and SCALE_Y messages and rebuilds them on
 * resize, then frames the work area in gray. Ticks is the tick picker shared with AxisX and AxisY.
 * Because the lines use the same Ticks arguments as the axes, they fall exactly under the axis
 * labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace WELNORA.Charts
{
    /// <summary>
    /// 网格：随第一组曲线的 X/Y 刻度画线，与 X 轴和第一根 Y 轴的刻度对齐
    /// </summary>
    public class Grid : Base, IDraw
    {
        private int startX;
        private int countX;
        private double min;
        private double max;
        private List<Line> lines = new List<Line>();

        public Grid(Chart chart)
            : base(chart)
        {
        }

        /// <summary>
        /// 取 min..max 之间的整齐刻度（1、2、5 倍的 10 的幂），刻度间隔不小于 step 像素，
        /// 也不小于 minUnit；例如 0..220 在 500 像素上得到 0,50,100,150,200
        /// </summary>
        public static List<double> Ticks(double min, double max, float length, float step, double minUnit = 0)
        {
            var ticks = new List<double>();
            double span = max - min;
            // The negated test also rejects NaN, so an unset range such as 0..0 yields no ticks.
            if (!(span > 0) || double.IsInfinity(span))
                return ticks;
            // At least two intervals are assumed even when the length holds fewer than two steps.
            double raw = span / Math.Max(2, (int)(length / step));
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double norm = raw / mag;
            double unit = Math.Max(minUnit, (norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10) * mag);
            // Starting at ceil(min / unit) puts the first tick on or above min. For -35..100 on
            // 200 px with step 40, raw is 27, the unit becomes 50, and the ticks are 0, 50 and
            // 100.
            for (long k = (long)Math.Ceiling(min / unit); k * unit <= max; k++)
            {
                ticks.Add(k * unit);
            }
            return ticks;
        }

        public override void OnScaleChanged(object sender, EventArgs e)
        {
            var args = e as ChartArgs;
            if (args == null)
                return;
            // Each message updates only its own axis, so the other axis keeps its last range while
            // both sets of lines are rebuilt.
            if (args.ArgsType == ArgsType.SCALE_X)
            {
                startX = (int)args.Part(0);
                countX = (int)args.Part(1);
            }
            else if (args.ArgsType == ArgsType.SCALE_Y)
            {
                min = args.Part(0);
                max = args.Part(1);
            }
            else
            {
                return;
            }
            CreateLines();
        }

        public override void OnSizeChanged(object sender, EventArgs e)
        {
            CreateLines();
        }

        private void CreateLines()
        {
            var work = Chart.Work;
            var color = Color.FromArgb(64, 64, 64);
            lines.Clear();
            if (countX > 0)
            {
                foreach (double row in Ticks(startX, startX + countX, work.Width, 80, 1))
                {
                    float x = (float)(work.X + (row - startX) * work.Width / countX);
                    lines.Add(new Line(new PointF(x, work.Top), new PointF(x, work.Bottom), color));
                }
            }
            // When max does not exceed min, Ticks returns nothing, so the division by max - min
            // below never runs on a zero range.
            foreach (double v in Ticks(min, max, work.Height, 40))
            {
                float y = (float)(work.Bottom - (v - min) * work.Height / (max - min));
                lines.Add(new Line(new PointF(work.Left, y), new PointF(work.Right, y), color));
            }
        }

        public override void Draw(Graphics g)
        {
            foreach (var line in lines)
            {
                line.Draw(g);
            }
            var work = Chart.Work;
            g.DrawRectangle(Pens.Gray, work.X, work.Y, work.Width, work.Height);
        }
    }
}
