/*
 * Plain holder with public fields; rows starts as an empty list, so callers can add row indexes
 * straight away.
 */
using System.Collections.Generic;

namespace WELNORA.Models
{
    /// <summary>
    /// 同一地址的各位段合并后的一次寄存器写入：合并值、位宽（32 为两个寄存器）、原值及所含的表格行。
    /// </summary>
    public class Data
    {
        public int value;
        public int length;
        public int cache;
        public List<int> rows = new List<int>();
    }
}
