/*
 * Talks to one device over a serial port using 14-byte frames laid out like CANopen SDO requests.
 * Each 16-bit register address is mapped to an object index, a subindex and a bit length through
 * rows of PublicInfo.RegParamTable. Init stores the port name and baud rate. Open builds the port
 * from those values plus the data, stop and parity settings in PublicInfo, and publishes it as
 * PublicInfo.SerialPort. Each Read and Write checks that the port is open, looks up the mapping,
 * and passes the frame to SendCANParam, which writes it, waits for the reply and decodes the
 * value. Public calls return 0 on success and -1 on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using WELNORA.Common;
using System.Threading;
using System.Data;

namespace WELNORA.Protocol
{
    public class CANBus : IProtocol
    {
        /// <summary>
        /// SendCANParam raises this twice per exchange: first with the sent frame as sender, then
        /// with the reply buffer. Both times it passes an empty EventArgs.
        /// </summary>
        public EventHandler CallBack;
        private SerialPort serialPort = null;
        /// <summary>
        /// These five header bytes start every frame. SendCANParam overwrites the last one with
        /// PublicInfo.SlaveId before each send, so this array is shared state holding the most
        /// recent slave id.
        /// </summary>
        private byte[] COB_ID = new byte[] { 0x00, 0x00,0x00,0x06,0x01};
        /// <summary>
        /// This byte is the count of bytes after it in the frame: command (1), index (2), subindex
        /// (1) and value (4), which total 8.
        /// </summary>
        private byte[] Length = new byte[] { 0x08};
        private string PortName;
        private int BaudRate;
        /// <summary>
        /// Clears PublicInfo.SerialPort even when this instance never opened a port. A failure
        /// while closing is logged, then rethrown as a new Exception that carries only the message.
        /// </summary>
        public void Close()
        {
            try
            {
                if (serialPort != null)
                {
                    serialPort.Close();
                }
                PublicInfo.SerialPort = null;
                serialPort = null;
            }
            catch (Exception ex)
            {
                Log4netHelper.WriteLog(this.GetType(), ex);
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

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            try
            {
                // Any earlier port is closed and disposed first, so calling Open again reopens the
                // port with the current PortName and BaudRate.
                if (serialPort != null)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }
                serialPort = new SerialPort();
                serialPort.PortName = this.PortName;//串口名.
                serialPort.BaudRate = this.BaudRate;//波特率.
                // The PublicInfo values are offsets. A DataBit of 3 gives 8 data bits, a StopBit
                // of 0 casts to StopBits.One, and a CheckBit of 0 casts to Parity.None.
                serialPort.DataBits = PublicInfo.DataBit + 5;//数据位.
                serialPort.StopBits = (StopBits)(PublicInfo.StopBit + 1);//停止位.
                serialPort.Parity = (Parity)(PublicInfo.CheckBit);//校验位.
                serialPort.Handshake = Handshake.None;//控制协议.
                // These timeouts cover only blocking port reads and writes. SendCANParam waits for
                // replies with its own polling loop instead.
                serialPort.ReadTimeout = 500;//读取延时.
                serialPort.WriteTimeout = 500;//写入延时.
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                }
                // On any exception the error is logged and false is returned, and
                // PublicInfo.SerialPort keeps its previous value.
                PublicInfo.SerialPort = serialPort;
                return true;
            }
            catch (Exception ex)
            {
                Log4netHelper.WriteLog(this.GetType(), ex);
                return false;
            }
        }

        /// <summary>
        /// Must run before Open. It returns -1 when obj is not a SerialArgs. SerialArgs.SlaveId is
        /// not stored, because frames take the slave id from PublicInfo.SlaveId.
        /// </summary>
        public int Init(object obj)
        {
            SerialArgs args = obj as SerialArgs;
            if (args == null)
                return -1;
            this.PortName = args.PortName;
            this.BaudRate = args.BaudRate; 
            return 0;
        }

        public int Write(ushort address, ushort value)
        {
            if (!Check())
                return -1;
            try
            {
                int writevalue = value;
                string strindex = string.Empty;
                string strsubIndex = string.Empty;
                string strlength = string.Empty;
                // If the address has no row in the table, GetAddressMapping throws and the method
                // returns -1 without sending anything.
                GetAddressMapping(address, ref strindex, ref strsubIndex, ref strlength);
                // A BitLength other than "32", "16" or "8" matches no branch. In that case nothing
                // is sent and the method returns 0.
                if (strlength == "32")
                {
                    // SendCANParam returns 1 when the reply is missing or rejected, and that
                    // becomes -1 here. Exceptions it throws also end as -1 through the catch.
                    if (SendCANParam(strindex, strsubIndex, new byte[] { 0x23 }, ref writevalue) != 0)
                        return -1;
                }
                else if (strlength == "16")
                {
                    if (SendCANParam(strindex, strsubIndex, new byte[] { 0x2B }, ref writevalue) != 0)
                        return -1;
                }
                else if (strlength == "8")
                {
                    if (SendCANParam(strindex, strsubIndex, new byte[] { 0x2F }, ref writevalue) != 0)
                        return -1;
                }


            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }

        public int Write(ushort address, ushort[] value, ushort length)
        {
            if (!Check())
                return -1;
            try
            {
                // value[0] is the high word and value[1] the low word, so {0x0001, 0x2345} gives
                // 0x00012345. An array with fewer than two elements throws, and the method returns
                // -1.
                int writevalue = (value[0]<<16)+value[1];
                string strindex=string.Empty;
                string strsubIndex=string.Empty;
                string strlength=string.Empty;
                GetAddressMapping(address, ref strindex, ref strsubIndex, ref strlength);
                if (strlength == "32")
                {
                    if (SendCANParam(strindex, strsubIndex, new byte[] { 0x23 }, ref writevalue) != 0)
                        return -1;
                }
                else if (strlength == "16")
                {
                    if (SendCANParam(strindex, strsubIndex, new byte[] { 0x2B }, ref writevalue) != 0)
                        return -1;
                }
                else if (strlength == "8")
                {
                    if (SendCANParam(strindex, strsubIndex, new byte[] { 0x2F }, ref writevalue) != 0)
                        return -1;
                }

                
            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }
        public int Read(ushort address, ref ushort value)
        {
            if (!Check())
                return -1;
            try
            {
                int regvalue = 0;
                string strindex = string.Empty;
                string strsubIndex = string.Empty;
                string strlength = string.Empty;
                GetAddressMapping(address, ref strindex, ref strsubIndex, ref strlength);
                // Command byte 0x40 requests an upload: the value bytes are sent as zero, and
                // SendCANParam replaces regvalue with the four value bytes of the reply.
                if (SendCANParam(strindex, strsubIndex, new byte[] { 0x40 }, ref regvalue) != 0)
                    return -1;
                // Only the low 16 bits are kept, so reading a 32-bit entry through this overload
                // drops its high word.
                value = (ushort)regvalue;
            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }

        public int Read(ushort address, ref ushort[] value, ushort length)
        {
            if (!Check())
                return -1;
            try
            {

                int regvalue = 0;
                string strindex=string.Empty;
                string strsubIndex=string.Empty;
                string strlength=string.Empty;
                GetAddressMapping(address, ref strindex,ref strsubIndex,ref strlength);
                if (SendCANParam(strindex, strsubIndex,new byte[] { 0x40 },ref regvalue ) != 0)
                    return -1;
                // The 32-bit reply is split into high word then low word, matching the array
                // Write. value is filled in place, so it must already hold at least two elements.
                value[0] = (ushort)(regvalue >> 16);
                value[1] = (ushort)regvalue;
                
            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Writes the hex string as raw bytes, then polls for about 200 ms until 19 bytes are
        /// waiting. If they arrive, it reads everything pending and returns 0 only when that hex
        /// text equals one expected reply; otherwise it returns 1. Unlike Read and Write it neither
        /// calls Check nor catches exceptions, so a null or closed port throws to the caller.
        /// </summary>
        public int SendQCmdStr(string cmd)
        {
            byte[] hexvalue = ByteHelper.HexStringToBytes(cmd);
             // Bytes of an earlier reply that came too late are dropped, not taken as this reply.
             serialPort.DiscardInBuffer();
             serialPort.Write(hexvalue, 0, hexvalue.Length);
             int delaytimes = 0;
             while (serialPort.BytesToRead < 19)
             {
                 Thread.Sleep(1);
                 delaytimes++;
                 if (delaytimes > 200) 
                     break;
             }
             byte[] databyte = new byte[serialPort.BytesToRead];
             string str = string.Empty;
             if(delaytimes<200)
             {
                 serialPort.Read(databyte, 0, databyte.Length);
                 str = ByteHelper.BytesToHexString(databyte).Replace(" ", "");
                 Console.WriteLine(str);
             }
            // An extra, missing or different byte makes the comparison fail and returns 1.
            if (str == "00000001810723800000000000000000000000")
             return 0;
            return 1;
        }

        #region 私有成员
        /// <summary>
        /// Runs the same test as State. Read and Write use it to return -1 on a closed port; it
        /// never tries to reopen the port.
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


        /// <summary>
        /// 发送CAN指令
        /// </summary>
        /// <param name="canindex">对象索引号</param>
        /// <param name="subindex1">对象子索引号</param>
        /// <param name="Type">数据类型：
        /// 0x40：表示请求读数据
        /// 0x2B ：表示写16位数据
        /// 0x23 ：表示写32位数据
        /// 0x2F：表示写8位数据
        /// </param>
        /// <param name="value">发送值</param>
        /// <returns></returns>
        private int SendCANParam(string canindex, string subindex1, byte[] Type, ref int value)
        {
            #region 数据打包
           
            COB_ID[4] = PublicInfo.SlaveId;
            // The frame is 14 bytes: header at 0-4, length at 5, command at 6, index at 7-8 (low
            // byte first), subindex at 9, value at 10-13 (low byte first).
            byte[] cmdarr = new byte[14];
            // The index text is padded to four hex digits and its two bytes are swapped. For
            // example, "2001" parses to 0x20, 0x01 and is stored as 0x01, 0x20.
            byte[] CANIndex = new byte[] {
             ByteHelper.HexStringToBytes(canindex.PadLeft(4, '0'))[1],
             ByteHelper.HexStringToBytes(canindex.PadLeft(4, '0'))[0]
            };
            // GetAddressMapping pads the subindex to two characters, so this normally yields one
            // byte. A longer subindex would push the value bytes past the end of the 14-byte array
            // and throw.
            byte[] Subindex1 = ByteHelper.HexStringToBytes(subindex1);
            // The value goes low byte first, so 0x00012345 becomes 45 23 01 00.
            byte[] writeValueArr = new byte[] { 
                (byte)value,
                (byte)(value >> 8),
                (byte)(value >> 16),
                (byte)(value >> 24) };
            int index = 0;
            COB_ID.CopyTo(cmdarr, 0);
            index += COB_ID.Length;
            Length.CopyTo(cmdarr, index);
            index += Length.Length;
            Type.CopyTo(cmdarr, index);
            index += Type.Length;
            CANIndex.CopyTo(cmdarr, index);
            index += CANIndex.Length;
            Subindex1.CopyTo(cmdarr, index);
            index += Subindex1.Length;
            writeValueArr.CopyTo(cmdarr, index);
            #endregion
            // Bytes of an earlier reply that came too late are dropped, not taken as this reply.
            serialPort.DiscardInBuffer();
            serialPort.Write(cmdarr, 0, cmdarr.Length);
            string sendStr = ByteHelper.BytesToHexString(cmdarr);
            if (CallBack != null)
                CallBack(cmdarr, new EventArgs());
            #region 读取返回值
            Console.WriteLine(sendStr.Replace(" ", ""));
            int delaytimes = 0;
            // Polls up to about 200 ms for a full 14-byte reply; on timeout databyte holds
            // whatever partial data had arrived, but it is not read (the next send drops it).
            while (serialPort.BytesToRead < 14)
            {
                Thread.Sleep(1);
                delaytimes++;
                if (delaytimes > 200)
                    break;
            }
            byte[] databyte = new byte[serialPort.BytesToRead];
            string str = string.Empty;
            // The reply is read only when the loop ended early. After a timeout str stays empty,
            // so the Substring in the success test throws, and the calling Read or Write turns
            // that into -1.
            if (delaytimes < 200)
            {
                serialPort.Read(databyte, 0, databyte.Length);
                str = ByteHelper.BytesToHexString(databyte).Replace(" ", "");
                Console.WriteLine(str);
            }
            if (CallBack != null)
                CallBack(databyte, new EventArgs());
            #endregion
            //判断成功 (command 0x80 is an abort: its value is the abort code)
            if (str.Substring(0, 8) == "00000005" && databyte[6] != 0x80)
            {
                // The value is rebuilt from reply bytes 10-13, low byte first, so 45 23 01 00
                // yields 0x00012345.
                value = databyte[10] + (databyte[11] << 8) + (databyte[12] << 16) + (databyte[13] << 24);
                return 0;
            }
            // A reply whose first four bytes differ, or whose command byte is 0x80, returns 1.
            return 1;
        }
        /// <summary>
        /// Builds the filter from the address bytes, high byte first, as hex text after "0x"; for
        /// example, 0x2001 gives Address='0x2001'. It returns CANIndex, Subindex padded to two
        /// characters, and BitLength through the ref strings. The return value is always 1, so
        /// callers rely on exceptions to detect failure.
        /// </summary>
        private int GetAddressMapping(ushort address, ref string index, ref string subindex, ref string length)
        {
            try
            {
                byte[] add = new byte[] { (byte)(address >> 8), (byte)address };
                string addstr = ByteHelper.BytesToHexString(add).Replace(" ", "");
                string strsql = string.Format("Address='0x{0}'", addstr);
                // When no row matches, FirstOrDefault yields null and the indexer below throws.
                // The catch prints that exception and rethrows it.
                DataRow row = PublicInfo.RegParamTable.Select(strsql).FirstOrDefault();
                index = row["CANIndex"].ToString();
                subindex = row["Subindex"].ToString().PadLeft(2, '0');
                length = row["BitLength"].ToString();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }


            return 1;
        }

        #endregion   
    }
}
