namespace WELNORA.Models
{
    /// <summary>
    /// Q 指令定义：操作数形式与两个参数。
    /// </summary>
    public class QCommand
    {
        public QOperType OperType { get; set; }
        public QParam Param1 { get; set; } = new QParam();
        public QParam Param2 { get; set; } = new QParam();
    }

    public class QParam
    {
        public string Value { get; set; }
    }
}
