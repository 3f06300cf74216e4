/*
 * Base for controls tied to registers: it enables itself on connect, disables itself on
 * disconnect, and raises Callback with a MessageArgs text. StartControl enables the control before
 * asking for READ, so the subscriber can set the control's state at once. With no subscriber,
 * OnCallback does nothing.
 */
using System;
using System.Windows.Forms;
using WELNORA.Models;

namespace WELNORA.Controls
{
    /// <summary>
    /// 与驱动器寄存器关联的控件基类。寄存器由所属窗体读写：窗体订阅 Callback，收到
    /// MessageArgs("READ") 时读出寄存器并设置控件状态，收到 MessageArgs("WRITE") 时写入控件状态
    /// </summary>
    public class ControlBase : UserControl
    {
        public EventHandler Callback;

        /// <summary>
        /// 连接成功后启用控件，并请求读出当前值
        /// </summary>
        public void StartControl()
        {
            Enabled = true;
            OnCallback("READ");
        }

        /// <summary>
        /// 断开连接后禁用控件
        /// </summary>
        public void CloseControl()
        {
            Enabled = false;
        }

        protected void OnCallback(string message)
        {
            if (Callback != null)
                Callback(this, new MessageArgs(message));
        }
    }
}
