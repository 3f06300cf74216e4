using System;

namespace WELNORA.Protocol
{
    /// <summary>
    /// 协议基类
    /// </summary>
    public abstract partial class ProtocolBase:IProtocol
    {
        /// <summary>
        /// 协议数据
        /// </summary>
        public EventHandler Callback;
    }
}
