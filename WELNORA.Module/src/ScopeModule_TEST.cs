/*
 * Runs a scope capture against a drive reached through Mediator and draws six curves on
 * chartControl1. A start comes either from the host's Controller message or from a button, and the
 * click handler writes the setup registers before it queues SignleAcquire or MultiAcquire on the
 * thread pool. SignleAcquire reads two register blocks through Mediator. MultiAcquire switches
 * Mediator out of polling and parses framed bytes straight from PublicInfo.SerialPort until it
 * reaches a count, meets a silence timeout or hits an error. Each worker hands points to the UI
 * thread with BeginInvoke, and a finished multi run saves its files and reports through Callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Models;

namespace WELNORA.Module
{
    public partial class ScopeModule_TEST : ModuleBase, IModule
    {

        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Timer timer1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 导出数据ToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        protected WELNORA.Controls.ChartControl2 chartControl1;
        private Panel panel6;
        private WELNORA.Controls.ColorComboBox cmbChannel4Color;
        private Label label6;
        private WELNORA.Controls.ColorComboBox cmbChannel3Color;
        private Label label5;
        private Button btnMultiAcquire;
        private NumericUpDown numberInterval;
        private ComboBox cmbRequestNumber;
        private Label label3;
        private WELNORA.Controls.ColorComboBox cmbChannel2Color;
        private Label label2;
        private WELNORA.Controls.ColorComboBox cmbChannel1Color;
        private Label label4;
        private Button btnSignleAcquire;
        private Label label7;
        private WELNORA.Controls.ColorComboBox cmbChannel6Color;
        private Label label1;
        private WELNORA.Controls.ColorComboBox cmbChannel5Color;
        private Label label8;
        private Label label9;
        private ComboBox cmbEncoderRef;
        private ComboBox cmbDivisionRef;
        private Label label10;
        private Button btnStopSample;

        private ChannelManage channelManage = new ChannelManage();
        private ChannelBinding channelBinding = new ChannelBinding();

        /// <summary>
        /// Key into ScopeManage.Scope.Infos that StartModule loads from settings; every register
        /// address lookup below uses it, so StartModule must run before any acquisition.
        /// </summary>
        private string FromText = "";
        private string Title = string.Empty;
        private string Path = string.Empty;
        private string Pulse = string.Empty;

        /// <summary>
        /// Channel selector values written to the ChannelNo1 and ChannelNo2 registers at each
        /// start.
        /// </summary>
        int m_channelIndex1 = 1;
        int m_channelIndex2 = 2;
        /// <summary>
        /// Frame count for a multi run, kept in step with the request-number box by its handlers; 0
        /// together with no selected item makes the multi start show the selection tip.
        /// </summary>
        int m_acquireNumber = 0;
        /// <summary>
        /// Loop flag of MultiAcquire: cleared when a run begins and set when the count is reached,
        /// after about a second of silence, or when an exception is caught.
        /// </summary>
        bool m_stop = false;

        private IContainer components = null;

        public ScopeModule_TEST()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entry point for host messages; any other EventArgs type or message text is ignored.
        /// </summary>
        public void Controller(object obj, EventArgs e)
        {
            MessageArgs args = e as MessageArgs;
            if (args != null)
            {
                if (args.Message == "开始采样")
                {
                    // The start message must carry "title", "path" and "pulse" entries; a missing
                    // key makes the dictionary lookup throw before anything is sent.
                    Title = (args.ObjDict["title"] as string);
                    Path = (args.ObjDict["path"] as string);
                    Pulse = (args.ObjDict["pulse"] as string);

                    // The click handler reads combo boxes and the chart, so it is marshalled to
                    // the UI thread. btnMultiAcquire is passed as the sender, which means a host
                    // start always runs a multi acquisition.
                    if (this.InvokeRequired)
                        this.BeginInvoke(new Action(() => { btnSignleAcquire_Click(btnMultiAcquire, new EventArgs()); }));
                    else
                        btnSignleAcquire_Click(btnMultiAcquire, new EventArgs()); 
                }
                else if (args.Message == "停止采样")
                {
                    // Runs on the caller's thread; the null arguments are fine because the stop
                    // handler does not read them.
                    btnStopSample_Click(null, null); 
                }
            }
        }

        /// <summary>
        /// Shared by both acquire buttons, and sender.Name picks the mode. For a multi run,
        /// m_acquireNumber is accepted as a count even when no list item is selected, so a typed
        /// value also works.
        /// </summary>
        private void btnSignleAcquire_Click(object sender, EventArgs e)
        {
            Button btnAcquire = sender as Button;
            if (Mediator == null)
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
            else if (btnAcquire.Name == btnMultiAcquire.Name && cmbRequestNumber.SelectedIndex == -1 && m_acquireNumber == 0)
                MessageBox.Show(GetLanguageText("SelectNumberTip"));
            else
            {
                // Writes the sample interval register from numberInterval, and a nonzero return
                // cancels the start before anything else is sent.
                int nRet = Mediator.Write(Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].SampleInterval), Convert.ToUInt16(numberInterval.Value));
                if (nRet != 0) return;

                if (cmbEncoderRef.SelectedIndex != -1)
                {
                    // Only the text before the first '-' is parsed: an item "3-abc" writes 3 to
                    // register 103. Text without a leading number makes int.Parse throw.
                    int nIndex = int.Parse(cmbEncoderRef.Text.Split('-')[0]);
                    nRet =  Mediator.Write(Convert.ToUInt16(103), Convert.ToUInt16(nIndex));
                }

                if (cmbDivisionRef.SelectedIndex != -1)
                {
                    int nIndex = int.Parse(cmbDivisionRef.Text);
                    // The return codes of the two optional reference writes are stored in nRet but
                    // not checked, so the start continues whether they succeed or fail.
                    nRet = Mediator.Write(Convert.ToUInt16(104), Convert.ToUInt16(nIndex));
                }

                // The channel selector writes ignore their results.
                Mediator.Write(Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].ChannelNo1), Convert.ToUInt16(m_channelIndex1));
                Mediator.Write(Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].ChannelNo2), Convert.ToUInt16(m_channelIndex2));

                // The list order fixes the series indices that SeriesAddPoint uses later: 0 and 1
                // are pulse, 2 and 3 are speed, 4 and 5 are the two error curves.
                WaveInfo ch1 = new WaveInfo("脉冲给定", Color.FromName(cmbChannel1Color.Text));
                WaveInfo ch2 = new WaveInfo("脉冲反馈", Color.FromName(cmbChannel2Color.Text));
                WaveInfo ch3 = new WaveInfo("速度给定", Color.FromName(cmbChannel3Color.Text));
                WaveInfo ch4 = new WaveInfo("速度反馈", Color.FromName(cmbChannel4Color.Text));
                WaveInfo ch5 = new WaveInfo("脉冲误差", Color.FromName(cmbChannel5Color.Text));
                WaveInfo ch6 = new WaveInfo("速度误差", Color.FromName(cmbChannel6Color.Text));

                ch1.Type = "脉冲";
                ch2.Type = "脉冲";
                ch3.Type = "速度";
                ch4.Type = "速度";
                ch5.Type = "误差1";
                ch6.Type = "误差2";

                List<WaveInfo> wList = new List<WaveInfo>() { ch1, ch2, ch3, ch4, ch5, ch6 };

                // Resets the chart with the six waves before the worker starts adding points.
                chartControl1.RealTimeInit(wList, "", "{0}ms", 2000);

                // The worker runs on the thread pool, so this handler returns at once and the UI
                // stays responsive while the capture runs.
                if (btnAcquire.Name == btnSignleAcquire.Name)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(SignleAcquire));
                }
                else if (btnAcquire.Name == btnMultiAcquire.Name)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(MultiAcquire));
                }

            }
        }

        /// <summary>
        /// Single capture: SampleType 0 followed by DataLogFlag 1 arms the device, and the block
        /// read below fills only series 0 and 1.
        /// </summary>
        private void SignleAcquire(object o)
        {
            try
            {
                Mediator.Write(Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].SampleType), Convert.ToUInt16(0));
                Mediator.Write(Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].DataLogFlag), Convert.ToUInt16(1)); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }

            bool stop = false;
            List<double[]> pointList = new List<double[]>();
            // Polls every 100 ms until the DataLogFlag register reads 2; about ten polls in a row
            // that fail or do not read 1 (capture running) end the wait, as silence ends a multi
            // acquisition.
            int idlePolls = 0;
            try
            {
                while(!stop && idlePolls <= 10)
                {
                    Thread.Sleep(100);

                    ushort Status = 0; 
                    int nRet = Mediator.Read(Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].DataLogFlag), ref Status); 
                    idlePolls = (nRet == 0 && Status == 1) ? 0 : idlePolls + 1;
                    if (nRet == 0 && Status == 2)
                    {
                        // The second block starts right after the first. With RequestAddr 1000 and
                        // RequestNum 200, values come from 1000–1199 and values2 from 1200–1399.
                        ushort requestNumber = Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].RequestNum);
                        ushort addr1 = Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].RequestAddr);
                        ushort addr2 = Convert.ToUInt16(addr1 + requestNumber);

                        ushort[] values = new ushort[requestNumber];
                        ushort[] values2 = new ushort[requestNumber];

                        nRet = Mediator.Read(addr1, ref values, requestNumber);
                        if (nRet == 0) nRet = Mediator.Read(addr2, ref values2, requestNumber); 
                        // A failed block read is tried again on the next poll instead of plotting zeros.
                        if (nRet != 0) continue;

                        for (int i = 0; i < requestNumber; i++)
                        {
                            // Pauses 20 ms after every 500 points so the queued BeginInvoke calls
                            // do not flood the UI thread.
                            if ((i + 1) % 500 == 0) Thread.Sleep(20);

                            // The register words are read back as signed 16-bit: 0xFFFE becomes
                            // -2.
                            short x0 = (short)values[i];
                            short x1 = (short)values2[i];

                            pointList.Add(new double[] { x0, x1 });

                            // x0 and x1 are declared inside the loop, so each queued delegate
                            // keeps its own pair of values.
                            BeginInvoke(new Action(() =>
                            {
                                chartControl1.SeriesAddPoint(0, x0);
                                chartControl1.SeriesAddPoint(1, x1); 
                            }));
                        }

                        // One successful block read ends the capture; pointList is filled but not
                        // used afterwards.
                        stop = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Continuous capture. The Mediator work type is set to AcquireData so this thread can read
        /// the serial port directly, and every exit path shown sets it back to Polling.
        /// </summary>
        private void MultiAcquire(object o)
        {
            Mediator.SetWorkType(WorkType.AcquireData);

            int requestNumber = m_acquireNumber;
            try
            {       
                // m_acquireNumber must fit a UInt16; larger values make Convert throw, which sets
                // the link back to polling, shows the error and ends the run before the loop.
                Mediator.WriteInBusy(Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].SampleNumber), Convert.ToUInt16(requestNumber));
                Mediator.WriteInBusy(Convert.ToUInt16(ScopeManage.Scope.Infos[FromText].SampleType), Convert.ToUInt16(1));  
            }
            catch (Exception ex)
            {
                Mediator.SetWorkType(WorkType.Polling);
                MessageBox.Show(ex.ToString());
                return;
            }
            try
            {
                // index counts accepted frames starting at 1. leadByte and tailByte mark the start
                // and end of a frame.
                int index = 1;
                int leadByte = 1;

                int tailByte = 10;
                // Holds the 13 bytes that follow the lead byte: four value fields and the tail
                // byte at position 12.
                byte[] buffer = new byte[13];

                m_stop = false;
                int idleCount = 0;
                int overrun = 1000;
                int nType = 0;
                // Holds the last accepted pValue; the final report gives it as the actual pulse
                // count.
                double pointNumber = 0;                

                while (!m_stop)
                {
                    if (PublicInfo.SerialPort.BytesToRead > 0)
                    {
                        // Each frame is one byte equal to leadByte (1), then 13 bytes whose last byte
                        // is tailByte (10). Any other leading byte is dropped one at a time until
                        // the port lines up on a 1 again.
                        if (leadByte == PublicInfo.SerialPort.ReadByte())
                        {
                            while (!m_stop)
                            {
                                if (PublicInfo.SerialPort.BytesToRead >= 13)
                                {
                                    // Reads one frame only after all 13 bytes have arrived, so a
                                    // partial frame is never parsed.
                                    PublicInfo.SerialPort.Read(buffer, 0, 13);
                                    if (buffer[12] == tailByte)
                                    {
                                        idleCount = 0;

                                        // The first two fields are big-endian 32-bit values with
                                        // the sign removed: bytes 00 00 01 F4 give 500.
                                        double pValue = Math.Abs((buffer[0] << 24) + (buffer[1] << 16) + (buffer[2] << 8) + (buffer[3]));
                                        double vValue = Math.Abs((buffer[4] << 24) + (buffer[5] << 16) + (buffer[6] << 8) + (buffer[7]));
                                        // The last two fields are signed 16-bit values made
                                        // positive: bytes FF FE give (short)-2, so the value
                                        // stored is 2.
                                        double pValue2 = Math.Abs((short)((buffer[8] << 8) + (buffer[9])));
                                        double vValue2 = Math.Abs((short)((buffer[10] << 8) + (buffer[11])));

                                        // 异常值控制
                                        if (pValue> 10000000 || vValue > 10000000 || pValue < -10000000 || vValue < -10000000)
                                        {
                                            // Drops the frame without advancing index; idleCount
                                            // has already been reset for it.
                                            break; 
                                        }

                                        pointNumber = Convert.ToInt32(pValue);

                                        // Plots the four raw values on series 0–3, then pValue
                                        // minus vValue on series 4 and pValue2 minus vValue2 on
                                        // series 5.
                                        BeginInvoke(new Action(() =>
                                        {
                                            
                                            chartControl1.SeriesAddPoint(0, pValue);
                                            chartControl1.SeriesAddPoint(1, vValue);
                                            chartControl1.SeriesAddPoint(2, pValue2);
                                            chartControl1.SeriesAddPoint(3, vValue2);
                                            chartControl1.SeriesAddPoint(4, pValue - vValue);
                                            chartControl1.SeriesAddPoint(5, pValue2 - vValue2);

                                        }));
                                        // With requestNumber 3, the third accepted frame stops the
                                        // run and index ends at 4. A count of 0 or 1 still plots
                                        // one frame. Bytes left on the port are discarded.
                                        if (index >= requestNumber)
                                        {
                                            PublicInfo.SerialPort.DiscardInBuffer();
                                            m_stop = true;
                                        }
                                        index++;
                                    }
                                    // After any 13-byte read, whatever its tail byte, control goes
                                    // back to searching for the next lead byte.
                                    break;
                                }
                                else
                                {
                                    // idleCount counts 1 ms waits since the last accepted frame and
                                    // is shared by both wait branches; at about 1000 ms of silence
                                    // the run ends with nType 1, otherwise nType stays 0.
                                    if (idleCount > overrun)
                                    {
                                        PublicInfo.SerialPort.DiscardOutBuffer();
                                        m_stop = true;
                                        nType = 1; 
                                    }
                                    idleCount++;
                                    Thread.Sleep(1); 
                                }
                            }
                        }
                    }
                    else
                    {
                        if (idleCount > overrun)
                        {
                            PublicInfo.SerialPort.DiscardOutBuffer();
                            m_stop = true;
                            nType = 1; 
                        }
                        idleCount++;
                        Thread.Sleep(1);
                    }
                }

                // Waits a second before handing the port back to polling.
                Thread.Sleep(1000);
                Mediator.SetWorkType(WorkType.Polling);

                // The table is taken from the chart after the run, so it holds whatever the chart
                // kept from all six series.
                DataTable dt = chartControl1.GetDataTable();
                // Path and Title are joined directly, so Path must already end with a separator.
                // Both come only from the host's start message and are used by one run, so a run
                // started by the button saves no files.
                string path = Path + Title;
                if (Path != string.Empty)
                {
                    chartControl1.SaveDataPicture(path);
                    FileHelper.WriteCSV(path + ".csv", dt);
                }
                // Clearing Path makes the next run skip saving unless a new start message supplies
                // another path.
                Path = string.Empty;

                object curveDataList = chartControl1.GetCurveData(5); 

                // The report gives the expected pulses from the start message, the last pValue,
                // the wait limit, index and the stop type: 0 for the frame count, 1 for silence.
                string str = string.Format("停止采样成功,预计脉冲数：{0}；实际脉冲数：{1}", Pulse, pointNumber);
                str += "\r\n" + string.Format("尝试等待{0}次", overrun);
                str += "\r\n" + string.Format("采样到第{0}个数值", index);
                str += "\r\n" + string.Format("停止方式 Type=[{0}]", nType);
                Thread.Sleep(1000);
                // Callback runs on this worker thread, not on the UI thread.
                if (Callback != null)
                    Callback(this, new MessageArgs(str, curveDataList));
            }
            catch (Exception ex)
            {
                m_stop = true;
                Mediator.SetWorkType(WorkType.Polling);
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Loads the scope key and restores the saved box values. If the request-number box's
        /// TextChanged handler is attached, setting its Text also updates m_acquireNumber.
        /// </summary>
        public void StartModule()
        {
            FromText = GlobalHelper.ReadSettings("FullName");

            cmbDivisionRef.Text = GlobalHelper.ReadSettings("DivisionRef");
            cmbEncoderRef.Text = GlobalHelper.ReadSettings("EncoderRef");
            cmbRequestNumber.Text = GlobalHelper.ReadSettings("RequestNumber");

            cmbChannel1Color.SelectColorName = GlobalHelper.ReadSettings("Channel1Color");
            cmbChannel2Color.SelectColorName = GlobalHelper.ReadSettings("Channel2Color");
            cmbChannel3Color.SelectColorName = GlobalHelper.ReadSettings("Channel3Color");
            cmbChannel4Color.SelectColorName = GlobalHelper.ReadSettings("Channel4Color");
            cmbChannel5Color.SelectColorName = GlobalHelper.ReadSettings("Channel5Color");
            cmbChannel6Color.SelectColorName = GlobalHelper.ReadSettings("Channel6Color");
        }

        /// <summary>
        /// Looks up localized text under the "ScopeModule." prefix: "SelectNumberTip" is searched
        /// as "ScopeModule.SelectNumberTip", and the column named by PublicInfo.LanguageText is
        /// read.
        /// </summary>
        private string GetLanguageText(string name)
        {
            try
            {
                string key = "ScopeModule" + "." + name;
                // key is inserted into a DataTable filter, so a name containing a quote would
                // break the expression; any failure returns an empty string.
                string where = string.Format("name='{0}'", key);
                DataRow row = PublicInfo.LanguageTable.Select(where).FirstOrDefault();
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

        /// <summary>
        /// Each color handler stores the selected color name so StartModule can restore it next
        /// time.
        /// </summary>
        private void cmbChannel2Color_SelectedIndexChanged(object sender, EventArgs e)
        {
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
            // Convert.ToInt32 throws on text that is not a number, whereas the TextChanged handler
            // uses TryParse.
            m_acquireNumber = Convert.ToInt32(cmbRequestNumber.Text);
            GlobalHelper.WriteSettings("RequestNumber", cmbRequestNumber.Text);
        }

        private void cmbRequestNumber_TextChanged(object sender, EventArgs e)
        {
            int number;
            // Text that does not parse leaves number at 0, which the multi start treats as no
            // count chosen.
            int.TryParse(cmbRequestNumber.Text, out number);
            m_acquireNumber = number;
            GlobalHelper.WriteSettings("RequestNumber", cmbRequestNumber.Text);
        }  

        public override void SetControlEnable(bool Enable)
        {
        }

        private void 导出数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Suggests a name from the clock: 14:05:09.123 gives "DATA 140509123".
            saveFileDialog1.FileName = "DATA " + DateTime.Now.ToString("HHmmssfff");
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable dt = chartControl1.GetDataTable();
                FileHelper.WriteCSV(saveFileDialog1.FileName, dt);
            }
        }

        /// <summary>
        /// Sends a stop request to the device by writing straight to the serial port. It does not
        /// set m_stop, so a multi run in progress ends through its own frame count or silence
        /// check.
        /// </summary>
        private void btnStopSample_Click(object sender, EventArgs e)
        {
            // -1 in SampleStop marks a scope without a stop register, and the method returns
            // without sending anything.
            if (ScopeManage.Scope.Infos[FromText].SampleStop == -1) return; 

            byte _Addr = Convert.ToByte(ScopeManage.Scope.Infos[FromText].SampleStop);
            // The frame follows the Modbus RTU layout for function 6: unit 1 writes the value 1 to
            // one register. Only the low address byte is filled, so SampleStop must fit in a byte
            // or Convert.ToByte throws.
            byte[] request = { 0x01, 0x06, 0x00, 0x00, 0x00, 0x01 };
            request[3] = _Addr;
            byte[] crcbytes = CRCHelper.CalculateCrc(request);
            byte[] frame = new byte[request.Length + crcbytes.Length];
            request.CopyTo(frame, 0);
            crcbytes.CopyTo(frame, request.Length);   

            // Writes 8 bytes, which assumes CalculateCrc returns two bytes that complete the
            // 6-byte request.
            PublicInfo.SerialPort.Write(frame, 0, 8);

            string str = "发送停止命令！";
            if (Callback != null)
                Callback(this, new MessageArgs(str, new object()));
        }

        private void cmbEncoderRef_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("EncoderRef", cmbEncoderRef.Text);
        }

        private void cmbDivisionRef_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("DivisionRef", cmbDivisionRef.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
