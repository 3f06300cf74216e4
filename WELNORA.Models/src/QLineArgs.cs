/*
 * Event data carrying a table line and a Next number.
 */
using System;

namespace WELNORA.Models
{
    public class QLineArgs:EventArgs
    {
        public QTabLine Line
        {
            get;
            set;
        }
        public int Next
        {
            get;
            set;
        }

        /// <summary>
        /// Every constructor ends in the parameterless one, which sets Line to null and Next to 0
        /// before the caller's values are applied.
        /// </summary>
        public QLineArgs(QTabLine line, int next) : this(line)
        {
            Next = next;
        }
        public QLineArgs(int next) : this()
        {
            Next = next;
        }

        public QLineArgs(QTabLine line) : this()
        {
            Line = line;
        }

        public QLineArgs()
        {
            Line = null;
            Next = 0;
        }
    }
}
