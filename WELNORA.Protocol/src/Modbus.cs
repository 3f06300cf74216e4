/*
 * Reads and writes holding registers of one slave over Modbus RTU, using the Modbus.Device master
 * created on a serial port. The port and master fields are static, so every Modbus instance shares
 * them; a later Open replaces them for all instances and also publishes both through PublicInfo.
 * Close drops them again. Init must supply the port name and baud rate before Open, while the
 * slave id always comes from PublicInfo.SlaveId. Public Read and Write check that the port is
 * open, call private helpers and turn any exception into -1. SendQCmdStr instead builds its own
 * frame and writes it to the port directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using Modbus.Device;
using WELNORA.Common;
using System.IO;

namespace WELNORA.Protocol
{
    /// <summary>
    /// Modbus协议类
    /// </summary>
    public class Modbus : IProtocol
    {
        /// <summary>
        /// This master is shared by all instances. It is null until Open succeeds and null again
        /// after Close.
        /// </summary>
        private static ModbusMaster master = null;
        private static SerialPort serialPort = null;

        private string PortName;
        private int BaudRate;

        public Modbus()
        {
            
        }
        /// <summary>
        /// Returns -1 when obj is not a SerialArgs. The SlaveId it carries is not used here.
        /// </summary>
        public int Init(object obj)
        {
            SerialArgs args=obj as SerialArgs;
            if(args==null)
                return -1;
            this.PortName = args.PortName;
            this.BaudRate = args.BaudRate;
            return 0;
        }

        #region IProtocol Members
        /// <summary>
        /// 写16位数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Write(ushort address,ushort value)
        {
            if (!Check())
                return -1;
            try
            {
                WriteSignleRegister(address, value);
            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// 写32位数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public int Write(ushort address, ushort[] value,ushort length)
        {
            if (!Check())
                return -1;
            try
            {
                // A rejected or unanswered write throws out of WriteMultipleRegisters and gives -1.
                WriteMultipleRegisters(address, value);
            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 读取16位数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Read(ushort address, ref ushort value)
        {
            if (!Check())
                return -1;
            try
            {
                value = ReadSignleRegister(address);
            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// 获取32位数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public int Read(ushort address, ref ushort[] value,ushort length)
        {
            if (!Check())
                return -1;
            try
            {
                // The caller's array reference is replaced by the returned one, so value need not
                // be preallocated. length sets how many registers are read.
                value = ReadMulityRegisters(address, length);
            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }
        #endregion





        public int SendQCmdStr(string cmd)
        {
            if (!Check())
                return -1;
            try
            {
                 cmd = cmd.Replace(" ", "");
                 // The frame is: slave id, function byte 0x7F, command length as two bytes (high
                 // byte first), the command text's bytes in the default encoding, then CRCHelper's
                 // CRC over all of those. For "AB CD" the text becomes "ABCD", four bytes long, so
                 // the frame is 8 bytes before the CRC.
                 byte[] qcmd = Encoding.Default.GetBytes(cmd);
                 byte[] bytecmd = new byte[qcmd.Length + 4];
                 bytecmd[0] = PublicInfo.SlaveId;
                 bytecmd[1] = 0x7F;
                 bytecmd[2] =(byte) (qcmd.Length >> 8); 
                 bytecmd[3] = (byte)qcmd.Length;
                 qcmd.CopyTo(bytecmd, 4); 
                 byte[] crc = CRCHelper.CalculateCrc(bytecmd);
                 MemoryStream datastream = new MemoryStream(bytecmd.Length+2);
                 datastream.Write(bytecmd,0,bytecmd.Length);
                 datastream.Write(crc, 0, crc.Length);
                 byte[] senddata = datastream.ToArray();
                 // The cleaned command and the framed hex are both appended to a command log file
                 // with the same millisecond timestamp, before anything is sent.
                 string stamp = System.DateTime.Now.ToString("yyyyMMddHHmmssfff:");
                 string sendStr=ByteHelper.BytesToHexString(senddata);
                 FileHelper.WriteLine("d:\\Command.txt", stamp + cmd);
                 FileHelper.WriteLine("d:\\Command.txt", stamp + sendStr);
                 // The frame is written straight to the port, not through the master, and no reply
                 // is read. A return of 0 means only that the write did not throw.
                 serialPort.Write(senddata, 0, senddata.Length);
            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }

        private ushort ReadSignleRegister(ushort startAddress)
        {
            ushort[] vallist = master.ReadHoldingRegisters(PublicInfo.SlaveId, startAddress, 1);
            return vallist[0];
        }
        /// <summary>
        /// Counts up to 100 go in one request. Larger counts are read in 100-register blocks at
        /// successive addresses, plus one block for the remainder. For 250 that means 100 at start,
        /// 100 at start+100, then 50 at start+200 copied to offset 200, since i is 2 after the
        /// loop.
        /// </summary>
        private ushort[] ReadMulityRegisters(ushort startAddress, ushort number)
        {
            if (number <= 100)
            {
                return master.ReadHoldingRegisters(PublicInfo.SlaveId, startAddress, number);
            }
            ushort[] result = new ushort[number];
            int i = 0;
            for (i = 0; i < (number/100); i++)
            {
               ushort[] vallist = master.ReadHoldingRegisters(PublicInfo.SlaveId, startAddress, 100);
               vallist.CopyTo(result, i * 100);
               startAddress += 100;
            }
            if (number % 100 > 0)
            {
                ushort[] vallist = master.ReadHoldingRegisters(PublicInfo.SlaveId, startAddress, (ushort)(number % 100));
                vallist.CopyTo(result, i * 100);
            }
            return result;
        }
        private void WriteMultipleRegisters(ushort registerAddress, ushort[] value)
        {
            try
            {
                master.WriteMultipleRegisters(PublicInfo.SlaveId, registerAddress, value);
            }
            catch (Exception ex)
            {
                string strerr = ex.ToString();
                throw;
            }
        }
        private void WriteSignleRegister(ushort registerAddress, ushort value)
        {
            master.WriteSingleRegister(PublicInfo.SlaveId, registerAddress, value);
        }   



        /// <summary>
        /// Unlike Serialbus, this never reopens a closed port; callers simply get -1.
        /// </summary>
        private bool Check()
        {
            bool result = true;
            if (serialPort == null || !serialPort.IsOpen)
            {
                result = false;

            }
            return result;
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

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            try
            {
                // The shared port is closed and disposed before a new one is built, so opening any
                // instance also closes the port every other instance was using.
                if (serialPort != null)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }
                serialPort = new SerialPort();
                serialPort.PortName = this.PortName;//串口名.
                serialPort.BaudRate = this.BaudRate;//波特率.
                serialPort.DataBits = PublicInfo.DataBit + 5;//数据位.
                serialPort.StopBits = (StopBits)(PublicInfo.StopBit + 1);//停止位.
                serialPort.Parity = (Parity)(PublicInfo.CheckBit);//校验位.
                serialPort.Handshake = Handshake.None;//控制协议.
                serialPort.ReadTimeout = 500;//读取延时.
                serialPort.WriteTimeout = 500;//写入延时.
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                }
                // A new RTU master is built over each new port, and PublicInfo.SerialMaster
                // exposes it to other code.
                master = ModbusSerialMaster.CreateRtu(serialPort);
                PublicInfo.SerialPort = serialPort;
                PublicInfo.SerialMaster = master;
                return true;
            }
            catch (Exception ex)
            {
                Log4netHelper.WriteLog(this.GetType(), ex);
                return false;
            }
        }

        /// <summary>
        /// Drops the master and the port for every instance and clears PublicInfo.SerialPort, but
        /// PublicInfo.SerialMaster still refers to the old master. Failures are logged, then
        /// rethrown with only the message.
        /// </summary>
        public void Close()
        {
            try
            {
                if (serialPort != null)
                {
                    serialPort.Close();
                }
                master = null;
                PublicInfo.SerialPort = null;
                serialPort = null;
            }
            catch (Exception ex)
            {
                Log4netHelper.WriteLog(this.GetType(), ex);
                throw new Exception(ex.Message);
            }
        }
    }
}
