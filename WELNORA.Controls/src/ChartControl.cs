/*
 * Hosts a ChartEx in a double-buffered user control and forwards data, size and mouse input to it.
 * Callers first call RealTimeInit, which resets the X list and the counters, and then feed rows
 * through RealTimeWave. Each change only invalidates the control, and OnPaint recalculates curves
 * before drawing. A left press inside the chart's Work rectangle starts a selection that follows
 * the mouse until release clears Area. xValues is shared with the X axis by reference, so trimming
 * it here changes what the axis sees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WELNORA.Charts;
using WELNORA.Models;

namespace WELNORA.Controls
{
    /// <summary>
    /// 波形图控件，承载 WELNORA.Charts.Chart：左键拖动选择 X 范围放大（可逐级放大），双击恢复显示
    /// 最新数据，鼠标移动时显示十字光标和读数
    /// </summary>
    public partial class ChartControl : UserControl
    {
        /// <summary>
        /// The two constructor numbers are passed straight to the Chart base constructor.
        /// </summary>
        private ChartEx chart = new ChartEx(150, 150);
        /// <summary>
        /// This same list instance is given to the X axis, so it is cleared and never replaced.
        /// </summary>
        private List<double> xValues = new List<double>();
        /// <summary>
        /// True from a left press inside Work until the next mouse up.
        /// </summary>
        private bool selecting;

        /// <summary>
        /// 波形条数
        /// </summary>
        public int LINE_COUNT { get; set; }

        /// <summary>
        /// 超出保存上限而丢弃的行数
        /// </summary>
        public int OVERFLOW { get; set; }

        /// <summary>
        /// 本次收到的行数
        /// </summary>
        public int REAL_COUNT { get; set; }

        /// <summary>
        /// 显示的行数
        /// </summary>
        public int SHOW_COUNT
        {
            // No field backs this property; the value lives on the chart.
            get { return chart.SHOW_COUNT; }
            set { chart.SHOW_COUNT = value; }
        }

        protected Chart Chart
        {
            get { return chart; }
        }

        public ChartControl()
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint, and double
            // buffering keeps the frequent Invalidate calls from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// 开始一组新波形：清空数据，同一 Type 的波形共用一根 Y 轴（未设 Type 的按所在 AxisY 分组），
        /// formatX 为 X 标注格式（如 "{0}ms"），count 为显示的行数
        /// </summary>
        public void RealTimeInit(List<WaveInfo> waves, string title, string formatX, int count)
        {
            // Waves with no Type get their AxisY as text. For example, two waves on AxisY 1 both
            // become "1" and share an axis, while an explicit Type is kept.
            foreach (var wave in waves.Where(m => m.Type == null))
            {
                wave.Type = wave.AxisY.ToString();
            }
            chart.RealTimeInit(waves, title ?? "");
            // A count of zero or less keeps the previous SHOW_COUNT.
            if (count > 0)
                SHOW_COUNT = count;
            xValues.Clear();
            chart.XAxis.Format = formatX;
            chart.XAxis.Values = xValues;
            LINE_COUNT = waves.Count;
            REAL_COUNT = 0;
            OVERFLOW = 0;
            Invalidate();
        }

        /// <summary>
        /// 追加数据：每行一个采样，各列依次为各波形的值；xs 为各行的 X 值，缺省时用行号
        /// </summary>
        public void RealTimeWave(List<double[]> values, List<double> xs = null)
        {
            chart.RealTimeWave(values);
            if (xs != null)
                xValues.AddRange(xs);
            // Keeps only the newest MAX_COUNT X values. With MAX_COUNT 1000 and 1005 values, the
            // first 5 are removed.
            if (xValues.Count > chart.MAX_COUNT)
                xValues.RemoveRange(0, xValues.Count - chart.MAX_COUNT);
            REAL_COUNT += values.Count;
            // With REAL_COUNT 1200 and MAX_COUNT 1000, OVERFLOW is 200; Math.Max keeps it at 0 or
            // above.
            OVERFLOW = Math.Max(0, REAL_COUNT - chart.MAX_COUNT);
            Invalidate();
        }

        public void RealTimeDisplay(double[] data)
        {
            RealTimeWave(new List<double[]> { data });
        }

        /// <summary>
        /// 保存的数据：每条波形一列（列名为波形名），每个采样一行
        /// </summary>
        public DataTable GetDataTable()
        {
            var table = new DataTable();
            foreach (string name in chart.GetCurveNames())
            {
                // An empty or duplicate name is passed as null, so DataTable picks a default name.
                // This keeps one column per curve, so row values stay aligned with their curves.
                table.Columns.Add(string.IsNullOrEmpty(name) || table.Columns.Contains(name) ? null : name, typeof(double));
            }
            foreach (double[] row in chart.GetCurveDatas().ToArray())
            {
                // Values beyond the column count are dropped by Take.
                table.Rows.Add(row.Take(table.Columns.Count).Cast<object>().ToArray());
            }
            return table;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Curves are recalculated on every paint so the drawing reflects rows added since the
            // last frame.
            chart.CalculateCurves();
            chart.Draw(e.Graphics);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            chart.Rect = ClientRectangle;
            chart.OnSizeChanged(this, e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a left press inside the plotting area starts a selection.
            if (e.Button == MouseButtons.Left && chart.Work.Contains(e.Location))
            {
                selecting = true;
                chart.OnAreaChanged(this, e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The crosshair is updated on every move, whether or not a selection is in progress.
            chart.OnCoorChanged(this, e);
            if (selecting)
                chart.OnAreaChanged(this, e);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!selecting)
                return;
            selecting = false;
            // 清除选择区域即按所选范围放大
            chart.Area = null;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Passes the point (-1,-1), which lies outside the control, as the new cursor position
            // when the mouse leaves.
            chart.OnCoorChanged(this, new MouseEventArgs(MouseButtons.None, 0, -1, -1, 0));
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            chart.ResetView();
            Invalidate();
        }

        private class ChartEx : Chart
        {
            public ChartEx(int width, int height)
                : base(width, height)
            {
            }

            public Charts.AxisX XAxis
            {
                // Looks up the chart item stored under the key "axisX".
                get { return (Charts.AxisX)Items["axisX"]; }
            }

            /// <summary>
            /// 取消放大，显示最新的 SHOW_COUNT 行
            /// </summary>
            public void ResetView()
            {
                // Curves are recalculated first so the empty check sees current data. Each item
                // from curve0 to curve(Count-1) then receives an empty row list through
                // OnCurveChanged.
                CalculateCurves();
                if (Curves.Count == 0)
                    return;
                for (int i = 0; i < Count; i++)
                {
                    ((Curve)Items["curve" + i]).OnCurveChanged(new List<double[]>());
                }
            }
        }
    }
}
