/*
 * Sets up six chart curves and then polls the motion axis for commanded and feedback positions on
 * a background thread, deriving speeds from the change between consecutive reads. StartModule
 * loads the combo boxes from stored settings, and each selection or text change writes its value
 * back. The request-count box also sets m_acquireNumber, which the next run copies as its sample
 * limit. A run ends at that limit, after more than 500 reads at or beyond 10000 commanded counts,
 * or on an exception; only a normal end raises Callback. The context menu saves the chart's data
 * table as a CSV file.
 */
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Dialogs;
using WELNORA.Models;
using WELNORA.Motion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;

namespace WELNORA.Module
{
    public partial class ScopeModule_MC : ModuleBase, IModule
    {
        #region Controls

        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Timer timer1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 导出数据ToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        private ChartControl2 chartControl1;
        private Panel panel6;
        private ColorComboBox cmbChannel4Color;
        private Label label6;
        private ColorComboBox cmbChannel3Color;
        private Label label5;
        private Button btnMultiAcquire;
        private ComboBox cmbRequestNumber;
        private Label label3;
        private ColorComboBox cmbChannel2Color;
        private Label label2;
        private ColorComboBox cmbChannel1Color;
        private Label label4;
        private Button btnSignleAcquire;
        private ColorComboBox cmbChannel6Color;
        private Label label1;
        private ColorComboBox cmbChannel5Color;
        private Label label8;
        private Label label9;
        private ComboBox cmbEncoderRef;
        private Button button1;
        private ComboBox cmbDivisionRef;
        private Label label10;
        private IContainer components = null;

        #endregion

        #region Private

        private ChannelManage channelManage = new ChannelManage();
        private ChannelBinding channelBinding = new ChannelBinding();
        
        /// <summary>
        /// Filled from the FullName setting in StartModule and used by btnStop_Click as the key
        /// into ScopeManage.Scope.Infos, so StartModule has to run before that handler.
        /// </summary>
        private string FromText = "";
        /// <summary>
        /// Read on every loop pass but changed only when a run starts, so a new value in
        /// cmbDivisionRef takes effect at the next start.
        /// </summary>
        private int DivisionRef = 1000;
        private int EncoderRef = 1000;

        /// <summary>
        /// Set by the request-count handlers and copied once per run. With 0 the run stops after
        /// its first read, since index 1 is already at least 0.
        /// </summary>
        private int m_acquireNumber = 0;
        private volatile bool m_stop = false;
        /// <summary>
        /// Holds the current run so that a later start request can see whether it is still alive.
        /// </summary>
        private Thread thread;

        #endregion
        public ScopeModule_MC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Has an event-handler signature so that an outside event can start a run exactly as the
        /// acquire button does; its arguments are not used.
        /// </summary>
        public void Controller(object obj, EventArgs e)
        {
            btnSignleAcquire_Click(btnMultiAcquire, new EventArgs());
        }
        private void btnSignleAcquire_Click(object sender, EventArgs e)
        {
            // A click while a run is still going changes nothing, so runs never share the stop flag
            // and the chart.
            if (thread != null && thread.IsAlive) return;
            // Empty or non-numeric text keeps the previous value (1000 at first). A value of zero
            // would make the speed divide by zero.
            int division;
            if (int.TryParse(cmbDivisionRef.Text, out division))
                DivisionRef = division;

            List<WaveInfo> waves;
            // The list built below keeps channel order 1 to 6, matching the six color boxes.
            WaveInfo wave_1 = new WaveInfo("脉冲给定", Color.FromName(cmbChannel1Color.Text));
            WaveInfo wave_2 = new WaveInfo("脉冲反馈", Color.FromName(cmbChannel2Color.Text));
            WaveInfo wave_3 = new WaveInfo("速度给定", Color.FromName(cmbChannel3Color.Text));
            WaveInfo wave_4 = new WaveInfo("速度反馈", Color.FromName(cmbChannel4Color.Text));
            WaveInfo wave_5 = new WaveInfo("脉冲误差", Color.FromName(cmbChannel5Color.Text));
            WaveInfo wave_6 = new WaveInfo("速度误差", Color.FromName(cmbChannel6Color.Text));

            wave_1.Type = "脉冲";
            wave_2.Type = "脉冲";
            wave_3.Type = "速度";
            wave_4.Type = "速度";
            wave_5.Type = "误差1";
            wave_6.Type = "误差2";

            waves = new List<WaveInfo>() { wave_1, wave_2, wave_3, wave_4, wave_5, wave_6 };

            chartControl1.RealTimeInit(waves,"", "{0}ms",2000);

            // The thread is a background thread, so it does not keep the process alive.
            thread = new Thread(MultiAcquire) { IsBackground = true };
            thread.Start();
        }

