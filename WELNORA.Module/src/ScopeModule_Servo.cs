/*
 * Samples a servo's position error and encoder position in a background loop and streams them to
 * chart controls. Each pass rounds both readings, appends them to the shared series in
 * container_Graphics, and sends the newest pair to a real-time wave on the UI thread. Unless the
 * stop flag for the current graph type is set, it then redraws the full series. Sampling runs
 * until sampledPoints on the Lib instance reaches the count in numericUpDown_pot. The run also
 * resets the shared fields sw and DataReceived_HandlerStatus.
 */
using Common;
using Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using WELNORA.BLL;
using static WELNORA.BLL.MotionBase;

namespace WELNORA.Module
{
    public partial class ScopeModule_Servo : ScopeModule_TEST, IModule
    {
        private void RealTimeScope()
        {
            // The delegate is started with BeginInvoke and no callback, so RealTimeScope returns
            // at once while sampling goes on.
            new Action(() =>
            {
                TimeSpan ts;
                try
                {
                    // A new stopwatch per run makes elapsed times start near zero for each
                    // capture.
                    sw = new Stopwatch();
                    DataReceived_HandlerStatus = true;
                    int data_count = (int)numericUpDown_pot.Value;
                    sw.Start();
                    double y0 = 0;
                    double y1 = 0;
                    // The loop ends only when sampledPoints reaches the sample count. Nothing in this
                    // loop advances it, so the Lib instance must.
                    while ((int)Lib.GetInstance().sampledPoints <
                        data_count)
                    {
                        ts = sw.Elapsed;                       
                        // The target count is read again on every pass, so a user can change it
                        // mid-run; setting it at or below sampledPoints ends the loop at the next
                        // check.
                        data_count = (int)numericUpDown_pot.Value;

                        double time = ts.TotalMilliseconds;

                        // Both readings are rounded to six decimals, e.g. 0.1234567 becomes
                        // 0.123457.
                        y0 = Math.Round(ServoLib.GetInstance().GetPositionError(),6);
                        y1 = Math.Round(ServoLib.GetInstance().GetEncoderPosition(), 6);

                        container_Graphics.data_Y1.Add(y0);
                        container_Graphics.data_Y2.Add(y1);
                        
                        // Invoke blocks this worker until the UI thread has drawn the pair, which
                        // is ordered encoder first and error second.
                        Invoke(new Action(() => chartControl1.RealTimeWave(new List<double[]> { new double[2] { y1, y0} })));
                        // Data1 holds the error series and Data2 the encoder series, the reverse
                        // of the wave order above.
                        dataSets.Data1.Values = container_Graphics.data_Y1;
                        dataSets.Data2.Values = container_Graphics.data_Y2;
                        
                        // The whole accumulated history is passed on each pass, so each redraw
                        // covers every sample taken so far.
                        List<double[]> ReceivedData = new List<double[]> { dataSets.Data1.Values, dataSets.Data2.Values };

                        //============ Data Draw 영역 =============
                        if (chartControl1.GetGraphType() == Enum_GraphicsType.Square)
                        {
                            // A set stop flag only skips redrawing; samples are still appended.
                            // Graph types other than these four are never redrawn here.
                            if (!chartControl1.stopChart.squareOn)
                                chartControl1.SetGraphValue(ReceivedData, null);
                        }
                        else if (chartControl1.GetGraphType() == Enum_GraphicsType.Curve)
                        {
                            if (!chartControl1.stopChart.curveOn)
                                chartControl1.SetGraphValue(ReceivedData, null);
                        }
                        else if (chartControl1.GetGraphType() == Enum_GraphicsType.Bar)
                        {
                            if (!chartControl1.stopChart.barOn)
                                chartControl1.SetGraphValue(ReceivedData, null);
                        }
                        else if (chartControl1.GetGraphType() == Enum_GraphicsType.XYgraph)
                        {
                            if (!chartControl1.stopChart.xyOn)
                                chartControl1.SetGraphValue(ReceivedData, null);
                        }
                    }                   
                }
                catch (Exception ex)
                {
                    // Any exception ends sampling. The listed messages end it without a message; all
                    // others are shown.
                    if (ex.Message.Contains("Server was unable to process request."))
                        return;

                    if (ex.Message.Contains("Index and count must refer to a location within the buffer"))
                        return;
                    if (ex.Message.Contains("The port is closed."))
                        return;
                    if (ex.Message.Contains("Client was unable to process request. ---> Client task was cancelled."))
                        return;
                    if (ex.Message.Contains("Not matchrequesttoreceive-dataeventtoer"))
                        return;
                    // ToString shows the exception type and stack trace along with the message.
                    MessageBox.Show(ex.ToString());
                }                
            }).BeginInvoke(null, null);
        }
    }
}
