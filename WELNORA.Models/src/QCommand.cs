/*
 * Holds a Q instruction's operand type and its two string parameters.
 */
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

        /// <summary>
        /// 复制一份（参数也复制），字典中的定义不被改写
        /// </summary>
        public QCommand Copy()
        {
            // MemberwiseClone copies OperType but would share the QParam objects. Both are
            // therefore replaced by new objects holding the same Value string.
            QCommand cmd = (QCommand)MemberwiseClone();
            cmd.Param1 = new QParam { Value = Param1.Value };
            cmd.Param2 = new QParam { Value = Param2.Value };
            return cmd;
        }
    }

    public class QParam
    {
        public string Value { get; set; }
    }
}
