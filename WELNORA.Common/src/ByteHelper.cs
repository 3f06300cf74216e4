/*
 * Converts between byte arrays and hexadecimal text.
 */
using System;
using System.Linq;

namespace WELNORA.Common
{
    public static class ByteHelper
    {
        /// <summary>
        /// 大写十六进制，字节间以空格分隔，如 "01 03 00 00"。
        /// </summary>
        public static string BytesToHexString(byte[] data)
        {
            return string.Join(" ", data.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// 解析十六进制文本（可带空格），如 "6040" 得 {0x60, 0x40}；"" 得空数组。
        /// </summary>
        public static byte[] HexStringToBytes(string hex)
        {
            hex = hex.Replace(" ", "");
            // An odd trailing digit is dropped because the length is halved with integer division.
            // A pair that is not hex makes Convert.ToByte throw a FormatException.
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return data;
        }
    }
}
