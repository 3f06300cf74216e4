/*
 * A WinForms scope panel that sets up a drive's sampling through the Mediator, captures two
 * channels and plots them on a chart. A single capture starts a logged capture, polls a flag
 * register until the capture is ready, then reads two register blocks and plots them. A multi
 * capture switches the Mediator to device-configuration work and reads raw frames straight from
 * the shared serial port until it is stopped or the data stops. StartModule sets FromText, the key
 * under which every handler looks up its register addresses in ScopeManage.Scope.Infos. Background
 * workers post each point to the UI thread with BeginInvoke, and the stop button ends the stream
 * through m_stop.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using WELNORA.BLL;
using WELNORA.Models;
using WELNORA.Common;
using WELNORA.Controls;
using System.Threading;
using System.IO.Ports;
using System.Linq;
using System.Drawing;
using System.Data;
using WELNORA.Dialogs;

namespace WELNORA.Module
{
    public partial class ScopeModule :ModuleBase, IModule
    {
        /// <summary>
        /// Designer controls, created and laid out by InitializeComponent.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private ChartControl chartControl1;
        private Panel panel1;
        private System.Windows.Forms.Timer timer1;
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
        private Button btnSampleStop;
        private Button btnCalculateFFT;
        private Button btnTrigger;

        /// <summary>
        /// Supplies the display format for each channel, looked up by the channel's combo text.
        /// </summary>
        private ChannelManage  channelManage = new ChannelManage();

        /// <summary>
        /// Decides whether the chosen channel pair is plotted against one shared Y axis.
        /// </summary>
        private ChannelBinding channelBinding = new ChannelBinding();

        /// <summary>
        /// Settings key ("FullName") used to index ScopeManage.Scope.Infos; compared with the BLD1
        /// form name to change the X axis format and allow FFT and trigger.
        /// </summary>
        string FromText = "";

        /// <summary>
        /// Overwritten with the combo indices on each acquire, and also written to the drive as
        /// channel numbers.
        /// </summary>
        int m_channelIndex1 = 1;

        int m_channelIndex2 = 2;
      
        /// <summary>
        /// Frame count for a multi capture, kept in step with the request combo; 0 means no count
        /// is chosen.
        /// </summary>
        int m_acquireNumber = 0;

        /// <summary>
        /// Set to true by the stop button, by a stream timeout or by an error, and ends the stream
        /// loop in MultiAcquire.
        /// </summary>
        bool m_stop = false;

        private IContainer components = null;

        public ScopeModule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by the single and multi buttons, which it tells apart by btn.Name; btnTrigger
        /// also calls it with btnMultiAcquire as sender. It checks the inputs, writes the sample
        /// interval and the channel numbers, prepares the chart, then queues the matching worker.
        /// </summary>
        private void btnSignleAcquire_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            
            if (cmbChannelNo1.SelectedIndex == -1 || cmbChannelNo2.SelectedIndex == -1)
            {
                MessageBox.Show(GetLanguageText("SelectChannelTip"));
                return;
            }
            // A multi capture needs a count, but a typed number that sets m_acquireNumber is
            // accepted even when nothing is selected.
            if (btn.Name == btnMultiAcquire.Name && (cmbRequestNumber.SelectedIndex==-1 &&m_acquireNumber==0))
            {
                
                MessageBox.Show(GetLanguageText("SelectNumberTip"));
                return;
            }
            // A failed interval write stops the method silently, before the channel registers or
            // the chart are touched.
            int ret= Mediator.Write((ushort)ScopeManage.Scope.Infos[FromText].SampleInterval, (ushort)numberInterval.Value);
            if (ret != 0) return;
            this.m_channelIndex1 = cmbChannelNo1.SelectedIndex;
            this.m_channelIndex2 = cmbChannelNo2.SelectedIndex;

            string name1 = ScopeManage.Scope.Infos[FromText].Items[m_channelIndex1];
            string name2 = ScopeManage.Scope.Infos[FromText].Items[m_channelIndex2];
           
            // The pair is checked by index strings, not by channel names.
            bool isBound = channelBinding.CheckBinding(m_channelIndex1.ToString(), m_channelIndex2.ToString());

            Mediator.Write((ushort)ScopeManage.Scope.Infos[FromText].ChannelNo1, (ushort)m_channelIndex1);
            Mediator.Write((ushort)ScopeManage.Scope.Infos[FromText].ChannelNo2, (ushort)m_channelIndex2);

            WaveInfo waveInfo1 = new WaveInfo(cmbChannelNo1.Text, Color.FromName(cmbChannel1Color.Text));
            WaveInfo waveInfo2 = new WaveInfo(cmbChannelNo2.Text, Color.FromName(cmbChannel2Color.Text));

            
            // A bound pair shares the left axis so both waves use one scale; otherwise the second
            // wave gets its own right axis.
            waveInfo2.AxisY = isBound ? AxisY.Left : AxisY.Right;

            waveInfo1.Format = channelManage.GetUnitFormat( cmbChannelNo1.Text);
            waveInfo2.Format = channelManage.GetUnitFormat(cmbChannelNo2.Text);

            List<WaveInfo> listWave = new List<WaveInfo>() { waveInfo1,waveInfo2};
            if (btn.Name == btnSignleAcquire.Name)
            {
                // The X label keeps a "{0}" placeholder for the chart to fill and scales by 50 us
                // per interval unit, so an interval of 2 gives "{0}*100us".
                string strFormatX =String.Empty;
                //波形图X轴缩放因子
                strFormatX =string.Format("{0}*{1}us", "{0}",numberInterval.Value * 50);

                // For the BLD1 form the X axis shows only the plain sample index.
                if ("WELNORA.Forms.BLD1Form" == FromText)
                {
                    strFormatX = string.Format("{0}", "{0}");
                }
                // The chart is sized for exactly one block of RequestNum points.
                chartControl1.RealTimeInit(listWave, "", strFormatX,ScopeManage.Scope.Infos[FromText].RequestNum);
                ThreadPool.QueueUserWorkItem(SignleAcquire);
            }
            if (btn.Name == btnMultiAcquire.Name)
            {
                // A multi capture plots on a millisecond axis with a 2000-point window.
                chartControl1.RealTimeInit(listWave, "", "{0}ms", 2000);
              
                ThreadPool.QueueUserWorkItem(MultiAcquire);
            }
             
        }

        /// <summary>
        /// Runs on a thread-pool thread. Sample type 0 and log flag 1 start a logged capture, which
        /// the loop below waits on.
        /// </summary>
        private void SignleAcquire(object o)
        {
            try
            {
                Mediator.Write((ushort)ScopeManage.Scope.Infos[FromText].SampleType, (UInt16)0);
                Mediator.Write((ushort)ScopeManage.Scope.Infos[FromText].DataLogFlag, (ushort)1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return ;
            }
            
           
            bool getData = false;
            List<double[]> datas = new List<double[]>();
            // DataLogFlag is polled every 100 ms until it reads 2. About ten polls in a row that fail
            // or do not read 1 (capture running) end the wait, as silence ends a continuous capture.
            int idle = 0;
            try
            {
                while (!getData && idle <= 10)
                {
                    Thread.Sleep(100);
                    UInt16 resp = 0;
                    int ret =Mediator.Read((ushort)ScopeManage.Scope.Infos[FromText].DataLogFlag, ref resp);
                    idle = (ret == 0 && resp == 1) ? 0 : idle + 1;
                    if (ret == 0 && resp == 2) {

                        // Channel 1's block starts at RequestAddr and channel 2's follows right
                        // after it; with RequestAddr 0x1000 and RequestNum 500, channel 2 is read
                        // from 0x11F4.
                        UInt16 requestNum = (ushort)ScopeManage.Scope.Infos[FromText].RequestNum;
                        UInt16 start = (ushort)ScopeManage.Scope.Infos[FromText].RequestAddr;
                        UInt16 end =(ushort)(start+ requestNum);
                        UInt16[] y0 = new UInt16[requestNum];
                        UInt16[] y1 = new UInt16[requestNum];
                        ret = Mediator.Read(start, ref y0, requestNum);
                        if (ret == 0) ret = Mediator.Read(end, ref y1, requestNum);
                        // A failed block read is tried again on the next poll instead of plotting zeros.
                        if (ret != 0) continue;
                        for (int i = 0; i < requestNum; i++)
                        {
                            // The worker pauses 20 ms after every 500 points, so a 2000-point
                            // block gets four pauses and the UI queue can drain.
                            if ((i + 1) % 500 == 0) Thread.Sleep(20);
                            // Register words are read as signed 16-bit, so 0xFFFF plots as -1.
                            short data0 = (short)y0[i];
                            short data1 = (short)y1[i];
                            // data0 and data1 are declared inside the loop body, so each queued
                            // closure keeps its own pair.
                            this.BeginInvoke(new Action(() =>{
                            
                                double[] data = new double[] { Convert.ToDouble(data0), Convert.ToDouble(data1) };
                                datas.Add(data);
                                this.chartControl1.RealTimeDisplay(data);
                           
                            }));
                        
                        }
                        // One plotted block ends the wait.
                        getData = true;
                    }
          
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    
        /// <summary>
        /// Runs on a thread-pool thread. While it runs, the Mediator is switched to
        /// device-configuration work, and each exit path below sets it back to PeriodicAction.
        /// </summary>
        private void MultiAcquire(object o)
        {
            Mediator.SetWorkType(WorkType.DeviceConfigOperation);
          
            // The count is copied once, so later combo changes do not affect a running capture.
            int number =m_acquireNumber;
            //第一步：设置数据采集条数，和采集元素选择
            try {
                // The frame count is written first, then sample type 1 starts the stream.
                Mediator.WriteInBusy((ushort)ScopeManage.Scope.Infos[FromText].SampleNumber, (ushort)number);
                Mediator.WriteInBusy((ushort)ScopeManage.Scope.Infos[FromText].SampleType, (ushort)1);

            }
            catch (Exception ex)
            {
                Mediator.SetWorkType(WorkType.PeriodicAction);
                MessageBox.Show(ex.ToString());
                return;
            }
           
            try
            {
                // A frame is a start byte equal to controlNo followed by 11 bytes: two big-endian
                // 32-bit values in bytes 0 to 7, and byte 10 must equal functionCode; bytes 8 and
                // 9 are not read.
                int frameCount = 1;
                int controlNo = 0x01;
                int functionCode = 0x0A;
                byte[] rec = new byte[11];
                m_stop = false;
                long idleCount = 0;
                long idleLimit = 500;

                while (!m_stop)
                {
                    if (PublicInfo.SerialPort.BytesToRead > 0)
                    {
                        int receiveData = PublicInfo.SerialPort.ReadByte();
                        //对取到的数据进行判断，验证是否为一个完整的通讯帧的开始
                        if (controlNo == receiveData)
                        {
                            while (!m_stop)
                            {
                                // The loop waits until all 11 bytes are buffered before it reads,
                                // so a frame is never read in part.
                                if (PublicInfo.SerialPort.BytesToRead >= 11)
                                {
                                    PublicInfo.SerialPort.Read(rec, 0, 11);
                                    if (rec[10] == functionCode)
                                    {
                     
                                        // The shifts build a signed big-endian int: bytes 00 00 01
                                        // 2C give 300, and FF FF FF FE give -2.
                                        int data0 = (rec[0] << 24) + (rec[1] << 16) + (rec[2]<<8) + rec[3];
                                        int data1 = (rec[4] << 24) + (rec[5]<<16) + (rec[6]<<8) + rec[7];
                                        this.BeginInvoke(new Action(() =>
                                        {  
                                            double[] data = new double[] { Convert.ToDouble(data0), Convert.ToDouble(data1) };
                                            this.chartControl1.RealTimeDisplay(data);
                                        }));
                                        idleCount = 0;
                                        // The stream stops before frameCount can wrap past int.MaxValue.
                                        if (frameCount >= int.MaxValue)
                                        {
                                            PublicInfo.SerialPort.DiscardOutBuffer();
                                            m_stop = true;
                                        }
                                        frameCount++;

                                    }
                                    // Any full read returns to the start-byte search; a frame with
                                    // the wrong function code is dropped.
                                    break;
                                }
  
                                // idleCount is shared with the outer loop and is reset only when a
                                // valid frame arrives. About 500 idle passes of at least 1 ms
                                // each, so roughly half a second without data, end the stream.
                                if (idleCount > idleLimit)
                                {
                                    //超时
                                    PublicInfo.SerialPort.DiscardOutBuffer();
                                    m_stop = true;
                                }
                                idleCount++;
                                Thread.Sleep(1);
                            }
                        }
                    }
                    // The outer loop counts idle passes too, including passes that read bytes
                    // other than the start byte, so only valid frames keep the stream alive.
                    if (idleCount > idleLimit)
                    {
                        //超时
                        PublicInfo.SerialPort.DiscardOutBuffer();
                        m_stop = true;
                    }
                    idleCount++;
                    Thread.Sleep(1);
                }
                // A one-second pause before periodic polling takes the port back.
                Thread.Sleep(1000);
                Mediator.SetWorkType(WorkType.PeriodicAction);
           
            }
            catch (Exception ex)
            {
                m_stop = true;
                Mediator.SetWorkType(WorkType.PeriodicAction);
                MessageBox.Show(ex.ToString());

            }
        }
      
        /// <summary>
        /// Needs to run before any button is used, since it sets FromText. Each channel combo gets
        /// its own array, so their selections stay independent, and the defaults select channels 1
        /// and 2 and request entry 4. Buttons whose register is marked -1 are disabled, and FFT and
        /// trigger stay enabled only for the BLD1 form in Alpha mode.
        /// </summary>
        public  void StartModule()
        {
             FromText = GlobalHelper.ReadSettings("FullName");

            this.cmbChannelNo1.DataSource = ScopeManage.Scope.Infos[FromText].Items.ToArray();
            this.cmbChannelNo2.DataSource = ScopeManage.Scope.Infos[FromText].Items.ToArray();
            this.cmbChannelNo1.SelectedIndex = 1;
            this.cmbChannelNo2.SelectedIndex = 2;
            this.cmbRequestNumber.SelectedIndex = 4;
            this.cmbChannel1Color.SelectColorName = GlobalHelper.ReadSettings("Channel1Color");
            this.cmbChannel2Color.SelectColorName = GlobalHelper.ReadSettings("Channel2Color");
            if (ScopeManage.Scope.Infos[FromText].RequestNum == -1)
            {
                this.btnSignleAcquire.Enabled = false;
            }
            if (ScopeManage.Scope.Infos[FromText].SampleStop == -1)
            {
                this.btnSampleStop.Enabled = false;
            }
            if(FromText!= "WELNORA.Forms.BLD1Form" || !PublicInfo.Alpha)
            {
                this.btnCalculateFFT.Enabled = false;
                this.btnTrigger.Enabled = false;
            }
        }

        /// <summary>
        /// Looks up "ScopeModule." plus name in the language table, doubling single quotes so the
        /// key is valid in a Select filter; a missing row or any error gives "".
        /// </summary>
        private string GetLanguageText(string name)
        {
            try
            {
                string key = "ScopeModule." + name;
                string strExpression = string.Format("name='{0}'", key.Replace("'", "''"));
                DataRow drFind;
                drFind = PublicInfo.LanguageTable.Select(strExpression).FirstOrDefault();
                if (drFind == null) return "";
                return drFind[PublicInfo.LanguageText].ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        public  void CloseModule()
        {
        }

        private void chartControl1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The color name is saved here and read back by StartModule.
        /// </summary>
        private void cmbChannel2Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("Channel2Color", cmbChannel2Color.Text);
        }

        private void cmbChannel1Color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalHelper.WriteSettings("Channel1Color", cmbChannel1Color.Text);
        }

        private void cmbRequestNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handles picks from the list; typed text is handled by the TextChanged handler below.
            m_acquireNumber = Convert.ToInt32(cmbRequestNumber.Text);
        }

        private void cmbRequestNumber_TextChanged(object sender, EventArgs e)
        {
            int number;
            // Text that is not a number sets the count to 0, which counts as no count chosen.
            m_acquireNumber = int.TryParse(cmbRequestNumber.Text, out number) ? number : 0;
        }

        public override void SetControlEnable(bool Enable)
        {

        }

        /// <summary>
        /// Exports the chart's data table as CSV; the default name carries the time down to
        /// milliseconds, so 14:05:09.123 gives "data 140509123".
        /// </summary>
        private void 导出数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = "data "+  DateTime.Now.ToString("HHmmssfff");

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {   
                DataTable dataTable= chartControl1.GetDataTable();
                FileHelper.WriteCSV(saveFileDialog1.FileName, dataTable);
            }

        }

        /// <summary>
        /// A sample count of 0 is written to the drive's sample-number register.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            Mediator.WriteInBusy((ushort)ScopeManage.Scope.Infos[FromText].SampleNumber, (ushort)0);
        }

        /// <summary>
        /// Sends a stop request straight over the serial port, then ends the local stream loop.
        /// </summary>
        private void btnSampleStop_Click(object sender, EventArgs e)
        {
            if (ScopeManage.Scope.Infos[FromText].SampleStop == -1)
            {
                MessageBox.Show("当前驱动器，没有停止功能");
                return;
            }
            if (PublicInfo.SerialPort != null && PublicInfo.SerialPort.IsOpen)
            {
                // The frame has the layout of a Modbus RTU write-single-register request (slave 1,
                // function 6, value 1), so only the low byte of SampleStop is used as the register
                // address.
                byte stopRegister = (byte)ScopeManage.Scope.Infos[FromText].SampleStop;
              
                byte[] data = { 0X01, 0X06, 0x00, 0X00, 0X00, 0X01, 0X59, 0XD0 };
                // Byte 3 is replaced with the SampleStop value and the CRC in bytes 6 and 7 is
                // computed again for it.
                data[3] = stopRegister;
                CRCHelper.CalculateCrc(data.Take(6).ToArray()).CopyTo(data, 6);
                PublicInfo.SerialPort.Write(data, 0, 8);
                // The local stream loop in MultiAcquire stops too, without waiting for the idle
                // timeout.
                m_stop = true;
            }
            else
            {
                MessageBox.Show("串口尚未连接");
            }
        }

        /// <summary>
        /// Uses the sender, so it can serve either channel combo. Channels 7 to 10 need Alpha mode;
        /// resetting to 0 raises the handler again, and index 0 passes the check.
        /// </summary>
        private void cmbChannelNo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if ((cmb.SelectedIndex == 7 || cmb.SelectedIndex == 8|| cmb.SelectedIndex == 9 || cmb.SelectedIndex == 10) && !PublicInfo.Alpha)
            {
              
                MessageBox.Show(string.Format("监控“{0}”功能尚未开放，请重新选择！！！", cmb.SelectedItem.ToString()));
                cmb.SelectedIndex = 0;
            }
            Console.WriteLine(cmb.SelectedIndex);
        }

        /// <summary>
        /// The FFT window is shown first, then it gets the chart's first two columns parsed as
        /// doubles.
        /// </summary>
        private void btnCalculateFFT_Click(object sender, EventArgs e)
        {
            FFT_Form7 fftForm = new FFT_Form7();
            fftForm.Show();
            DataTable dtwa = chartControl1.GetDataTable();
            double[] data = new double[dtwa.Rows.Count];
            double[] data1 = new double[dtwa.Rows.Count];
            for (int i=0;i< dtwa.Rows.Count;i++)
            {
                DataRow dr = dtwa.Rows[i];
                data[i] = double.Parse(dr[0].ToString());
                data1[i] = double.Parse(dr[1].ToString());
            }
            // Sample rate in whole units from the interval: an interval of 4 gives 250, and 3
            // gives 333 because of integer division.
            int Fs = 1000 /(int)numberInterval.Value;

            fftForm.CalculateWaveFFT(data,data1,Fs);
        }

        /// <summary>
        /// Writes 1 to register 0x7B; when that succeeds, the multi capture starts through the
        /// shared acquire handler.
        /// </summary>
        private void btnTrigger_Click(object sender, EventArgs e)
        {
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }

            int ret = Mediator.Write((ushort)(0x7B), (ushort)1);
            if (ret == 0)
            {
                btnSignleAcquire_Click(btnMultiAcquire, null);
            }
        }

        /// <summary>
        /// Disposes the designer components, then the base control.
        /// </summary>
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
