/*
 * A two-channel scope view: the user picks two channels, their colours, a sample interval and a
 * capture count, and the traces are plotted on a real-time chart. The acquire click writes the
 * interval and channel numbers to device registers through the Mediator, builds the two waves,
 * then queues SignleAcquire or MultiAcquire on the thread pool. SignleAcquire polls a log flag and
 * reads two register blocks; MultiAcquire reads framed pairs of values straight from the serial
 * port. Worker threads reach the chart only through BeginInvoke. StartModule must run first,
 * because FromText keys every lookup into ScopeManage.Scope.Infos.
 */
namespace WELNORA.Module
{
    using WELNORA.BLL;
    using WELNORA.Common;
    using WELNORA.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using WELNORA.Controls;

    public partial class ScopeModule_NEW : ModuleBase, IModule
    {
        /// <summary>
        /// Supplies each wave's value format from the channel's display text.
        /// </summary>
        private ChannelManage channelManage = new ChannelManage();
        /// <summary>
        /// Decides whether the two chosen channels share the left Y axis.
        /// </summary>
        private ChannelBinding channelBinding = new ChannelBinding();
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Key into ScopeManage.Scope.Infos for register addresses and channel names; empty until
        /// StartModule reads the "FullName" setting.
        /// </summary>
        private string FromText = "";
        /// <summary>
        /// Overwritten with the combo box indices on every successful acquire click, so these
        /// starting values are not used for any write.
        /// </summary>
        private int m_channelIndex1 = 1;
        private int m_channelIndex2 = 2;
        private List<WaveInfo> list = new List<WaveInfo>();
        /// <summary>
        /// Count of frames MultiAcquire plots, kept in step with the count combo box by its two
        /// handlers; 0 when the typed text is not a number.
        /// </summary>
        private int m_acquireNumber = 0;
        private Button btnSignleAcquire;
        private Button btnMultiAcquire;
        private ComboBox cmbRequestNumber;
        private ComboBox cmbChannelNo2;
        private ComboBox cmbChannelNo1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label3;
        private Label label2;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Label label1;
        private Panel panel5;
        private ColorComboBox cmbChannel1Color;
        private ColorComboBox cmbChannel2Color;
        private Label label4;
        private Panel panel7;
        private NumericUpDown numberInterval;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 导出数据ToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        private ChartControl2 chartControl1;
        /// <summary>
        /// Ends the serial reading loops in MultiAcquire; it is set from inside the worker thread
        /// when the count is reached, the port goes quiet or an exception occurs.
        /// </summary>
        private bool m_stop = false;
        private IContainer components = null;

