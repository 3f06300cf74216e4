/*
 * Carries a serial port name, baud rate and slave id, set through the constructor or the
 * properties. CANBus.Init and Modbus.Init copy only the port name and baud rate; both take the
 * slave id from PublicInfo.SlaveId instead.
 */
namespace WELNORA.Protocol
{
    /// <summary>
    /// 串口参数
    /// </summary>
    public class SerialArgs
    {
        private string m_portName;

        public string PortName
        {
            get { return m_portName; }
            set { m_portName = value; }
        }
        private int m_baudRate;

        public int BaudRate
        {
            get { return m_baudRate; }
            set { m_baudRate = value; }
        }

        /// <summary>
        /// 设备从站地址
        /// </summary>
        private int m_slaveId;
        public int SlaveId
        {
            get { return m_slaveId; }
            set { m_slaveId = value; }
        }


        public SerialArgs()
        {

        }

        public SerialArgs(string portName, int baudRate, int slaveId)
        {
            this.PortName = portName;
            this.BaudRate = baudRate;
            this.SlaveId = slaveId;
        }
    }
}
