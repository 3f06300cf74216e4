using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using Modbus.Device;
using WELNORA.Common;
using Xunit;

namespace WELNORA.Tests
{
    public class ModbusMasterTests
    {
        private readonly List<byte[]> frames = new List<byte[]>();
        private readonly ModbusMaster master = ModbusSerialMaster.CreateRtu(new SerialPort());

        /// <summary>
        /// Puts the slave's reply (CRC appended) on an in-memory line.
        /// </summary>
        private void Reply(params byte[] pdu)
        {
            var line = new MemoryStream();
            line.Write(pdu, 0, pdu.Length);
            line.Write(CRCHelper.CalculateCrc(pdu), 0, 2);
            line.Position = 0;
            master._transport.Send = f => { };
            master._transport.Receive = (b, o, c) => line.Read(b, o, c) > 0 ? c : throw new TimeoutException();
            master._transport.Callback += (s, e) => frames.Add((byte[])s);
        }

        [Fact]
        public void ReadHoldingRegistersFramesAndParses()
        {
            Reply(0x01, 0x03, 0x04, 0x00, 0x0A, 0x01, 0x02);
            Assert.Equal(new ushort[] { 10, 258 }, master.ReadHoldingRegisters(1, 0x0010, 2));
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x10, 0x00, 0x02, 0xC5, 0xCE }, frames[0]);
            Assert.Equal(9, frames[1].Length);
        }

        [Fact]
        public void WriteMultipleRegistersFrame()
        {
            Reply(0x01, 0x10, 0x00, 0x55, 0x00, 0x02);
            master.WriteMultipleRegisters(1, 0x55, new ushort[] { 0x1234, 0x0001 });
            Assert.Equal("01 10 00 55 00 02 04 12 34 00 01", ByteHelper.BytesToHexString(frames[0]).Substring(0, 32));
        }

        [Fact]
        public void ExceptionReplyAndBadReplyThrow()
        {
            Reply(0x01, 0x86, 0x02);
            Assert.Equal(2, Assert.Throws<SlaveException>(() => master.WriteSingleRegister(1, 0x7E, 1)).SlaveExceptionCode);
            Reply(0x02, 0x06, 0x00, 0x7E, 0x00, 0x01);
            Assert.Throws<IOException>(() => master.WriteSingleRegister(1, 0x7E, 1));
            Reply();
            Assert.Throws<TimeoutException>(() => master.WriteSingleRegister(1, 0x7E, 1));
        }
    }
}
