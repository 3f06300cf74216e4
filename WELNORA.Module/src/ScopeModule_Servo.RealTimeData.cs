/*
 * Starts the servo scope's live view: the button handler zeroes the shared sampled-point counter,
 * replaces the curve history and sets up two chart waves before calling RealTimeScope. The nested
 * types hold each curve's history as a growable list, plus fixed arrays.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using WELNORA.Models;
using static WELNORA.BLL.MotionBase;

namespace WELNORA.Module
{
    /// <summary>
    /// The servo scope is the test scope (message-driven capture, picture and CSV output) plus a
    /// live view of the motion card's position error and encoder position (RealTimeScope).
    /// </summary>
    public partial class ScopeModule_Servo
    {
        private Stopwatch sw;
        private bool DataReceived_HandlerStatus = false;
        /// <summary>
        /// Replaced on every real-time start, so curves from an earlier run are dropped.
        /// </summary>
        private GraphicsContainer container_Graphics = new GraphicsContainer();
        private GraphicsDataSets dataSets = new GraphicsDataSets();

        public ScopeModule_Servo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The counter and history are reset before RealTimeScope is called, so it begins with zero
        /// points and empty curves.
        /// </summary>
        private void btnRealTime_Click(object sender, EventArgs e)
        {
            Lib.GetInstance().sampledPoints = 0;
            container_Graphics = new GraphicsContainer();
            chartControl1.RealTimeInit(new List<WaveInfo> { new WaveInfo("编码器位置", Color.Blue), new WaveInfo("位置误差", Color.Red) }, "", "{0}", 2000);
            RealTimeScope();
        }

        /// <summary>
        /// 一条曲线的历史数据，可整体转为数组
        /// </summary>
        private class GraphicsData : List<double>
        {
            /// <summary>
            /// List.ToArray copies on each conversion, letting a GraphicsData be passed wherever a
            /// double[] is expected.
            /// </summary>
            public static implicit operator double[](GraphicsData data)
            {
                return data.ToArray();
            }
        }

        private class GraphicsContainer
        {
            public GraphicsData data_Y1 = new GraphicsData();
            public GraphicsData data_Y2 = new GraphicsData();
        }

        private class GraphicsDataSet
        {
            /// <summary>
            /// Starts empty rather than null, so Length reads 0 before any data arrives.
            /// </summary>
            public double[] Values = new double[0];
        }

        private class GraphicsDataSets
        {
            public GraphicsDataSet Data1 = new GraphicsDataSet();
            public GraphicsDataSet Data2 = new GraphicsDataSet();
        }
    }
}
