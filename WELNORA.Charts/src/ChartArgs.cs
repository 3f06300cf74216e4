using System;

namespace WELNORA.Charts
{
    /// <summary>
    /// 图表变化消息：SCALE "lo|hi"（工作区宽度的比例），SCALE_X "StartX|CountX"（行号），
    /// SCALE_Y "Min|Max"，COOR "x|y"（像素，"0|0" 表示离开）
    /// </summary>
    public class ChartArgs : EventArgs
    {
        public ArgsType ArgsType { get; set; }

        public string Message { get; set; }

        public ChartArgs(ArgsType type, string message)
        {
            ArgsType = type;
            Message = message;
        }

        /// <summary>
        /// 消息中第 i 个以 '|' 分隔的数值
        /// </summary>
        internal double Part(int i)
        {
            return Convert.ToDouble(Message.Split('|')[i]);
        }
    }
}
