/*
 * Control panel for one axis of the motion card. StartModule subscribes to the card's messages and
 * waits for the window handle before it initialises the board. CloseModule unsubscribes and closes
 * the board. The move button can first raise a "开始采样" request through Callback, carrying title,
 * path and pulse. Controller listens for the scope's stop message and stops the axis with
 * deceleration.
 */
using System;
using System.Windows.Forms;
using WELNORA.Models;
using WELNORA.Motion;

namespace WELNORA.Module
{
    /// <summary>
    /// 运动控制模块: drives one axis of the motion card through MCN420Object. The card's messages
    /// are passed on through Callback; with 同步采样 a move first asks the scope (through the same
    /// Callback) to start sampling the commanded number of pulses.
    /// </summary>
    public class MotionModule : ModuleBase, IModule
    {
        private TableLayoutPanel tableLayoutPanel1;
        private NumericUpDown numAxis;
        private NumericUpDown numPulse;
        private NumericUpDown numSpeed;
        private NumericUpDown numAccTime;
        private NumericUpDown numDecTime;
        private CheckBox chkSample;
        private Button btnMove;
        private Button btnStop;
        private Button btnEmgStop;
        private Button btnClearPos;
        private Button btnReadPos;

        /// <summary>
        /// Fetched once at construction; every button acts on this object.
        /// </summary>
        private MCN420Object card = MCN420Object.Instance();

        public MotionModule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化运动控制卡；卡的消息在句柄建立后才转发，宿主用 BeginInvoke 显示消息
        /// </summary>
        public void StartModule()
        {
            // Removing before adding keeps exactly one subscription when StartModule is called
            // again. Removing a handler that is not subscribed does nothing.
            card.CallBack -= CardMessage;
            card.CallBack += CardMessage;
            // If the handle already exists, HandleCreated will not fire for it, so the board is
            // initialised now.
            if (IsHandleCreated)
                InitCard(this, EventArgs.Empty);
            else
                HandleCreated += InitCard;
        }

        public void CloseModule()
        {
            card.CallBack -= CardMessage;
            card.BoardClose();
        }

        private void InitCard(object sender, EventArgs e)
        {
            // Unsubscribes itself, so a recreated handle does not initialise the board a second
            // time.
            HandleCreated -= InitCard;
            card.InitBoard();
            // Needed because the axis value set in InitializeComponent is assigned before
            // ValueChanged is hooked up, so that value never reached the card.
            card.SetAxisNo((int)numAxis.Value);
        }

        private void CardMessage(object sender, EventArgs e)
        {
            // Passes the card's EventArgs on unchanged, with this module as the sender.
            if (Callback != null)
                Callback(this, e);
        }

        /// <summary>
        /// 示波器消息：示波器发出停止命令时轴减速停止
        /// </summary>
        public void Controller(object obj, EventArgs e)
        {
            MessageArgs args = e as MessageArgs;
            // Only an exact match of this text stops the axis. Any other text, or a
            // non-MessageArgs event, leaves it moving.
            if (args != null && args.Message == "发送停止命令！")
                card.DecelStop();
        }

        /// <summary>
        /// The card is not on the serial link, so its buttons stay usable while the link is busy.
        /// </summary>
        public override void SetControlEnable(bool Enable)
        {
        }

        private void numAxis_ValueChanged(object sender, EventArgs e)
        {
            card.SetAxisNo((int)numAxis.Value);
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            // The sampling request goes out before the move starts. With no subscriber nothing is
            // sent, but the move still runs.
            if (chkSample.Checked && Callback != null)
            {
                MessageArgs args = new MessageArgs("开始采样");
                // The timestamp is exact to the second, so two moves in the same second get the
                // same title.
                args.ObjDict["title"] = "运动" + DateTime.Now.ToString("yyyyMMddHHmmss");
                // Any trailing '/' or '\' is trimmed from the base directory, then exactly one
                // platform separator is added.
                args.ObjDict["path"] = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + System.IO.Path.DirectorySeparatorChar;
                // Sent as decimal text, so a negative move keeps its sign, for example "-5000".
                args.ObjDict["pulse"] = numPulse.Value.ToString();
                Callback(this, args);
            }
            card.PosMoveStart((double)numAccTime.Value, (double)numDecTime.Value, (double)numSpeed.Value, (double)numPulse.Value);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            card.DecelStop();
        }

        private void btnEmgStop_Click(object sender, EventArgs e)
        {
            card.EmgStop();
        }

        private void btnClearPos_Click(object sender, EventArgs e)
        {
            card.ClearPos();
        }

