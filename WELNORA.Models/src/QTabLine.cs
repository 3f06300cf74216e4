/*
 * One row of a Q program table, holding the command it was built with.
 */
namespace WELNORA.Models
{
    /// <summary>
    /// Q 程序表中的一行。
    /// </summary>
    public class QTabLine
    {
        public QCommand Command { get; set; }

        public QTabLine(QCommand command)
        {
            Command = command;
        }
    }
}
