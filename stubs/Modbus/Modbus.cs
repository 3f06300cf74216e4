// Stand-in for the Modbus.Device library (an NModbus-style RTU master whose transport exposes a
// public Callback), which no package registry serves. Only the members WELNORA calls are here:
// ModbusSerialMaster.CreateRtu, ReadHoldingRegisters (03), WriteSingleRegister (06) and
// WriteMultipleRegisters (16), as real RTU frames with CRC-16 over the given SerialPort.
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("WELNORA.Tests")]

namespace Modbus.Device
{
    public class ModbusDevice
    {
        public ModbusTransport _transport;
    }

    public abstract class ModbusMaster : ModbusDevice
    {
        /// <summary>
        /// This stub sends any numberOfPoints as given, unlike NModbus, whose master throws
        /// ArgumentException for a count outside 1 to 125.
        /// </summary>
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] reply = _transport.UnicastMessage(new byte[] { slaveAddress, 3,
                (byte)(startAddress >> 8), (byte)startAddress, (byte)(numberOfPoints >> 8), (byte)numberOfPoints });
            if (reply[2] != numberOfPoints * 2)
                throw new IOException("Modbus reply byte count " + reply[2] + ", expected " + numberOfPoints * 2);
            ushort[] values = new ushort[numberOfPoints];
            for (int i = 0; i < values.Length; i++)
                values[i] = (ushort)(reply[3 + 2 * i] << 8 | reply[4 + 2 * i]);
            return values;
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            _transport.UnicastMessage(new byte[] { slaveAddress, 6,
                (byte)(registerAddress >> 8), (byte)registerAddress, (byte)(value >> 8), (byte)value });
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] pdu = new byte[7 + data.Length * 2];
            pdu[0] = slaveAddress;
            pdu[1] = 16;
            pdu[2] = (byte)(startAddress >> 8);
            pdu[3] = (byte)startAddress;
            pdu[4] = (byte)(data.Length >> 8);
            pdu[5] = (byte)data.Length;
            pdu[6] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                pdu[7 + 2 * i] = (byte)(data[i] >> 8);
                pdu[8 + 2 * i] = (byte)data[i];
            }
            _transport.UnicastMessage(pdu);
        }
    }

    public class ModbusSerialMaster : ModbusMaster
    {
        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster() { _transport = new ModbusTransport(serialPort) };
        }
    }

    /// <summary>
    /// An exception reply from the slave (function code with bit 7 set).
    /// </summary>
    public class SlaveException : Exception
    {
        public byte SlaveExceptionCode { get; }

        public SlaveException(byte function, byte code)
            : base(string.Format("Modbus exception reply: function {0:X2}, code {1}", function, code))
        {
            SlaveExceptionCode = code;
        }
    }

    public class ModbusTransport
    {
        /// <summary>
        /// Raised with each request frame and each reply frame (byte[] as sender, CRC included);
        /// on a timeout with FF FF 00 00.
        /// </summary>
        public EventHandler Callback;

        internal Action<byte[]> Send;
        internal Func<byte[], int, int, int> Receive;

        internal ModbusTransport(SerialPort port)
        {
            Send = frame =>
            {
                port.DiscardInBuffer();
                port.Write(frame, 0, frame.Length);
            };
            Receive = port.Read;
        }

        /// <summary>
        /// Sends the frame (CRC appended) and returns the checked reply. A timeout raises the
        /// port's TimeoutException; a bad CRC, slave or function raises IOException.
        /// </summary>
        internal byte[] UnicastMessage(byte[] pdu)
        {
            byte[] request = WithCrc(pdu);
            Callback?.Invoke(request, EventArgs.Empty);
            Send(request);
            byte[] reply;
            try
            {
                byte[] head = ReadExactly(3);
                int rest = (head[1] & 0x80) != 0 ? 2 : head[1] == 3 ? head[2] + 2 : 5;
                reply = new byte[3 + rest];
                head.CopyTo(reply, 0);
                ReadExactly(rest).CopyTo(reply, 3);
            }
            catch (TimeoutException)
            {
                Callback?.Invoke(new byte[] { 0xFF, 0xFF, 0x00, 0x00 }, EventArgs.Empty);
                throw;
            }
            Callback?.Invoke(reply, EventArgs.Empty);
            byte[] crc = Crc(reply, reply.Length - 2);
            if (crc[0] != reply[reply.Length - 2] || crc[1] != reply[reply.Length - 1])
                throw new IOException("Modbus reply CRC error");
            if (reply[0] != pdu[0] || (reply[1] & 0x7F) != pdu[1])
                throw new IOException("Modbus reply from slave " + reply[0] + ", function " + reply[1] + " does not match the request");
            if ((reply[1] & 0x80) != 0)
                throw new SlaveException(pdu[1], reply[2]);
            return reply;
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            for (int n = 0; n < count; )
                n += Receive(buffer, n, count - n);
            return buffer;
        }

        private static byte[] WithCrc(byte[] pdu)
        {
            byte[] frame = new byte[pdu.Length + 2];
            pdu.CopyTo(frame, 0);
            Crc(pdu, pdu.Length).CopyTo(frame, pdu.Length);
            return frame;
        }

        private static byte[] Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return new byte[] { (byte)crc, (byte)(crc >> 8) };
        }
    }
}
