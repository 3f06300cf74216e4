/*
 * Edits serial-line settings and turns one button press into a connect or disconnect request. On
 * load, the boxes are filled from PublicInfo, and the port list is read from the system. On
 * connect, the validated choices are written back to PublicInfo and passed to
 * GlobalHelper.WriteSettings before Callback is raised with a SerialEventArgs. State decides the
 * button text and whether the boxes can be edited. Type chooses between two fixed placements of
 * the same eleven controls.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Models;

namespace WELNORA.Module
{
    /// <summary>
    /// 串口状态。Designers that store the number mean Close by 1 and Open by 0.
    /// </summary>
    public enum ModuleState
    {
        Open,
        Close
    }

    /// <summary>
    /// 串口模块的操作事件参数
    /// </summary>
    public class SerialEventArgs : EventArgs
    {
        public OperateType OperateType { get; set; }

        public SerialEventArgs(OperateType operateType)
        {
            OperateType = operateType;
        }
    }

    /// <summary>
    /// 串口连接模块: the chosen port and line settings go into PublicInfo, then the connect or
    /// close request is raised through Callback with a SerialEventArgs; the host opens the link.
    /// </summary>
    public class SerialModule : ModuleBase
    {
        private Label lblPort;
        private ComboBox cmbPort;
        private Label lblBaud;
        private ComboBox cmbBaud;
        private Label lblDataBit;
        private ComboBox cmbDataBit;
        private Label lblStopBit;
        private ComboBox cmbStopBit;
        private Label lblCheckBit;
        private ComboBox cmbCheckBit;
        private Button btnConnect;

        private ModuleState state = ModuleState.Close;
        private LayoutType type = LayoutType.Horizontal;

        public SerialModule()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because LayoutControls sets bounds on the
            // controls created there.
            LayoutControls();
        }

        /// <summary>
        /// 串口状态：Close 时可选串口，按钮为“打开串口”
        /// </summary>
        public ModuleState State
        {
            get { return state; }
            set
            {
                state = value;
                bool close = value == ModuleState.Close;
                btnConnect.Text = close ? "打开串口" : "关闭串口";
                // Locking the boxes while Open keeps them showing the values written to PublicInfo
                // at the last connect click.
                cmbPort.Enabled = cmbBaud.Enabled = cmbDataBit.Enabled = cmbStopBit.Enabled = cmbCheckBit.Enabled = close;
            }
        }

        /// <summary>
        /// 布局：Horizontal 两行排列，Vertical 逐行排列
        /// </summary>
        public LayoutType Type
        {
            get { return type; }
            set
            {
                type = value;
                LayoutControls();
            }
        }

        /// <summary>
        /// Link state observer; the mediator may report from a worker thread.
        /// </summary>
        public void ConnectState(MediatorEventArgs args)
        {
            // True maps to Open and false to Close. When called off the UI thread, the setter is
            // queued with BeginInvoke because it touches controls.
            ModuleState s = args.State ? ModuleState.Open : ModuleState.Close;
            if (InvokeRequired)
                BeginInvoke(new Action(() => State = s));
            else
                State = s;
        }

        private void SerialModule_Load(object sender, EventArgs e)
        {
            RefreshPorts();
            // This is set after RefreshPorts so the saved port still shows as text even when that
            // port is not in the current list.
            cmbPort.Text = PublicInfo.PortName;
            cmbBaud.Text = PublicInfo.BaudRate.ToString();
            // Saved indexes are clamped into the list. A stored 9 for data bits selects index 3
            // ("8"), and a negative value selects index 0.
            cmbDataBit.SelectedIndex = Math.Min(Math.Max(PublicInfo.DataBit, 0), cmbDataBit.Items.Count - 1);
            cmbStopBit.SelectedIndex = Math.Min(Math.Max(PublicInfo.StopBit, 0), cmbStopBit.Items.Count - 1);
            cmbCheckBit.SelectedIndex = Math.Min(Math.Max(PublicInfo.CheckBit, 0), cmbCheckBit.Items.Count - 1);
        }

        private void RefreshPorts()
        {
            string text = cmbPort.Text;
            cmbPort.Items.Clear();
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            cmbPort.Text = text;
        }

        private void cmbPort_DropDown(object sender, EventArgs e)
        {
            RefreshPorts();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (State == ModuleState.Close)
            {
                int baudRate;
                string portName = cmbPort.Text.Trim();
                // This rejects an empty port or a baud text that is not a positive integer, such
                // as "abc" or "0", before anything is stored. cmbBaud takes free text, so rates
                // outside its list pass.
                if (portName == "" || !int.TryParse(cmbBaud.Text.Trim(), out baudRate) || baudRate <= 0)
                {
                    MessageBox.Show("请选择串口和波特率！");
                    return;
                }
                // Data bits are stored as index + 5, stop bits as StopBits - 1 and parity as the
                // Parity value, which is how the protocol classes read them back.
                PublicInfo.PortName = portName;
                PublicInfo.BaudRate = baudRate;
                // The stored values are the selected indexes, with -1 (no selection) stored as 0.
                // Choosing "8" data bits stores 3, "1.5" stop bits stores 2, and parity "偶" stores
                // 2.
                PublicInfo.DataBit = Math.Max(cmbDataBit.SelectedIndex, 0);
                PublicInfo.StopBit = Math.Max(cmbStopBit.SelectedIndex, 0);
                PublicInfo.CheckBit = Math.Max(cmbCheckBit.SelectedIndex, 0);
                GlobalHelper.WriteSettings("PortName", PublicInfo.PortName);
                GlobalHelper.WriteSettings("BaudRate", PublicInfo.BaudRate.ToString());
                GlobalHelper.WriteSettings("DataBit", PublicInfo.DataBit.ToString());
                GlobalHelper.WriteSettings("StopBit", PublicInfo.StopBit.ToString());
                GlobalHelper.WriteSettings("CheckBit", PublicInfo.CheckBit.ToString());
                // State is not changed here. The button and boxes switch only when State is set,
                // as ConnectState does.
                if (Callback != null)
                    Callback(this, new SerialEventArgs(OperateType.Connect));
            }
            else if (Callback != null)
            {
                Callback(this, new SerialEventArgs(OperateType.Disconnect));
            }
        }

        /// <summary>
        /// Places the labels, boxes and button for the current Type: Horizontal puts port and baud
        /// rate on the first row, the line settings on the second and the button at the right;
        /// Vertical stacks one setting a row above the button.
        /// </summary>
        private void LayoutControls()
        {
            Control[] controls = { lblPort, cmbPort, lblBaud, cmbBaud, lblDataBit, cmbDataBit, lblStopBit, cmbStopBit, lblCheckBit, cmbCheckBit, btnConnect };
            // The array holds four numbers per control, in the order of controls: x, y, width and
            // height. For Horizontal, cmbPort (i = 1) reads entries 4 to 7 and gets 32, 6, 100 and
            // 20.
            int[] bounds = type == LayoutType.Vertical
                ? new int[] { 3, 3, 56, 20, 62, 1, 176, 20, 3, 23, 56, 20, 62, 21, 176, 20, 3, 43, 56, 20, 62, 41, 176, 20,
                    3, 63, 56, 20, 62, 61, 176, 20, 3, 83, 56, 20, 62, 81, 176, 20, 3, 102, 235, 23 }
                : new int[] { 2, 6, 30, 20, 32, 6, 100, 20, 136, 6, 42, 20, 178, 6, 72, 20, 2, 36, 40, 20, 42, 36, 36, 20,
                    82, 36, 40, 20, 122, 36, 36, 20, 162, 36, 40, 20, 202, 36, 48, 20, 256, 4, 66, 56 };
            // ResumeLayout(false) resumes layout after the moves without forcing an immediate
            // layout pass.
            SuspendLayout();
            for (int i = 0; i < controls.Length; i++)
            {
                controls[i].SetBounds(bounds[i * 4], bounds[i * 4 + 1], bounds[i * 4 + 2], bounds[i * 4 + 3]);
            }
            ResumeLayout(false);
        }

        /// <summary>
        /// Creates the controls with names, texts, list items and handlers but no positions, which
        /// come from LayoutControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPort = new System.Windows.Forms.Label();
            this.cmbPort = new System.Windows.Forms.ComboBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.lblDataBit = new System.Windows.Forms.Label();
            this.cmbDataBit = new System.Windows.Forms.ComboBox();
            this.lblStopBit = new System.Windows.Forms.Label();
            this.cmbStopBit = new System.Windows.Forms.ComboBox();
            this.lblCheckBit = new System.Windows.Forms.Label();
            this.cmbCheckBit = new System.Windows.Forms.ComboBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "串口";
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Text = "波特率";
            this.lblDataBit.Name = "lblDataBit";
            this.lblDataBit.Text = "数据位";
            this.lblStopBit.Name = "lblStopBit";
            this.lblStopBit.Text = "停止位";
            this.lblCheckBit.Name = "lblCheckBit";
            this.lblCheckBit.Text = "校验位";
            foreach (System.Windows.Forms.Label label in new System.Windows.Forms.Label[] { this.lblPort, this.lblBaud, this.lblDataBit, this.lblStopBit, this.lblCheckBit })
            {
                label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
            // 
            // cmbPort
            // 
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.DropDown += new System.EventHandler(this.cmbPort_DropDown);
            // 
            // cmbBaud
            // 
            this.cmbBaud.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Text = "9600";
            // 
            // cmbDataBit
            // 
            this.cmbDataBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBit.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cmbDataBit.Name = "cmbDataBit";
            // 
            // cmbStopBit
            // 
            this.cmbStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBit.Items.AddRange(new object[] {
            "1",
            "2",
            "1.5"});
            this.cmbStopBit.Name = "cmbStopBit";
            // 
            // cmbCheckBit
            // 
            this.cmbCheckBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCheckBit.Items.AddRange(new object[] {
            "无",
            "奇",
            "偶"});
            this.cmbCheckBit.Name = "cmbCheckBit";
            // 
            // btnConnect
            // 
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Text = "打开串口";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // SerialModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblPort,
            this.cmbPort,
            this.lblBaud,
            this.cmbBaud,
            this.lblDataBit,
            this.cmbDataBit,
            this.lblStopBit,
            this.cmbStopBit,
            this.lblCheckBit,
            this.cmbCheckBit,
            this.btnConnect});
            this.Name = "SerialModule";
            this.Size = new System.Drawing.Size(325, 64);
            this.Load += new System.EventHandler(this.SerialModule_Load);
            this.ResumeLayout(false);
        }
    }
}
