/*
 * Shows a two-state button: State picks one of the two texts in Content and a green or grey
 * colour. A click flips State and then raises the base callback with "WRITE". The Content and
 * State setters both redraw, so they can be assigned in either order.
 */
using System;
using System.Drawing;

namespace WELNORA.Controls
{
    /// <summary>
    /// 位开关：对应寄存器 Address 中从 BitIndex 起 Length 位的字段。State 显示字段是否为非零，
    /// 点击切换 State 并请求写入
    /// </summary>
    public partial class SwitchControl : ControlBase
    {
        private bool state;
        private string content = "";

        /// <summary>
        /// 寄存器地址，十六进制文字，如 "0x000A"
        /// </summary>
        public string Address { get; set; }

        public int BitIndex { get; set; }

        public int Length { get; set; }

        public Orientation Orientation { get; set; }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// 两种状态的文字，以 '\' 分隔，如 "CW\CCW"：前者对应 State 为 false，后者对应 true
        /// </summary>
        public string Content
        {
            get { return content; }
            set
            {
                // Null becomes empty so that Split in ShowState always has a string to work on.
                content = value ?? "";
                ShowState();
            }
        }

        public bool State
        {
            get { return state; }
            set
            {
                state = value;
                ShowState();
            }
        }

        public SwitchControl()
        {
            InitializeComponent();
        }

        private void ShowState()
        {
            string[] texts = content.Split('\\');
            // With "CW\CCW", true shows CCW. Text without '\', such as "RUN", shows for both
            // states.
            btnSwitch.Text = texts[state && texts.Length > 1 ? 1 : 0];
            btnSwitch.BackColor = state ? Color.LimeGreen : Color.Silver;
        }

        private void btnSwitch_Click(object sender, EventArgs e)
        {
            // State flips before the callback so that handlers read the new value.
            State = !State;
            OnCallback("WRITE");
        }
    }
}
