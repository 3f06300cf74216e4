using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WELNORA.Common;
using WELNORA.Models;
using Xunit;

namespace WELNORA.Tests
{
    public class CommonTests
    {
        [Fact]
        public void CrcIsModbusLowByteFirst()
        {
            // The scope stop frame of ScopeModule carries this CRC for register 0x75.
            Assert.Equal(new byte[] { 0x59, 0xD0 }, CRCHelper.CalculateCrc(new byte[] { 0x01, 0x06, 0x00, 0x75, 0x00, 0x01 }));
        }

        [Fact]
        public void ParamExportImportRoundTrip()
        {
            // ParamModule's export and import: ToDataTable, WriteCSV, ReadCSV, ConvertTo.
            var list = new List<ParamData>
            {
                new ParamData { Selected = true, Name = "电子齿轮,分子", Address = "0x0001", Value = -12, StartBit = 4, Length = 8 },
                new ParamData { Selected = true, Name = "说明 \"A\"", Address = "0x0020", Value = 300 },
            };
            string file = Path.GetTempFileName();
            FileHelper.WriteCSV(file, list.ToDataTable());
            List<ParamData> back = FileHelper.ReadCSV(file).ConvertTo<ParamData>() as List<ParamData>;
            File.Delete(file);

            Assert.Equal(list.Select(p => p.Name + p.Address + p.Value + p.StartBit + p.Length + p.Selected + p.JoinTag),
                back.Select(p => p.Name + p.Address + p.Value + p.StartBit + p.Length + p.Selected + p.JoinTag));
        }

        [Fact]
        public void SettingsWrittenAreReadBack()
        {
            GlobalHelper.WriteSettings("TestKey", "值1");
            Assert.Equal("值1", GlobalHelper.ReadSettings("TestKey"));
            Assert.Contains("值1", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WELNORA.Main.exe.config")));
            Assert.Equal("", GlobalHelper.ReadSettings("NoSuchKey"));
        }
    }
}
