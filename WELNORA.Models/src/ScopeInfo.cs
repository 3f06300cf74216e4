/*
 * Plain settings record that describes one drive's scope registers by name. Every member is a
 * settable property.
 */
using System.Collections.Generic;

namespace WELNORA.Models
{
    /// <summary>
    /// 一种驱动器的示波器寄存器布局；ChannelNo1 到 SampleStop 为寄存器地址，-1 表示没有。
    /// </summary>
    public class ScopeInfo
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public int ChannelNo1 { get; set; }
        public int ChannelNo2 { get; set; }
        public int SampleInterval { get; set; }
        public int DataLogFlag { get; set; }
        public int SampleNumber { get; set; }
        public int SampleType { get; set; }
        public int RequestNum { get; set; }
        public int RequestAddr { get; set; }
        public int SampleStop { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<string> Items { get; set; }
    }
}
