/*
 * One parsed piece of a command: its text, its code and its resolved command.
 */
namespace WELNORA.Models
{
    public class QToken
    {
        public string strCmd { get; set; }
        public string Code { get; set; }
        public QCommand Command { get; set; }
    }
}
