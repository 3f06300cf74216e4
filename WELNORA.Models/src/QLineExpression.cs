/*
 * Final parsing stage: it turns each token's Command into a new table line at the same position.
 */
using System;
using System.Linq;

namespace WELNORA.Models
{
    public class QLineExpression:IExpression
    {
        public QLineExpression()
        {

        }

        public void Execute(QContext context) 
        {
            for (int i = 0; i < context.Tokens.Count; i++)
            {
                // Stops at the shorter list, so extra tokens are dropped and extra lines keep
                // their old content.
                if (i >= context.TabLines.Count) break;
                QTabLine line = new QTabLine(context.Tokens[i].Command);     
                context.TabLines[i] = line;
            }
        }

    }
}
