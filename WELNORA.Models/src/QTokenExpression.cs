/*
 * First parsing stage: it splits the command text on ';' and appends one token per piece.
 */
using System;

namespace WELNORA.Models
{
    public class QTokenExpression : IExpression
    {
        private Char charSplit;
        public QTokenExpression()
        {
            charSplit = ';';
        }
        public void Execute(QContext context)
        {
            // A trailing ';' yields an empty last piece, so "X1;Y2;" gives three tokens.
            string[] strAry = context.strCmd.Split(charSplit);
            foreach (string s in strAry)
            {
                QToken token = new QToken();
                token.strCmd = s;
                context.Tokens.Add(token);
            }
        }

    }
}
