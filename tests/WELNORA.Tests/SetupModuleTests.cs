using System;
using System.Collections.Generic;
using WELNORA.BLL;
using WELNORA.Controls;
using WELNORA.Module;
using Xunit;

namespace WELNORA.Tests
{
    public class SetupModuleTests
    {
        /// <summary>
        /// Register memory behind the mediator interface; every write is logged.
        /// </summary>
        private class MemoryMediator : AbstractMediator
        {
            public readonly Dictionary<ushort, ushort> Registers = new Dictionary<ushort, ushort>();
            public readonly List<ushort> Writes = new List<ushort>();

            public override int Read(ushort address, ref ushort value)
            {
                Registers.TryGetValue(address, out value);
                return 0;
            }

            public override int Write(ushort address, ushort value)
            {
                Writes.Add(address);
                Registers[address] = value;
                return 0;
            }

            public override int Read(ushort address, ref ushort[] value, ushort length) => throw new NotSupportedException();
            public override int Write(ushort address, ushort[] value, ushort length) => throw new NotSupportedException();
            public override int WriteInBusy(ushort address, ushort value) => throw new NotSupportedException();
            public override int SendQCmdStr(string cmd) => throw new NotSupportedException();
            public override void SetWorkType(WorkType type) { }
            public override void SetFilter(Dictionary<ushort, string> filter) { }
            public override bool Open() => true;
            public override void Close() { }
            protected override void CallBackFunc(object sender, EventArgs e) { }
            protected override void Callback(MediatorEventArgs args) { }
        }

        private static InputControl Field(BasicModule module, int n) => (InputControl)module.Controls.Find("inputControl" + n, true)[0];

        private static void Set(InputControl control, int value)
        {
            Bit bit = control.Value;
            control.Value = new Bit { Start = bit.Start, Length = bit.Length, Real = bit.Real, Show = value };
        }

        [Fact]
        public void FieldsSharingARegisterAreReadApartAndWrittenAsOneWord()
        {
            var mediator = new MemoryMediator();
            mediator.Registers[0x000A] = 0xAB65;   // bits 0-7 hold the seven fields at 0x000A
            mediator.Registers[0x0010] = 4000;     // encoder resolution, read-only
            var module = new BasicModule();
            module.SetMediator(mediator);

            module.ReadRegister();
            Assert.Equal(1, Field(module, 2).Value.Show);      // bit 0
            Assert.Equal(2, Field(module, 11).Value.Show);     // bits 4-5
            Assert.Equal(1, Field(module, 12).Value.Show);     // bit 6
            Assert.Equal(4000, Field(module, 5).Value.Show);

            Set(Field(module, 2), 0);
            Set(Field(module, 11), 1);
            Set(Field(module, 13), 1);                         // bit 7
            Set(Field(module, 5), 20000);
            module.WriteRegister();

            // The bits no field covers (8-15) keep the drive's value; 0x000A is written once.
            Assert.Equal(0xABD4, mediator.Registers[0x000A]);
            Assert.Single(mediator.Writes.FindAll(a => a == 0x000A));
            Assert.DoesNotContain((ushort)0x0010, mediator.Writes);
            Assert.Equal(4000, mediator.Registers[0x0010]);
        }
    }
}