        /// <summary>
        /// The card reports both positions as messages.
        /// </summary>
        private void btnReadPos_Click(object sender, EventArgs e)
        {
            card.GetCurrentPos();
            card.GetEncoder1Pos();
        }

        private static NumericUpDown NewNumber(string name, decimal min, decimal max, decimal value, int decimals)
        {
            NumericUpDown number = new NumericUpDown();
            number.DecimalPlaces = decimals;
            // Whole-number fields step by 1; the two-decimal time fields step by 0.01 s.
            number.Increment = decimals == 0 ? 1 : 0.01M;
            number.Minimum = min;
            number.Maximum = max;
            // Value is set after Minimum and Maximum because NumericUpDown throws for a value
            // outside its current range (0 to 100 by default). For example, a speed of 10000 would
            // throw before Maximum was raised.
            number.Value = value;
            number.Dock = DockStyle.Fill;
            number.Name = name;
            return number;
        }

        /// <summary>
        /// Nine rows, each 100/9 percent high. The five label/input pairs come first, then the
        /// sample checkbox across both columns, then move/stop, emergency stop/clear, and finally
        /// read position across both columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.numAxis = NewNumber("numAxis", 0, 7, 0, 0);
            this.numPulse = NewNumber("numPulse", -10000000, 10000000, 10000, 0);
            this.numSpeed = NewNumber("numSpeed", 1, 1000000, 10000, 0);
            this.numAccTime = NewNumber("numAccTime", 0.01M, 10, 0.1M, 2);
            this.numDecTime = NewNumber("numDecTime", 0.01M, 10, 0.1M, 2);
            this.chkSample = new System.Windows.Forms.CheckBox();
            this.btnMove = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnEmgStop = new System.Windows.Forms.Button();
            this.btnClearPos = new System.Windows.Forms.Button();
            this.btnReadPos = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            string[] titles = { "轴号", "脉冲数", "最大速度(pps)", "加速时间(s)", "减速时间(s)" };
            System.Windows.Forms.Control[] inputs = { this.numAxis, this.numPulse, this.numSpeed, this.numAccTime, this.numDecTime };
            for (int i = 0; i < titles.Length; i++)
            {
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Dock = System.Windows.Forms.DockStyle.Fill;
                label.Name = "label" + (i + 1);
                label.Text = titles[i];
                label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.tableLayoutPanel1.Controls.Add(label, 0, i);
                this.tableLayoutPanel1.Controls.Add(inputs[i], 1, i);
            }
            this.tableLayoutPanel1.Controls.Add(this.chkSample, 0, 5);
            this.tableLayoutPanel1.SetColumnSpan(this.chkSample, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnMove, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnStop, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnEmgStop, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnClearPos, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnReadPos, 0, 8);
            this.tableLayoutPanel1.SetColumnSpan(this.btnReadPos, 2);
            for (int i = 0; i < 9; i++)
                this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F / 9));
            this.numAxis.ValueChanged += new System.EventHandler(this.numAxis_ValueChanged);
            // 
            // chkSample
            // 
            this.chkSample.Checked = true;
            this.chkSample.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSample.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSample.Name = "chkSample";
            this.chkSample.Text = "同步采样";
            this.chkSample.UseVisualStyleBackColor = true;
            // 
            // buttons
            // 
            this.btnMove.Name = "btnMove";
            this.btnMove.Text = "启动运动";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            this.btnStop.Name = "btnStop";
            this.btnStop.Text = "减速停止";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.btnEmgStop.Name = "btnEmgStop";
            this.btnEmgStop.Text = "急停";
            this.btnEmgStop.Click += new System.EventHandler(this.btnEmgStop_Click);
            this.btnClearPos.Name = "btnClearPos";
            this.btnClearPos.Text = "位置清零";
            this.btnClearPos.Click += new System.EventHandler(this.btnClearPos_Click);
            this.btnReadPos.Name = "btnReadPos";
            this.btnReadPos.Text = "读取位置";
            this.btnReadPos.Click += new System.EventHandler(this.btnReadPos_Click);
            foreach (System.Windows.Forms.Button button in new System.Windows.Forms.Button[] { this.btnMove, this.btnStop, this.btnEmgStop, this.btnClearPos, this.btnReadPos })
            {
                button.Dock = System.Windows.Forms.DockStyle.Fill;
                button.UseVisualStyleBackColor = true;
            }
            // 
            // MotionModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MotionModule";
            this.Size = new System.Drawing.Size(250, 314);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
