/*
 * Extends ChartControl with more ways to feed data, and every one of them ends in RealTimeWave:
 * whole-curve arrays, row lists, short samples, or single points per channel. SetGraphValue and
 * SaveDataPicture re-run themselves on the UI thread when called from another thread. The row
 * field is shared between SeriesAddPoint calls, so the points of one sample must begin with
 * channel 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Models;

namespace WELNORA.Controls
{
    /// <summary>
    /// 示波器模块用的波形图：在 ChartControl 上增加按通道逐点加数据、取单条曲线和保存图片
    /// </summary>
    public class ChartControl2 : ChartControl
    {
        /// <summary>
        /// The row most recently passed to RealTimeWave by SeriesAddPoint, which later calls fill
        /// in.
        /// </summary>
        private double[] row;

        /// <summary>
        /// 各显示方式是否暂停刷新
        /// </summary>
        public StopChart stopChart = new StopChart();

        /// <summary>
        /// 当前的显示方式：本控件以曲线显示
        /// </summary>
        public Enum_GraphicsType GetGraphType()
        {
            return Enum_GraphicsType.Curve;
        }

        /// <summary>
        /// 按整条曲线刷新（每个 double[] 为一条曲线的全部值）：补上尚未加入的采样后重画，
        /// 可在工作线程中调用
        /// </summary>
        public void SetGraphValue(List<double[]> data, object o)
        {
            if (InvokeRequired)
            {
                // BeginInvoke returns without waiting, so the caller's thread is not blocked by
                // drawing.
                BeginInvoke(new Action<List<double[]>, object>(SetGraphValue), data, o);
                return;
            }
            var rows = new List<double[]>();
            // Starts at REAL_COUNT to skip samples already added and stops at the shortest curve.
            // With REAL_COUNT 10 and curves of length 15 and 12, rows 10 and 11 are added.
            for (int i = REAL_COUNT; i < data.Min(m => m.Length); i++)
            {
                rows.Add(data.Select(m => m[i]).ToArray());
            }
            RealTimeWave(rows);
        }

        public void AddData(List<double[]> list)
        {
            RealTimeWave(list);
        }

        public void AddData(short[] values)
        {
            // The shorts form a single row, one value per wave, converted to double.
            RealTimeWave(new List<double[]> { values.Select(m => (double)m).ToArray() });
        }

        /// <summary>
        /// 重画
        /// </summary>
        public void Repaint()
        {
            Invalidate();
        }

        /// <summary>
        /// 给第 series 条波形加一个点：通道 0 开始新的一行，其余通道填入当前行，未填的为 0
        /// </summary>
        public void SeriesAddPoint(int series, double value)
        {
            // A call for channel 0, or the first call, starts a row of LINE_COUNT zeros. With
            // LINE_COUNT 3, the points (0,5) and (1,6) give the row [5,6,0].
            if (series == 0 || row == null)
            {
                row = new double[LINE_COUNT];
                RealTimeWave(new List<double[]> { row });
            }
            row[series] = value;
        }

        /// <summary>
        /// 第 index 条波形保存的全部值（double[]）
        /// </summary>
        public object GetCurveData(int index)
        {
            return Chart.GetCurveData(index);
        }

        /// <summary>
        /// 把当前波形图存为 PNG 图片，路径没有扩展名时加 ".png"
        /// </summary>
        public void SaveDataPicture(string path)
        {
            if (InvokeRequired)
            {
                // Invoke waits, so the file is written before the caller continues.
                Invoke(new Action<string>(SaveDataPicture), path);
                return;
            }
            // The bitmap is the size of the control, and the chart draws into it using its current
            // Rect.
            using (var bitmap = new Bitmap(Width, Height))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(BackColor);
                    Chart.CalculateCurves();
                    Chart.Draw(g);
                }
                // "data" becomes "data.png". A path that already has any extension, such as
                // "data.bmp", is kept as it is and is still encoded as PNG.
                bitmap.Save(Path.HasExtension(path) ? path : path + ".png", ImageFormat.Png);
            }
        }
    }

    /// <summary>
    /// 各显示方式的暂停标志，为 true 时该方式不刷新
    /// </summary>
    public class StopChart
    {
        public bool squareOn;
        public bool curveOn;
        public bool barOn;
        public bool xyOn;
    }
}
