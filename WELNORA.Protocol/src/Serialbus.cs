/*
 * Manages a serial link with fixed settings: 8 data bits, no parity, one stop bit and 5-second
 * timeouts. It is configured through the constructor, not Init, which always returns -1. The port
 * field is static, so all instances share one port and the most recent Open wins. Check reopens
 * the port on demand through Open, while Close only closes it. Read fetches no register: it drains
 * and discards any pending input, then returns 0 with result unchanged.
 */
using System;
using System.IO.Ports;
using Modbus.Device;
using WELNORA.Common;

namespace WELNORA.Protocol
{
    public partial class Serialbus : IProtocol
    {
        private static SerialPort serialPort = null;

        private int SlaveId;
        private string PortName;
        private int BaudRate;

        public Serialbus( string portName, int baudRate, int slaveId)
        {
            this.PortName = portName;
            this.BaudRate = baudRate;
            this.SlaveId = slaveId;
        }

        public int Init(object obj)
        {
            return -1;
        }

        /// <summary>
        /// 背景：通信
        /// 作用：检查串口是否打开，如果没有则进行再次打开操作
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            bool result = true;
            if (serialPort == null || !serialPort.IsOpen)
            {
                // A missing or closed port is reopened with this instance's name and baud rate,
                // which replaces the shared port for every instance.
                result = Open();
            }
            return result;
        }


        /// <summary>
        /// 背景：通信
        /// 作用：指定相关参数打开串口
        /// 使用步骤：
        ///     1、参数准备，SerialPort对象，串口名称，波特率
        ///     2、打开串口，配置其它参数，检查串口是否已经打开，如果没有则打开
        ///     3、返回初始化结果
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            try
            {
                if (serialPort != null)
                {
                    // The old port is closed but not disposed before it is replaced. A failed open
                    // returns false without logging anything.
                    serialPort.Close();
                }
                serialPort = new SerialPort();
                serialPort.PortName = this.PortName;//串口名.
                serialPort.BaudRate = this.BaudRate;//波特率.
                serialPort.DataBits = 8;//数据位.
                serialPort.StopBits = StopBits.One;//停止位.
                serialPort.Parity = Parity.None;//校验位.
                serialPort.Handshake = Handshake.None;//控制协议.
                serialPort.ReadTimeout = 5000;//读取延时.
                serialPort.WriteTimeout = 5000;//写入延时.
                serialPort.Open();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// 背景：通信
        /// 作用：关闭串口
        /// 使用步骤：
        ///     1、关闭串口
        /// </summary>
        /// <returns></returns>
        public void Close()
        {
            try
            {
                if (serialPort != null)
                {
                    serialPort.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        public bool State()
        {
            bool state = true;
            if (serialPort == null || !serialPort.IsOpen)
            {
                state = false;
            }
            return state;
        }



        public int Read(ushort address, ref ushort result)
        {
            // Reads one byte at a time with a 10 ms pause, so the loop keeps running as long as
            // data continues to arrive.
            while (serialPort.BytesToRead > 0)
            {
                byte[] buffer = new byte[1];
                serialPort.Read(buffer, 0, 1);
                System.Threading.Thread.Sleep(10);
            }
            return 0;
        }
    }
}
