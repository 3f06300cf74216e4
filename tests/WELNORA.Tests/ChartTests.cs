/*
 * Feeds Chart and ChartControl through RealTimeWave and checks what they expose: the scale
 * messages a curve raises from CalculateCurves before and after a mouse zoom, the gathering of
 * same-Type waves onto one curve, whole rows from GetCurveData while another thread feeds, and
 * ChartControl's data table. Each test builds its own chart.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WELNORA.Charts;
using WELNORA.Controls;
using WELNORA.Models;
using Xunit;

namespace WELNORA.Tests
{
    public class ChartTests
    {
        private class TestChart : Chart
        {
            public TestChart()
                : base(800, 600)
            {
            }

            /// <summary>
            /// Both properties fetch an item by key and cast it; the tests reach the first curve
            /// and the second Y axis through them.
            /// </summary>
            public Curve Curve0
            {
                get { return (Curve)Items["curve0"]; }
            }

            public Charts.AxisY AxisY1
            {
                get { return (Charts.AxisY)Items["axisY1"]; }
            }
        }

        [Fact]
        public void ScaleFollowsCurveDataAndZoomTakesVisibleRows()
        {
            var chart = new TestChart();
            chart.RealTimeInit(new List<WaveInfo> { new WaveInfo("a", Color.Red) { Type = "T" } }, "");
            var messages = new List<string>();
            // Each event is recorded as "ArgsType Message", the form the asserts compare with.
            chart.Curve0.CallBack += (s, e) => messages.Add(((ChartArgs)e).ArgsType + " " + ((ChartArgs)e).Message);

            // 2000 rows of 0..200: the newest 1000 rows show, Y spans the data with 10 % padding.
            chart.RealTimeWave(Enumerable.Range(0, 2000).Select(i => new double[] { i % 201 }).ToList());
            chart.CalculateCurves();
            // Rows 1000..1999 are the newest 1000, so X starts at 1000 and spans 1000; the values
            // i % 201 run 0..200, a span of 200, and 10 % of it, 20, widens Y to -20..220.
            Assert.Contains("SCALE_X 1000|1000", messages);
            Assert.Contains("SCALE_Y -20|220", messages);

            // Dragging over the right half of the work area (x 400..750 of 50..750) shows rows 1500..2000.
            chart.OnAreaChanged(null, new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0));
            // The first event, with one click, starts the drag at x 400 and this one ends it at
            // 750. In the 700-pixel work area, 400 is (400-50)/700 = 0.5 across the 1000 visible
            // rows, so row 1000+500 = 1500; 750 is the right edge, row 2000: start 1500, span 500.
            chart.OnAreaChanged(null, new MouseEventArgs(MouseButtons.Left, 0, 750, 300, 0));
            chart.Area = null;
            Assert.Equal("SCALE_X 1500|500", messages[messages.Count - 2]);
        }

        [Fact]
        public void WavesOfOneTypeNeedNotBeAdjacent()
        {
            var chart = new TestChart();
            chart.RealTimeInit(new List<WaveInfo> { new WaveInfo("a", Color.Red) { Type = "T" }, new WaveInfo("b", Color.Blue) { Type = "S", Format = "{0}rpm" }, new WaveInfo("c", Color.Lime) { Type = "T" } }, "");
            chart.RealTimeWave(new List<double[]> { new double[] { 1, 100, 2 } });
            chart.CalculateCurves();
            // Curve0 keeps a row as the columns of its Type "T" waves in list order, so the row 1,
            // 100, 2 becomes 1, 2; the colours follow the same order and b's format lands on
            // AxisY1.
            Assert.Equal(new double[] { 1, 2 }, chart.Curve0.Curves[0]);
            Assert.Equal(new[] { Color.Red, Color.Lime }, chart.Curve0.Colors);
            Assert.Equal("{0}rpm", chart.AxisY1.Format);
            Assert.Equal(new[] { "a", "b", "c" }, chart.GetCurveNames());
            // GetCurveData indexes by position in the wave list, not by curve: wave c's column
            // over the one row is 2.
            Assert.Equal(new double[] { 2 }, chart.GetCurveData(2));
        }

        [Fact]
        public void ExportWhileFeedingReadsWholeRows()
        {
            // Each row holds its own number, so a consistent export is a run of consecutive numbers.
            var chart = new TestChart { MAX_COUNT = 500 };
            var feeder = new System.Threading.Thread(() =>
            {
                for (int i = 0; i < 20000; i++)
                    chart.RealTimeWave(Enumerable.Range(i * 50, 50).Select(v => new double[] { v }).ToList());
            });
            feeder.Start();
            while (feeder.IsAlive)
            {
                double[] column = chart.GetCurveData(0);
                // Any step other than 1 between neighbours means a read mixed rows from different
                // batches or skipped some; an empty column passes.
                Assert.True(column.Zip(column.Skip(1), (a, b) => b - a).All(d => d == 1));
            }
        }

        [Fact]
        public void DataTableHasOneColumnPerWaveAndOneRowPerSample()
        {
            // Scope waves carry no Type; they are grouped by their Y axis.
            var control = new ChartControl();
            control.RealTimeInit(new List<WaveInfo> { new WaveInfo("速度给定", Color.Red), new WaveInfo("速度反馈", Color.Blue) }, "", "{0}HZ", 100);
            // Two rows come through RealTimeWave and a third through RealTimeDisplay; the table is
            // expected to hold all three in feed order.
            control.RealTimeWave(new List<double[]> { new double[] { 1, 2 }, new double[] { 3, 4 } }, new List<double> { 0.5, 1 });
            control.RealTimeDisplay(new double[] { 5, 6 });

            var table = control.GetDataTable();
            Assert.Equal(new[] { "速度给定", "速度反馈" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "1,2", "3,4", "5,6" }, table.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "," + r[1]));
        }
    }
}
