namespace WELNORA.Protocol
{
    /// <summary>
    /// 协议接口
    /// </summary>
    public interface IProtocol
    {
        /// <summary>
        /// 写16位数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        int Write(ushort address, ushort value);
        /// <summary>
        /// 读取16位数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        int Read(ushort address, ref ushort value);
        /// <summary>
        /// 读取32位数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        int Read(ushort address, ref ushort[] value, ushort length);
        /// <summary>
        /// 写32位数据长度
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        int Write(ushort address, ushort[] value, ushort length);
        /// <summary>
        /// 发送指令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        int SendQCmdStr(string cmd);
        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <returns></returns>
        int Init(object obj);
        /// <summary>
        /// 打开端口
        /// </summary>
        /// <returns></returns>
        bool Open();
        /// <summary>
        /// 关闭
        /// </summary>
        void Close();
        /// <summary>
        /// 端口状态
        /// </summary>
        /// <returns></returns>
        bool State();
    }
}
