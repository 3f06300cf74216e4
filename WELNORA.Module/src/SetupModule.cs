/*
 * Reads and writes device registers for the bit-field controls that derived modules put in
 * ControlDict. Controls are grouped by the register address parsed from their hex Address, so each
 * register is read once per operation. Each control reads or replaces only its own bits. Writing
 * is read-modify-write, which keeps the bits of read-only controls and of unused positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Controls;

namespace WELNORA.Module
{
    /// <summary>
    /// 参数设置模块基类: each InputControl in ControlDict edits the bit field Value.Start /
    /// Value.Length of the register at Address (hex text). Controls sharing an address are read
    /// and written as one register.
    /// </summary>
    public class SetupModule : ModuleBase
    {
        protected Dictionary<string, InputControl> ControlDict = new Dictionary<string, InputControl>();

        private static int Mask(int length)
        {
            // Converts a width in bits to a right-aligned mask: length 3 gives 7, 16 or more gives
            // 0xFFFF, and 0 gives 0.
            return length >= 16 ? 0xFFFF : (1 << length) - 1;
        }

        private IEnumerable<IGrouping<ushort, InputControl>> GroupByAddress()
        {
            // Address is hex text, so "1A" groups under 26. Text that is not hex makes Convert
            // throw.
            return ControlDict.Values.GroupBy(c => (ushort)Convert.ToInt32(c.Address, 16));
        }

        /// <summary>
        /// 读取参数：每个地址读一次，各控件取自己的位段
        /// </summary>
        public void ReadRegister()
        {
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            foreach (var group in GroupByAddress())
            {
                ushort word = 0;
                int ret = Mediator.Read(group.Key, ref word);
                // On a nonzero result this group's controls stay unchanged, and the loop goes on
                // to the next address.
                if (ret == 0)
                {
                    foreach (InputControl control in group)
                    {
                        Bit bit = control.Value;
                        // For example, word 0x00B4 with Start 4 and Length 4 gives (0xB4 >> 4) &
                        // 0xF = 11, stored in both Real and Show.
                        bit.Real = bit.Show = (word >> bit.Start) & Mask(bit.Length);
                        control.Value = bit;
                    }
                }
                CallbackMessage(string.Format("读取地址0x{0:X4}{1}", group.Key, ret == 0 ? "成功" : "失败"));
            }
        }

        /// <summary>
        /// 写入参数：先读出寄存器，只替换可写控件的位段，再整字写回；只读控件不写
        /// </summary>
        public void WriteRegister()
        {
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            foreach (var group in GroupByAddress())
            {
                List<InputControl> writable = group.Where(c => c.Permit != PermitType.Read).ToList();
                // A group with only read-only controls is skipped with no bus access and no
                // message.
                if (writable.Count == 0)
                    continue;
                ushort word = 0;
                int ret = Mediator.Read(group.Key, ref word);
                if (ret == 0)
                {
                    int value = word;
                    foreach (InputControl control in writable)
                    {
                        Bit bit = control.Value;
                        int mask = Mask(bit.Length) << bit.Start;
                        // For example, word 0x00B4 with Start 4, Length 4 and Show 3 gives mask
                        // 0xF0, so 0x04 | 0x30 = 0x34. Bits of Show beyond the field width are cut
                        // off by the mask.
                        value = (value & ~mask) | ((bit.Show << bit.Start) & mask);
                    }
                    ret = Mediator.Write(group.Key, (ushort)value);
                    // Real changes only after a successful write. If the read or the write fails,
                    // the message reports failure and Real keeps its old value.
                    if (ret == 0)
                    {
                        foreach (InputControl control in writable)
                        {
                            Bit bit = control.Value;
                            bit.Real = bit.Show;
                            control.Value = bit;
                        }
                    }
                }
                CallbackMessage(string.Format("写入地址0x{0:X4}{1}", group.Key, ret == 0 ? "成功" : "失败"));
            }
        }
    }
}