        public ScopeModule_NEW()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles both acquire buttons and tells them apart by the sender's Name. The checks run
        /// in order: no Mediator, no channel chosen, then, for the multi button only, no count
        /// selected and no typed count.
        /// </summary>
        private void btnSignleAcquire_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (base.Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
            }
            else if ((this.cmbChannelNo1.SelectedIndex == -1) || (this.cmbChannelNo2.SelectedIndex == -1))
            {
                MessageBox.Show(this.GetLanguageText("SelectChannelTip"));
            }
            else if ((button.Name == this.btnMultiAcquire.Name) && ((this.cmbRequestNumber.SelectedIndex == -1) && (this.m_acquireNumber == 0)))
            {
                MessageBox.Show(this.GetLanguageText("SelectNumberTip"));
            }
            else
            {
                // The sample interval is written first; a non-zero return skips the whole setup
                // and no capture starts, with no message shown.
                int ret = base.Mediator.Write((ushort)ScopeManage.Scope.Infos[this.FromText].SampleInterval, (ushort)this.numberInterval.Value);
                if (ret == 0)
                {
                    this.m_channelIndex1 = this.cmbChannelNo1.SelectedIndex;
                    this.m_channelIndex2 = this.cmbChannelNo2.SelectedIndex;
                    string name1 = ScopeManage.Scope.Infos[this.FromText].Items[this.m_channelIndex1];
                    string name2 = ScopeManage.Scope.Infos[this.FromText].Items[this.m_channelIndex2];
                    // Binding is checked on the index strings, e.g. indices 1 and 2 are passed as
                    // "1" and "2".
                    bool isBound = this.channelBinding.CheckBinding(this.m_channelIndex1.ToString(), this.m_channelIndex2.ToString());
                    // The return values of these two channel writes are not checked.
                    base.Mediator.Write((ushort)ScopeManage.Scope.Infos[this.FromText].ChannelNo1, (ushort)this.m_channelIndex1);
                    base.Mediator.Write((ushort)ScopeManage.Scope.Infos[this.FromText].ChannelNo2, (ushort)this.m_channelIndex2);
                    WaveInfo wave1 = new WaveInfo(this.cmbChannelNo1.Text, Color.FromName(this.cmbChannel1Color.Text));
                    WaveInfo wave2 = new WaveInfo(this.cmbChannelNo2.Text, Color.FromName(this.cmbChannel2Color.Text));
                    // Bound channels put wave2 on the left axis beside wave1; otherwise it gets
                    // its own right axis.
                    wave2.AxisY = isBound ? AxisY.Left : AxisY.Right;
                    wave1.Format = this.channelManage.GetUnitFormat(this.cmbChannelNo1.Text);
                    wave2.Format = this.channelManage.GetUnitFormat(this.cmbChannelNo2.Text);
                    // A fresh list replaces the last one, so the chart is reinitialised with
                    // exactly these two waves on every click.
                    this.list = new List<WaveInfo> { wave1, wave2 };
                    this.chartControl1.RealTimeInit(this.list, "", "{0}ms", 2000);
                    if (button.Name == this.btnSignleAcquire.Name)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(this.SignleAcquire));
                    }
                    else if (button.Name == this.btnMultiAcquire.Name)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(this.MultiAcquire));
                    }
                }
            }
        }

        /// <summary>
        /// Colour choices are saved to settings so StartModule can restore them next time.
        /// </summary>
        private void cmbChannel1Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("Channel1Color", this.cmbChannel1Color.Text);
        }

        private void cmbChannel2Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("Channel2Color", this.cmbChannel2Color.Text);
        }

        /// <summary>
        /// Convert.ToInt32 throws a FormatException if the selected item text is not an integer.
        /// </summary>
        private void cmbRequestNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_acquireNumber = Convert.ToInt32(this.cmbRequestNumber.Text);
        }

        /// <summary>
        /// Covers typed text; anything that fails to parse sets the count to 0, which the
        /// multi-acquire check treats as no count unless an item is still selected.
        /// </summary>
        private void cmbRequestNumber_TextChanged(object sender, EventArgs e)
        {
            int number;
            this.m_acquireNumber = int.TryParse(this.cmbRequestNumber.Text, out number) ? number : 0;
        }

        public void CloseModule()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Looks up "ScopeModule." plus the name in the language table; for "SelectChannelTip" the
        /// filter is name='ScopeModule.SelectChannelTip'. A missing row or any exception gives "".
        /// </summary>
        private string GetLanguageText(string name)
        {
            try
            {
                string key = "ScopeModule." + name;
                string selector = string.Format("name='{0}'", key);
                DataRow row = PublicInfo.LanguageTable.Select(selector).FirstOrDefault<DataRow>();
                if (row == null)
                {
                    return "";
                }
                return row[PublicInfo.LanguageText].ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        private void MultiAcquire(object o)
        {
            // The mediator is set to BUSY before the sample count and type are written, and those
            // writes go through WriteInBusy. If either write throws, the mediator is set back to
            // IDLE and the method returns.
            base.Mediator.SetWorkType(WorkType.BUSY);
            // The count is copied once, so edits to the combo box during a capture do not change
            // when it ends.
            int requestNumber = this.m_acquireNumber;
            try
            {
                base.Mediator.WriteInBusy((ushort)ScopeManage.Scope.Infos[this.FromText].SampleNumber, (ushort)requestNumber);
                // Sample type 1 is written here, while SignleAcquire writes 0.
                base.Mediator.WriteInBusy((ushort)ScopeManage.Scope.Infos[this.FromText].SampleType, 1);
            }
            catch (Exception exception)
            {
                base.Mediator.SetWorkType(WorkType.IDLE);
                MessageBox.Show(exception.ToString());
                return;
            }
            try
            {
                int index = 1;
                int leadByte = 1;
                int trailerByte = 10;
                byte[] buffer = new byte[11];
                this.m_stop = false;
                int idleCount = 0;
                int idleLimit = 100;
                // Reads byte by byte until the lead byte appears, then takes the next 11 bytes as
                // one frame: eight data bytes, then buffer[10] must equal the trailer byte.
                while (!this.m_stop)
                {
                    if (PublicInfo.SerialPort.BytesToRead > 0)
                    {
                        // Any byte other than the lead byte is consumed and dropped, which lets
                        // the reader fall back into step after a broken frame.
                        if (leadByte == PublicInfo.SerialPort.ReadByte())
                        {
                            while (!this.m_stop)
                            {
                                // Waits until the whole 11-byte frame is buffered so that Read
                                // fills the buffer in one call.
                                if (PublicInfo.SerialPort.BytesToRead >= 11)
                                {
                                    PublicInfo.SerialPort.Read(buffer, 0, 11);
                                    // A frame with the wrong trailer has still been consumed and
                                    // is dropped without plotting.
                                    if (buffer[10] == trailerByte)
                                    {
                                        double[] sample = new double[2];
                                        // Each value is a big-endian 32-bit integer; bytes are
                                        // promoted to int, so a set top bit gives a negative
                                        // value, e.g. FF FF FF FE decodes to -2 and 00 00 01 02 to
                                        // 258.
                                        sample[0] = (buffer[0] << 24) + (buffer[1] << 16) + (buffer[2] << 8) + buffer[3];
                                        sample[1] = (buffer[4] << 24) + (buffer[5] << 16) + (buffer[6] << 8) + buffer[7];
                                        // A new list per frame is captured by the closure, so each
                                        // queued chart update plots its own sample.
                                        List<double[]> list = new List<double[]> { sample };
                                        // BeginInvoke moves the chart update to the UI thread and
                                        // returns without waiting for it.
                                        this.BeginInvoke(new Action(() =>
                                        {
                                            this.chartControl1.AddData(list);
                                            this.chartControl1.Repaint();
                                        }));
                                        // Only a valid frame resets the idle counter.
                                        idleCount = 0;
                                        // index starts at 1 and is tested before it increments, so
                                        // exactly requestNumber frames are plotted. With requestNumber = 0 the first
                                        // valid frame already stops the loop.
                                        if (index >= requestNumber)
                                        {
                                            PublicInfo.SerialPort.DiscardInBuffer();
                                            this.m_stop = true;
                                        }
                                        index++;
                                    }
                                    // After any full frame, valid or not, control returns to the
                                    // outer loop to look for the next lead byte.
                                    break;
                                }
                                // While waiting inside a frame, more than 100 idle ticks of at
                                // least 1 ms each end the capture.
                                if (idleCount > idleLimit)
                                {
                                    PublicInfo.SerialPort.DiscardOutBuffer();
                                    this.m_stop = true;
                                }
                                idleCount++;
                                Thread.Sleep(1);
                            }
                        }
                    }
                    // The same idle limit applies while no lead byte arrives, and the counter
                    // carries over between both loops.
                    if (idleCount > idleLimit)
                    {
                        PublicInfo.SerialPort.DiscardOutBuffer();
                        this.m_stop = true;
                    }
                    idleCount++;
                    Thread.Sleep(1);
                }
                // The mediator stays BUSY for a further second after reading stops.
                Thread.Sleep(1000);
                base.Mediator.SetWorkType(WorkType.IDLE);
            }
            catch (Exception exception)
            {
                this.m_stop = true;
                base.Mediator.SetWorkType(WorkType.IDLE);
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Exports the chart's current data table as CSV to the path chosen in the save dialog;
        /// cancelling writes nothing.
        /// </summary>
        private void 导出数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default name carries the time of day to the millisecond, e.g. 14:05:09.123 gives
            // "data 140509123".
            this.saveFileDialog1.FileName = "data " + DateTime.Now.ToString("HHmmssfff");
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable dataTable = this.chartControl1.GetDataTable();
                FileHelper.WriteCSV(this.saveFileDialog1.FileName, dataTable);
            }
        }

        /// <summary>
        /// Runs on a pool thread and, unlike MultiAcquire, uses plain Write and Read without
        /// switching the mediator to BUSY. A write failure shows the exception and returns before
        /// any polling.
        /// </summary>
        private void SignleAcquire(object o)
        {
            try
            {
                // Sample type 0 selects this mode, and DataLogFlag 1 starts the capture that the
                // loop below polls for.
                base.Mediator.Write((ushort)ScopeManage.Scope.Infos[this.FromText].SampleType, 0);
                base.Mediator.Write((ushort)ScopeManage.Scope.Infos[this.FromText].DataLogFlag, 1);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
                return;
            }
            bool getData = false;
            List<double[]> list = new List<double[]>();
            // The device reports a finished capture by setting DataLogFlag to 2. The flag is
            // polled every 100 ms; about ten polls in a row that fail or do not read 1 (capture
            // running) end the wait, as silence ends a multi capture.
            int idlePolls = 0;
            try
            {
                while (!getData && (idlePolls <= 10))
                {
                    Thread.Sleep(100);
                    ushort status = 0;
                    int ret = base.Mediator.Read((ushort)ScopeManage.Scope.Infos[this.FromText].DataLogFlag, ref status);
                    idlePolls = ((ret == 0) && (status == 1)) ? 0 : (idlePolls + 1);
                    if ((ret == 0) && (status == 2))
                    {
                        ushort requestNum = (ushort)ScopeManage.Scope.Infos[this.FromText].RequestNum;
                        ushort address = (ushort)ScopeManage.Scope.Infos[this.FromText].RequestAddr;
                        // The second channel's block follows the first in the register map, e.g.
                        // address 100 with 500 values puts it at 600.
                        ushort secondAddress = (ushort)(address + requestNum);
                        ushort[] block1 = new ushort[requestNum];
                        ushort[] block2 = new ushort[requestNum];
                        ret = base.Mediator.Read(address, ref block1, requestNum);
                        if (ret == 0)
                        {
                            ret = base.Mediator.Read(secondAddress, ref block2, requestNum);
                        }
                        // A failed block read is tried again on the next poll instead of plotting zeros.
                        if (ret != 0)
                        {
                            continue;
                        }
                        // Chart updates are queued one sample pair at a time, in register order.
                        for (int i = 0; i < requestNum; i++)
                        {
                            // Adds a 20 ms pause after every 500 queued updates; with 1200 values
                            // it pauses after i = 499 and i = 999.
                            if (((i + 1) % 500) == 0)
                            {
                                Thread.Sleep(20);
                            }
                            // Registers are reinterpreted as signed 16-bit values, so 0xFFFF plots
                            // as -1.
                            short[] waves = new short[] { (short)block1[i], (short)block2[i] };
                            this.BeginInvoke(new Action(() =>
                            {
                                this.chartControl1.AddData(waves);
                            }));
                        }
                        // One successful block read ends the loop, so a single capture plots once.
                        getData = true;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Must run before either acquire button is used, since FromText is empty until this reads
        /// it from settings.
        /// </summary>
        public void StartModule()
        {
            this.FromText = GlobalHelper.ReadSettings("FullName");
            // Each combo box gets its own array; combo boxes bound to one shared list would share
            // its current position and move together.
            this.cmbChannelNo1.DataSource = ScopeManage.Scope.Infos[this.FromText].Items.ToArray();
            this.cmbChannelNo2.DataSource = ScopeManage.Scope.Infos[this.FromText].Items.ToArray();
            // Needs at least three channel names, or setting index 2 throws; setting the count
            // index may fire its handler and load m_acquireNumber.
            this.cmbChannelNo1.SelectedIndex = 1;
            this.cmbChannelNo2.SelectedIndex = 2;
            this.cmbRequestNumber.SelectedIndex = 0;
            this.cmbChannel1Color.SelectColorName = GlobalHelper.ReadSettings("Channel1Color");
            this.cmbChannel2Color.SelectColorName = GlobalHelper.ReadSettings("Channel2Color");
        }

        /// <summary>
        /// Asks the device to stop by writing a sample count of 0 through WriteInBusy. It does not
        /// set m_stop, so MultiAcquire's loop still ends through its own count or idle checks.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (base.Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            base.Mediator.WriteInBusy((ushort)ScopeManage.Scope.Infos[this.FromText].SampleNumber, 0);
        }

        public override void SetControlEnable(bool Enable)
        {
        }
    }
}
