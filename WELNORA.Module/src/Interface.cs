using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Models;

namespace WELNORA.Module
{
    /// <summary>
    /// Parameter-set contract is internal to this assembly, unlike IModule and OperateType, so
    /// outside modules cannot implement or call it directly.
    /// </summary>
    interface IBusParam
    {
        /// <summary>
        /// 导出参数集
        /// </summary>
        List<ParamData> ExportParameters();
        /// <summary>
        /// Takes the list in the same ParamData form that ExportParameters returns.
        /// </summary>
        void ImportParameters(List<ParamData> list);
    }

    /// <summary>
    /// Parent is passed as object, so implementers must cast it themselves.
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// 设置模块父类
        /// </summary>
        void Controller(object obj);
        /// <summary>
        /// 设置模块协调员
        /// </summary>
        void SetMediator(AbstractMediator mediator);
        /// <summary>
        /// 传达消息
        /// </summary>
        void CallbackMessage(String message);
        /// <summary>
        /// 启动模块
        /// </summary>
        void StartModule();
        /// <summary>
        /// 关闭模块
        /// </summary>
        void CloseModule();
    }
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum OperateType
    {
        /// <summary>
        /// Connect is the default value (zero) of an uninitialized OperateType.
        /// </summary>
        Connect,
        Disconnect,
        CONNECT = Connect,
        Open = Connect,
        CLOSE = Disconnect,
        Close = Disconnect,
        DISCONNECT = Disconnect
    }
}
