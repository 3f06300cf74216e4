/*
 * Reads or writes one register, or sends a command line, through the mediator. It logs the user's
 * actions and the frames the mediator reports into a timestamped read-only box. Every send goes
 * through Send, which refuses to run without an open serial port and turns exceptions and nonzero
 * return codes into message boxes. The CallBack handler is attached on Load and detached on
 * FormClosed.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Models;

namespace WELNORA.Forms
{
    /// <summary>
    /// Modbus tool (工具 → Modbus工具): reads and writes one register and sends a Q-command line over
    /// the running link (the mediator singleton), and shows the frames the mediator reports through
    /// CallBack. TranslateAllControls runs on Load, as in DemoForm.
    /// </summary>
    public class ScriptForm1 : Form
    {
        public DemoForm.ForeachAllControls TranslateAllControls;

        private AbstractMediator mediator = Mediator.CreateInstance();

        public ScriptForm1()
        {
            InitializeComponent();
        }

        private void ScriptForm1_Load(object sender, System.EventArgs e)
        {
            if (TranslateAllControls != null)
                TranslateAllControls(this);
            // Subscribed here and removed in FormClosed; without the removal, the mediator would
            // keep calling ShowFrame on a closed form.
            mediator.CallBack += ShowFrame;
        }

        private void ScriptForm1_FormClosed(object sender, FormClosedEventArgs e)
        {
            mediator.CallBack -= ShowFrame;
        }

        /// <summary>
        /// 显示中介者报告的帧（十六进制，或 "No Response(无应答)"）；可能来自其它线程
        /// </summary>
        private void ShowFrame(object sender, EventArgs e)
        {
            MessageArgs args = e as MessageArgs;
            // Drops events that are not MessageArgs, and any that arrive after the form is
            // disposed.
            if (args == null || IsDisposed)
                return;
            // The text box may only be touched on the UI thread, so a call from another thread is
            // posted there without waiting.
            if (InvokeRequired)
                BeginInvoke(new Action(() => AppendLine(args.Message)));
            else
                AppendLine(args.Message);
        }

        private void AppendLine(string text)
        {
            richTextBox1.AppendText(DateTime.Now.ToString("HH:mm:ss fff  ") + text + "\n");
            richTextBox1.ScrollToCaret();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // value starts at 0 because it is passed by ref. The text box and the log are updated
            // only when both the parse and the read succeed.
            ushort address, value = 0;
            if (!ParseAddress(out address) || !Send(() => mediator.Read(address, ref value)))
                return;
            txtValue.Text = value.ToString();
            AppendLine(string.Format("读取 0x{0:X4} = {1}", address, value));
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            ushort address, value;
            if (!ParseAddress(out address))
                return;
            if (!ParseValue(txtValue.Text.Trim(), out value))
            {
                MessageBox.Show("数值应为 -32768~65535 的整数！");
                return;
            }
            if (Send(() => mediator.Write(address, value)))
                AppendLine(string.Format("写入 0x{0:X4} = {1}", address, value));
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // All spaces are removed first, so "AB 12" is sent as "AB12". An empty or all-space
            // entry is refused.
            string cmd = txtQCmd.Text.Replace(" ", "");
            if (cmd == "")
            {
                MessageBox.Show("请输入Q指令！");
                return;
            }
            if (Send(() => mediator.SendQCmdStr(cmd)))
                AppendLine("发送Q指令 " + cmd);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            richTextBox1.Clear();
        }

        /// <summary>
        /// 地址为十六进制（可带 0x）
        /// </summary>
        private bool ParseAddress(out ushort address)
        {
            string text = txtAddress.Text.Trim();
            // An optional 0x prefix in either case is stripped, so "0x00A1" parses to 161. Non-hex
            // text, or a value above FFFF, fails with a message.
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(2);
            if (ushort.TryParse(text, NumberStyles.HexNumber, null, out address))
                return true;
            MessageBox.Show("地址应为十六进制，如 0x0001！");
            return false;
        }

        /// <summary>
        /// 无符号或有符号 16 位整数，如 -10 写作 0xFFF6
        /// </summary>
        private static bool ParseValue(string text, out ushort value)
        {
            short signed;
            // Unsigned is tried first, so 0..65535 passes unchanged. Only after that is a signed
            // parse tried, and its bits are kept as they are: -10 becomes 65526 (0xFFF6).
            if (ushort.TryParse(text, out value))
                return true;
            if (!short.TryParse(text, out signed))
                return false;
            value = (ushort)signed;
            return true;
        }

        /// <summary>
        /// 串口未连接、通讯忙或失败时提示，不抛出异常；成功返回 true
        /// </summary>
        private bool Send(Func<int> call)
        {
            // The check runs before the call, so the mediator is never invoked without an open
            // port.
            if (PublicInfo.SerialPort == null || !PublicInfo.SerialPort.IsOpen)
            {
                MessageBox.Show("请先连接串口！");
                return false;
            }
            int result;
            try
            {
                result = call();
            }
            catch (Exception ex)
            {
                MessageBox.Show("发送失败：" + ex.Message);
                return false;
            }
            // Code 1 is reported as busy and any other nonzero code as a failure; only 0 counts as
            // success.
            if (result == 1)
                MessageBox.Show("通讯忙，请稍后再试！");
            else if (result != 0)
                MessageBox.Show("通讯失败！");
            return result == 0;
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtQCmd = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtAddress);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtValue);
            this.groupBox1.Controls.Add(this.btnRead);
            this.groupBox1.Controls.Add(this.btnWrite);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(616, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "寄存器读写";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "地址";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(52, 22);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(100, 21);
            this.txtAddress.TabIndex = 1;
            this.txtAddress.Text = "0x0000";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(170, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 22);
            this.label2.TabIndex = 2;
            this.label2.Text = "数值";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(212, 22);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 21);
            this.txtValue.TabIndex = 3;
            this.txtValue.Text = "0";
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(340, 20);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 25);
            this.btnRead.TabIndex = 4;
            this.btnRead.Text = "读取";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(425, 20);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(75, 25);
            this.btnWrite.TabIndex = 5;
            this.btnWrite.Text = "写入";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtQCmd);
            this.groupBox2.Controls.Add(this.btnSend);
            this.groupBox2.Location = new System.Drawing.Point(12, 74);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(616, 56);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Q指令";
            // 
            // txtQCmd
            // 
            this.txtQCmd.Location = new System.Drawing.Point(10, 22);
            this.txtQCmd.Name = "txtQCmd";
            this.txtQCmd.Size = new System.Drawing.Size(405, 21);
            this.txtQCmd.TabIndex = 0;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(425, 20);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 25);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "发送";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(553, 443);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 25);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Location = new System.Drawing.Point(12, 136);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(616, 301);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            // 
            // ScriptForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.btnClear);
            this.Name = "ScriptForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modbus工具";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ScriptForm1_FormClosed);
            this.Load += new System.EventHandler(this.ScriptForm1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtQCmd;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.RichTextBox richTextBox1;
    }
}
