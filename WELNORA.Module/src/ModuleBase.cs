using System;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Models;

namespace WELNORA.Module
{
    /// <summary>
    /// 模块基类。Modules list IModule themselves; this base supplies the members they share.
    /// </summary>
    public class ModuleBase : UserControl
    {
        /// <summary>
        /// A field, not an event: hosts also assign it null to drop every subscriber.
        /// </summary>
        public EventHandler Callback;

        /// <summary>
        /// 协调员，断开时为 null
        /// </summary>
        protected AbstractMediator Mediator { get; set; }

        /// <summary>
        /// IModule.Controller: no host hands its modules a parent, so nothing is kept.
        /// </summary>
        public void Controller(object obj)
        {
        }

        public virtual void SetMediator(AbstractMediator mediator)
        {
            Mediator = mediator;
        }

        public void CallbackMessage(string message)
        {
            if (Callback != null)
                Callback(this, new MessageArgs(message));
        }

        public virtual string ReadParameter()
        {
            return "";
        }

        public virtual string WriteParameter()
        {
            return "";
        }

        /// <summary>
        /// 工作状态改变时启用或禁用模块；模块可改写为只禁用部分控件
        /// </summary>
        public virtual void SetControlEnable(bool Enable)
        {
            Enabled = Enable;
        }

        /// <summary>
        /// Work-type observer of the mediator. It is raised on the thread that changed the work
        /// type, so the change is applied on the UI thread.
        /// </summary>
        public void CallbackEnable(MediatorEventArgs args)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(() => SetControlEnable(args.State)));
            else
                SetControlEnable(args.State);
        }
    }

    /// <summary>
    /// 参数操作事件参数；Name 携带文件路径等附加信息
    /// </summary>
    public class OperateArgs : EventArgs
    {
        public OperateEnum Type { get; set; }

        public string Name { get; set; }

        public OperateArgs(OperateEnum type, string name)
        {
            Type = type;
            Name = name;
        }
    }
}
