/*
 * Nested writers hold the latest sample values and push them as a single row to the owning
 * module's chart through RealTimeWave; set owner and the values before each Write call.
 */
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using WELNORA;
using WELNORA.Controls;
using WELNORA.Dialogs;
using WELNORA.BLL;
using WELNORA.Motion;
using Timer = System.Windows.Forms.Timer;
using System.Windows.Forms.DataVisualization.Charting;


namespace WELNORA.Module
{
	public partial class ScopeModule_TEST : ModuleBase, IModule
	{
		private sealed class TwoChannelWaveWriter
		{
			public short y0;
			public short y1;
			/// <summary>
			/// Must be assigned before Write, which dereferences it without a check.
			/// </summary>
			public ScopeModule_TEST owner;

			public TwoChannelWaveWriter()
			{
			}

			public void Write()
			{
				// The shorts widen to double; the row always ends with the fixed values 1.0 and
				// 2.0.
				this.owner.chartControl1.RealTimeWave(new List<double[]>
				{
					new double[] {this.y0, this.y1, 1.0, 2.0}
				});
			}
		}

		private sealed class FourChannelWaveWriter
		{
			public double y0;
			public double y1;
			public double y3;
			public double y4;
			public ScopeModule_TEST owner;

			public FourChannelWaveWriter()
			{
			}

			public void Write()
			{
				// Six values per row: the four inputs, then two differences, e.g. y0=5, y1=3 gives
				// 2.
				this.owner.chartControl1.RealTimeWave(new List<double[]>
				{
					new double[]
					{
						this.y0,
						this.y1,
						this.y3,
						this.y4,
						this.y0 - this.y1,
						this.y3 - this.y4
					}
				});
			}
		}

	}
}
