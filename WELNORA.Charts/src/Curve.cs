/*
 * Holds the rows of one wave group and turns the visible part into screen points inside the
 * chart's Work area, one polyline per line. The visible window runs from StartX to EndX over
 * Curves. Scales is a stack of [start, end] fractions of the whole history, so each new selection,
 * given as fractions of the current view, is mapped through the top entry. Every redraw recomputes
 * one Y range shared by all lines of the group and reports the window and range through CallBack.
 * Points also serves as the lock that keeps Draw from reading the point lists while they are
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace WELNORA.Charts
{
    public class Curve : Base, IDraw
    {
        #region 属性
        /// <summary>
        /// 最大值
        /// </summary>
        public double Max { get; set; }
        /// <summary>
        /// 最小值
        /// </summary>
        public double Min { get; set; }
        /// <summary>
        /// 比例开始索引
        /// </summary>
        public int StartX { get; set; }
        /// <summary>
        /// 比例结束索引
        /// </summary>
        public int EndX { get; set; }
        /// <summary>
        /// 比例范围
        /// </summary>
        public int CountX { get; set; }
        /// <summary>
        /// 比例系数
        /// </summary>
        public List<double[]> Scales { get; set; }

        /// <summary>
        /// 曲线数据
        /// </summary>
        public List<double[]> Curves { get; set; }

        /// <summary>
        /// 曲线对应的坐标
        /// </summary>
        public List<PointF>[] Points { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public List<Color> Colors { get; set; }

        /// <summary>
        /// 线条数量
        /// </summary>
        public int LineNumber { get; set; }
        #endregion

        #region 字段
        /// <summary>
        /// 默认的选中索引为-1
        /// </summary>
        private int CurIndex = -1;
        #endregion

        #region 构造函数
        /// <summary>
        /// One point list is made per line. Max and Min start at the float extremes until the first
        /// redraw sets them, and Scales starts with the full range [0, 1].
        /// </summary>
        public Curve(Chart chart, int number)
            : base(chart)
        {
            LineNumber = number;
            Curves = new List<double[]>();
            Scales = new List<double[]>();
            Colors = new List<Color>();
            Points = new List<PointF>[LineNumber];
            for (int i = 0; i < LineNumber; i++)
            {
                Points[i] = new List<PointF>();
            }
            Max = float.MinValue;
            Min = float.MaxValue;
            Scales.Add(new double[2] { 0, 1 });
        }
        #endregion

        #region 事件处理函数
        public void OnCurveChanged(List<double[]> list)
        {
            // This history is capped at the chart's MAX_COUNT, separately from the chart's own
            // copy of the rows.
            Curves.AddRange(list);
            if (Curves.Count > Chart.MAX_COUNT)
                Curves.RemoveRange(0, Curves.Count - Chart.MAX_COUNT);

            // After new data the view snaps to the newest SHOW_COUNT rows, so any zoom is dropped;
            // fewer rows show from 0. The zoom stack restarts from this view, so a selection is
            // taken relative to the rows on screen.
            StartX = Curves.Count < Chart.SHOW_COUNT ? 0 : Curves.Count - Chart.SHOW_COUNT;
            EndX = Curves.Count;
            CountX = EndX - StartX;
            Scales.Clear();
            // Example: 3000 rows with SHOW_COUNT 1000 give StartX 2000, EndX 3000, CountX 1000 and
            // a base scale of [0.667, 1].
            Scales.Add(new double[2] { StartX * 1.0 / Curves.Count, 1 });

            CalculatingCurve();
        }

        /// <summary>
        /// 当绘线区域大小改变时，需要重新绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnSizeChanged(object sender, EventArgs e)
        {
            // A new Work size only changes the mapping, so the same window is recomputed.
            CalculatingCurve();
        }

        /// <summary>
        /// 当缩放改变时需要重新绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnScaleChanged(object sender, EventArgs e)
        {
            // Only SCALE messages are taken; the message is "start|end" as fractions of the
            // current view.
            var args = e as ChartArgs;
            if (args == null || args.ArgsType != ArgsType.SCALE)
                return;

            double start = Convert.ToDouble(args.Message.Split('|')[0]);
            double end = Convert.ToDouble(args.Message.Split('|')[1]);

            CalScaleValue(ref start, ref end);

            // With 2000 rows and a mapped range of [0.6, 0.8], StartX is 1200, EndX 1600 and
            // CountX 400.
            StartX = (int)(start * Curves.Count);
            EndX = (int)(end * Curves.Count);
            CountX = EndX - StartX;

            // scale value max|min is equal
            if (CountX == 0)
                return;

            // Pushing the mapped range makes the next selection relative to this zoomed view; a
            // zero-width selection is neither pushed nor drawn.
            Scales.Add(new double[2] { start, end });

            CalculatingCurve();
        }

        /// <summary>
        /// Maps view fractions onto whole-history fractions through the top of the Scales stack.
        /// With a top entry of [0.5, 1], a selection of 0.2|0.6 becomes 0.6|0.8; the result is then
        /// clamped to [0, 1].
        /// </summary>
        private void CalScaleValue(ref double start, ref double end)
        {
            if (Scales.Count == 0)
                return;

            int index = Scales.Count - 1;
            start = start * (Scales[index][1] - Scales[index][0]) + Scales[index][0];
            end = end * (Scales[index][1] - Scales[index][0]) + Scales[index][0];

            if (start < 0)
                start = 0f;
            if (end > 1)
                end = 1f;
        }

        /// <summary>
        /// Rebuilds Points from the current window under the Points lock, which Draw also takes.
        /// </summary>
        private void CalculatingCurve()
        {
            lock (Points)
            {
                List<double[]> curList = new List<double[]>();

                // An empty history, or a window reaching past its end, leaves the old points in
                // place.
                if (Curves.Count == 0 || EndX > Curves.Count)
                    return;
                // Inside the history, one extra row is taken so the last point lands on Work's
                // right edge at j = CountX. At the end of the history only CountX rows exist, so
                // the line stops one step short of that edge.
                if (EndX < Curves.Count)
                    curList = Curves.GetRange(StartX, CountX + 1);
                else if (EndX == Curves.Count)
                    curList = Curves.GetRange(StartX, CountX);

                if (curList.Count == 0)
                    return;

                // 取最大最小值，将值映射成坐标
                double[] arrMinValue = new double[LineNumber];
                double[] arrMaxValue = new double[LineNumber];
                // All lines of the group share one Y range, from the lowest minimum to the highest
                // maximum of any line.
                for (int i = 0; i < LineNumber; i++)
                {
                    arrMinValue[i] = curList.Select(m => m[i]).ToList().Min();
                    arrMaxValue[i] = curList.Select(m => m[i]).ToList().Max();
                }

                double wid = 0;
                double maxValue = arrMaxValue.Max();
                double minValue = arrMinValue.Min();
                CalculateMaxMinValue(ref wid, maxValue, minValue);

                for (int i = 0; i < LineNumber; i++)
                {
                    Points[i].Clear();
                    for (int j = 0; j < curList.Count; j++)
                    {
                        PointF pt = new PointF();
                        // X advances by Work.Width / CountX per row, starting from Work's left
                        // edge.
                        pt.X = (float)(Chart.Work.X + j * Chart.Work.Width * 1.0 / CountX);
                        // Y maps Min to Work.Bottom and Max to Work's top edge: with Min 440 and
                        // wid 70, a value of 475 sits halfway up.
                        pt.Y = (float)(Chart.Work.Bottom - (curList[j][i] - Min) * Chart.Work.Height * 1.0 / wid);
                        Points[i].Add(pt);
                    }
                }

                // SCALE_X carries "StartX|CountX" and SCALE_Y carries "Min|Max"; the chart wires
                // each curve to its Y axis, and the first curve also to the X axis and grid.
                if (CallBack != null) CallBack(this, new ChartArgs(ArgsType.SCALE_X, string.Format("{0}|{1}", StartX, CountX)));
                if (CallBack != null) CallBack(this, new ChartArgs(ArgsType.SCALE_Y, string.Format("{0}|{1}", Min, Max)));
            }
        }

        /// <summary>
        /// Pads the data range by 10% on each side, and by at least 10 units, since the span is
        /// raised to 100 before padding. Max 500 and min 450 give Max 510, Min 440 and wid 70. With
        /// FixedZero the bottom is 0 and only the top is padded: max 50 gives Max 60 and wid 60.
        /// </summary>
        private void CalculateMaxMinValue(ref double wid, double max, double min)
        {
            if (!Chart.FixedZero)
            {
                wid = max - min;
                if (wid < 100)
                    wid = 100;
                Max = max + wid * 0.1;
                Min = min - wid * 0.1;
                wid = Max - Min;
            }
            else
            {
                wid = max;
                if (wid < 100)
                    wid = 100;
                Max = max + wid * 0.1;
                Min = 0;
                wid = Max - Min;
            }
        }
        #endregion

        #region 实现接口函数
        public override void Draw(Graphics g)
        {
            lock (Points)
            {
                for (int i = 0; i < LineNumber; i++)
                {
                    // DrawLines needs at least two points, so shorter lines are skipped.
                    if (Points[i].Count < 2)
                        continue;

                    // Colors is indexed by line, so it needs one color for each of the LineNumber
                    // lines; the chart adds them in wave order.
                    Color color = Colors[i];
                    PointF[] pf = Points[i].ToArray();
                    using (var pen = new Pen(color))
                        g.DrawLines(pen, pf);
                }
            }
        }
        #endregion
    }
}
