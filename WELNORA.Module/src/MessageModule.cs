/*
 * Text log control. ShowMessage is an event handler that accepts MessageArgs from any thread,
 * moves the call to the UI thread and appends one line, with a time prefix when Format is set.
 * Start and close do nothing.
 */
using System;
using System.Windows.Forms;
using WELNORA.Models;

namespace WELNORA.Module
{
    /// <summary>
    /// 消息显示模块: appends the Message of each MessageArgs it is shown, one per line.
    /// </summary>
    public class MessageModule : ModuleBase, IModule
    {
        private TextBox txtMessage;

        public MessageModule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 每条消息前加时间
        /// </summary>
        public bool Format { get; set; }

        /// <summary>
        /// 消息框只读
        /// </summary>
        public bool ReadOnly
        {
            get { return txtMessage.ReadOnly; }
            set { txtMessage.ReadOnly = value; }
        }

        public void ShowMessage(object sender, EventArgs e)
        {
            MessageArgs args = e as MessageArgs;
            // Any other kind of EventArgs is ignored without a message.
            if (args == null)
                return;
            // BeginInvoke queues the same call on the UI thread and returns without waiting for
            // it.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => ShowMessage(sender, e)));
                return;
            }
            // With Format on, a message "ready" at 14:05:09 is written as "[14:05:09] ready".
            string line = Format ? string.Format("[{0:HH:mm:ss}] {1}", DateTime.Now, args.Message) : args.Message;
            txtMessage.AppendText(line + Environment.NewLine);
        }

        public void StartModule()
        {
        }

        public void CloseModule()
        {
        }

        /// <summary>
        /// The log stays usable while the link is busy.
        /// </summary>
        public override void SetControlEnable(bool Enable)
        {
        }

        private void InitializeComponent()
        {
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.SystemColors.Window;
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessage.TabIndex = 0;
            // 
            // MessageModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMessage);
            this.Name = "MessageModule";
            this.Size = new System.Drawing.Size(256, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
