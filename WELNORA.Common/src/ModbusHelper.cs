/*
 * Keeps one Modbus RTU master per port name and baud rate. CreateInstance finds or adds the master
 * and reopens its port whenever it is closed; callers then read holding registers or write single
 * registers through it. A successful open publishes the port and master in PublicInfo, and Close
 * withdraws the port.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Modbus.Device;

namespace WELNORA.Common
{
    /// <summary>
    /// 按串口名与波特率各建一个的 Modbus RTU 主站；取实例时若串口未打开则打开，并设为 PublicInfo.SerialPort。
    /// </summary>
    public class ModbusHelper
    {
        private static readonly Dictionary<string, ModbusHelper> Instances = new Dictionary<string, ModbusHelper>();

        private readonly string portName;
        private readonly int baudRate;
        private SerialPort serialPort;
        private ModbusMaster master;

        private ModbusHelper(string portName, int baudRate)
        {
            this.portName = portName;
            this.baudRate = baudRate;
        }

        public static ModbusHelper CreateInstance(string portName, int baudRate)
        {
            // The lock makes lookup, insertion and reopening a single step across threads.
            lock (Instances)
            {
                // For example, COM3 at 9600 baud is stored as "COM3:9600", so the same port at
                // another rate gets a separate instance.
                string key = portName + ":" + baudRate;
                if (!Instances.TryGetValue(key, out ModbusHelper helper))
                    Instances[key] = helper = new ModbusHelper(portName, baudRate);
                if (helper.serialPort == null || !helper.serialPort.IsOpen)
                    helper.Open();
                return helper;
            }
        }

        /// <summary>
        /// 打开失败只记日志：之后的读写在已关闭的串口上抛出异常。
        /// </summary>
        private void Open()
        {
            // Serial settings come from PublicInfo indexes read at open time: DataBit 3 gives 8
            // data bits, StopBit 0 gives StopBits.One and CheckBit 0 gives Parity.None.
            serialPort = new SerialPort(portName, baudRate, (Parity)PublicInfo.CheckBit, PublicInfo.DataBit + 5, (StopBits)(PublicInfo.StopBit + 1));
            serialPort.Handshake = Handshake.None;
            serialPort.ReadTimeout = 500;
            serialPort.WriteTimeout = 500;
            // Each reopen builds a new port and master, so an earlier master is not reused.
            master = ModbusSerialMaster.CreateRtu(serialPort);
            try
            {
                serialPort.Open();
                PublicInfo.SerialPort = serialPort;
                PublicInfo.SerialMaster = master;
            }
            catch (Exception ex)
            {
                Log4netHelper.WriteLog(GetType(), ex);
            }
        }

        public ushort[] ReadMulityRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return master.ReadHoldingRegisters(slaveAddress, startAddress, numberOfPoints);
        }

        public void WriteSignleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            master.WriteSingleRegister(slaveAddress, registerAddress, value);
        }

        public void Close()
        {
            serialPort.Close();
            // Clears the shared port only when it is this one, so closing another instance leaves
            // the active port in PublicInfo.
            if (PublicInfo.SerialPort == serialPort)
                PublicInfo.SerialPort = null;
        }
    }
}
