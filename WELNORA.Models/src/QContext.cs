/*
 * Shared state for the stages that parse a command string. Each stage reads what an earlier one
 * stored here: raw text, tokens, TabIndex and the table lines.
 */
using System;
using System.Collections.Generic;

namespace WELNORA.Models
{
    public class QContext
    {
        public string strCmd
        {
            get;
            set;
        }
        public string TabIndex
        {
            get;
            set;
        }
        public List<QTabLine> TabLines
        {
            get;
            set;
        }
        public List<QToken> Tokens
        {
            get;
            set;
        }

        public QContext()
        {
            TabLines = new List<QTabLine>();
            Tokens = new List<QToken>();
        }
        public QContext(string cmd, List<QTabLine> lines):this()
        {            
            // All spaces are removed first, so "X 1; Y 2" is parsed as "X1;Y2". A null cmd throws
            // NullReferenceException.
            strCmd = cmd.Replace(" ","");
            // The caller's list replaces the empty one, and its length caps how many lines
            // QLineExpression fills.
            TabLines = lines;
        }
    }
}
