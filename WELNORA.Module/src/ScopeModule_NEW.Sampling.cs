/*
 * Each sampling event's two short values are passed to the chart as one real-time wave point, on
 * the form's thread.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Controls;
using WELNORA.Motion;

namespace WELNORA.Module
{
    public partial class ScopeModule_NEW : ModuleBase, IModule
    {
        void scopeControl1_SamplingEvent(short y0, short y1) {
            // Invoke is synchronous, so the event's caller waits until the chart has been updated.
            this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
            {
                chartControl1.RealTimeWave(new List<double[]>(){new double[]{y0, y1}});
            });
        }
    }
}