        private void MultiAcquire()
        {
            try
            {
                double lastCurPos = 0;
                double lastFbPos = 0;
                // m_stop is cleared here at the start of each run, so a run only stops when the
                // 500-count rule or the sample count below sets it or an exception occurs.
                m_stop = false;
                int farPasses = 0;
                // The count is copied once, as in the drive's multi capture.
                int requestNumber = m_acquireNumber;
                int index = 1;

                HiPerfTimer hip = new HiPerfTimer();

                // TempSpeed is a struct declared without new, so both fields must be assigned
                // before the smoothing lines read them.
                TempSpeed t;
                t.cur_speed = 0;
                t.fb_speed = 0;

                hip.Start();
                while (!m_stop)
                {

                    double axis_cur_pos = 0, axis_fb_pos = 0;
                    // Both positions start at zero and are filled by reference on each pass.
                    MotionObject.CInstance().GetAxisPosition(ref axis_cur_pos, ref axis_fb_pos);
                    double time = hip.Duration;
                    // The timer is recreated right after each read, so the duration covers the
                    // whole interval from the previous sample to this one.
                    hip = new HiPerfTimer();
                    hip.Start();

                    double y1 = 0;
                    double y2 = 0;
                    System.Console.WriteLine("y3:{0} y4:{1}", y1, y2);
                    // A zero interval skips the speed step, leaving y1 and y2 at 0 and the
                    // smoothed values unchanged.
                    if (time != 0)
                    {
                        // The displayed speed is the change in position since the previous pass,
                        // times 60, divided by the time since the previous pass and by DivisionRef.
                        // For example, a step of 2000 counts with time 1 and DivisionRef 1000
                        // gives 120. The first pass measures against a starting value of zero.
                        y1  = (axis_cur_pos - lastCurPos) * 60  / time/ DivisionRef;
                        y2  = (axis_fb_pos - lastFbPos) * 60 / time / DivisionRef;
                        // Exponential smoothing gives 95% weight to the old value and 5% to the
                        // new sample, truncated to int. From 0 with y1 = 120 it becomes 6, then
                        // 5.7 + 6 = 11.7 gives 11. A sample smaller than 20 in size leaves a zero
                        // value at zero.
                        t.cur_speed = (int)(t.cur_speed * 0.95 + y1 *0.05);
                        t.fb_speed = (int)(t.fb_speed * 0.95 + y2 * 0.05);
                    }

                    // These are stored after the speed step so that the next pass measures its
                    // change against this read.
                    lastCurPos = axis_cur_pos;
                    lastFbPos = axis_fb_pos;
                    BeginInvoke(new Action(() =>
                    {

                    }));

                    // The count is cumulative over the run and is not reset when the position
                    // falls back below 10000.
                    if (axis_cur_pos >= 10000)
                    {
                        farPasses++;
                    }
                    // On the 501st such read the loop breaks at once, so that pass skips the
                    // sample-count check, the index step and the sleep.
                    if(farPasses> 500)
                    {
                        m_stop = true;
                        break;
                    }
                    // index counts samples from 1, one a millisecond, so the run also ends after the
                    // chosen number of samples.
                    if (index >= requestNumber)
                    {
                        m_stop = true;
                    }
                    index++;
                    // The sleep only yields briefly. The real interval is measured by hip and fed
                    // into the speed formula, so the sleep length is not assumed.
                    Thread.Sleep(1);
                }
                // This runs on the worker thread after a normal end, so handlers that touch
                // controls must marshal to the UI thread.
                if (this.Callback != null) Callback(this, new EventArgs());
            }
            catch(Exception ex)
            {
                // After an exception the run only shows the message, on the worker thread, and
                // Callback is not raised.
                m_stop = true;
                MessageBox.Show(ex.ToString());
            }
          
        }
        public void StartModule()
        {
            FromText = GlobalHelper.ReadSettings("FullName");
            cmbEncoderRef.Text = GlobalHelper.ReadSettings("EncoderRef");
            cmbDivisionRef.Text = GlobalHelper.ReadSettings("DivisionRef");
            // Setting this text raises TextChanged, which also sets m_acquireNumber and writes the
            // same value back to the settings.
            cmbRequestNumber.Text = GlobalHelper.ReadSettings("RequestNumber");
            cmbChannel1Color.SelectColorName = GlobalHelper.ReadSettings("Channel1Color");
            cmbChannel2Color.SelectColorName = GlobalHelper.ReadSettings("Channel2Color");
            cmbChannel3Color.SelectColorName = GlobalHelper.ReadSettings("Channel3Color");
            cmbChannel4Color.SelectColorName = GlobalHelper.ReadSettings("Channel4Color");
            cmbChannel5Color.SelectColorName = GlobalHelper.ReadSettings("Channel5Color");
            cmbChannel6Color.SelectColorName = GlobalHelper.ReadSettings("Channel6Color");
        }
        private string GetLanguageText(string name)
        {
            try
            {
                // Looks up the row whose name column equals "ScopeModule.<name>" through a
                // DataTable filter expression. A name holding a single quote breaks the filter,
                // and the catch then returns "", as a missing row also does.
                string key = string.Format("ScopeModule.{0}", name);
                string filter = string.Format("name='{0}'", key);
                var row = PublicInfo.LanguageTable.Select(filter).FirstOrDefault();
                if (row == null) return "";
                return row[PublicInfo.LanguageText].ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        public void CloseModule()
        {
        }
        private void chartControl1_Load(object sender, EventArgs e)
        {

        }
        private void cmbChannel2Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The stored color names are read back by StartModule, and the chosen colors reach the
            // chart at the next run.
            GlobalHelper.WriteSettings("Channel2Color", cmbChannel2Color.Text);
        }
        private void cmbChannel1Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("Channel1Color", cmbChannel1Color.Text);
        }
        private void cmbChannel3Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("Channel3Color", cmbChannel3Color.Text);
        }

