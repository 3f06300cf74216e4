/*
 * Computes the Modbus RTU checksum over a frame body.
 */
namespace WELNORA.Common
{
    public static class CRCHelper
    {
        /// <summary>
        /// CRC-16/MODBUS（多项式 0xA001，初值 0xFFFF），返回 {低字节, 高字节}，可直接附在帧尾。
        /// </summary>
        public static byte[] CalculateCrc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                // Each shifted-out 1 bit applies 0xA001; empty input leaves 0xFFFF, returned as
                // {0xFF, 0xFF}.
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return new byte[] { (byte)crc, (byte)(crc >> 8) };
        }
    }
}
