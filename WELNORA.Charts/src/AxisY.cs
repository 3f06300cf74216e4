/*
 * Draws one Y axis for one group of waves. SCALE_Y sets its range, and tick labels are built from
 * that range through Grid.Ticks and rebuilt on every resize. Draw paints the axis line in the
 * group's first color and stacks the group's wave names above it. While the cursor lies in the
 * work area, it also shows the value under the cursor in Format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace WELNORA.Charts
{
    /// <summary>
    /// Y 轴：第 index 根轴画在绘图区左侧第 index 个边距处，刻度取自本组曲线的 SCALE_Y（Min|Max），
    /// 轴顶标出本组各波形的名称，光标处按本组第一条波形的 Format（如 "{0}rpm"）显示读数
    /// </summary>
    public class AxisY : Base, IDraw
    {
        private int index;
        private double min;
        private double max;
        private PointF coor;
        private List<ScaleY> scales = new List<ScaleY>();

        public List<string> Names { get; set; }

        public List<Color> Colors { get; set; }

        /// <summary>
        /// 轴的颜色，即本组第一条波形的颜色
        /// </summary>
        public Color Color
        {
            get { return Colors.Count > 0 ? Colors[0] : Color.White; }
        }

        public string Format { get; set; }

        public AxisY(Chart chart, int index)
            : base(chart)
        {
            this.index = index;
            Names = new List<string>();
            Colors = new List<Color>();
            // First throws if no wave has the index-th key of chart.Types as its Type, so that
            // group must exist before its axis is built.
            Format = chart.Waves.First(m => m.Type == chart.Types.Keys.ElementAt(index)).Format;
        }

        private float Left
        {
            // Axis 0 sits on the left edge of the work area, and each further axis sits one
            // Chart.Margin further left.
            get { return Chart.Work.X - index * Chart.Margin; }
        }

        public override void OnScaleChanged(object sender, EventArgs e)
        {
            var args = e as ChartArgs;
            if (args == null || args.ArgsType != ArgsType.SCALE_Y)
                return;
            min = args.Part(0);
            max = args.Part(1);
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
            foreach (double v in Grid.Ticks(min, max, work.Height, 40))
            {
                float y = (float)(work.Bottom - (v - min) * work.Height / (max - min));
                // Rounding to 6 decimals hides floating-point noise from k * unit, such as 3 * 0.1
                // printing as 0.30000000000000004.
                scales.Add(new ScaleY(new PointF(Left, y), Math.Round(v, 6).ToString(), this));
            }
        }

        public override void Draw(Graphics g)
        {
            var work = Chart.Work;
            using (var pen = new Pen(Color))
            {
                g.DrawLine(pen, Left, work.Top, Left, work.Bottom);
            }
            foreach (var scale in scales)
            {
                scale.Draw(g);
            }
            for (int i = 0; i < Names.Count; i++)
            {
                // The last name sits at work.Top and each earlier one 14 px higher, so three names
                // land at Top - 28, Top - 14 and Top.
                var name = new TextX(Names[i], new PointF(Left, work.Top - 14 * (Names.Count - 1 - i)), Colors[i]);
                name.Above = true;
                name.Draw(g);
            }
            if (max > min && work.Contains(coor))
            {
                // Inverts the tick mapping: with min 0, max 3000 and height 300, a cursor 100 px
                // above the bottom reads 1000. No reading is shown until a range with max above
                // min has arrived.
                double value = min + (work.Bottom - coor.Y) * (max - min) / work.Height;
                new TextY(string.Format(Format ?? "{0}", Math.Round(value, 3)), new PointF(Left, coor.Y), Color).Draw(g);
            }
        }
    }
}