        private void cmbChannel4Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("Channel4Color", cmbChannel4Color.Text);
        }

        private void cmbChannel5Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("Channel5Color", cmbChannel5Color.Text);
        }

        private void cmbChannel6Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("Channel6Color", cmbChannel6Color.Text);
        }

        private void cmbRequestNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Non-numeric text makes Convert.ToInt32 throw here, while the TextChanged handler
            // below ignores such text.
            m_acquireNumber = Convert.ToInt32(cmbRequestNumber.Text);
            GlobalHelper.WriteSettings("RequestNumber", cmbRequestNumber.Text);
        }
        private void cmbRequestNumber_TextChanged(object sender, EventArgs e)
        {
            int number;
            // Text that does not parse keeps the previous count, but the text is still saved.
            if (int.TryParse(cmbRequestNumber.Text, out number))
                m_acquireNumber = number;
            GlobalHelper.WriteSettings("RequestNumber", cmbRequestNumber.Text);
        }
        public override void SetControlEnable(bool Enable)
        {

        }
        private void 导出数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default name is the time of day to the millisecond, so 14:03:05.123 gives "DATA
            // 140305123".
            saveFileDialog1.FileName = "DATA " + DateTime.Now.ToString("HHmmssfff");

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chart's current data table is written as CSV only when the dialog returns
                // OK. A cancel writes nothing.
                DataTable dataTable = chartControl1.GetDataTable();
                FileHelper.WriteCSV(saveFileDialog1.FileName, dataTable);
            }
        }
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Looks up the scope entry under FromText and passes its SampleNumber, cast to ushort,
            // together with 0 to Mediator.WriteInBusy.
            Mediator.WriteInBusy((ushort)ScopeManage.Scope.Infos[FromText].SampleNumber, 0);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
        	// Writes a single byte of value zero to the shared serial port on each click.
        	SerialPort sp = PublicInfo.SerialPort;
        	byte[] b = new byte[1] ; 
        	
			sp.Write(b, 0, 1);
            changed = !changed;
        }

        private bool changed = false;
        private void cmbEncoderRef_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler and the next only persist the text. DivisionRef is taken from the box
            // when a run starts, and the saved values are reloaded by StartModule.
            GlobalHelper.WriteSettings("EncoderRef", cmbEncoderRef.Text);
        }

        private void cmbDivisionRef_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("DivisionRef", cmbDivisionRef.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, as in the usual designer
            // pattern, before the base class cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
