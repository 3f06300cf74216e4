/*
 * Splits each token's text into a leading code and the remaining argument text, and stores both
 * back on the token.
 */
using System;

namespace WELNORA.Models
{
    public class QLetterExpression:IExpression
    {
        public QLetterExpression()
        {

        }

        public void Execute(QContext context) 
        {
            foreach (QToken item in context.Tokens)
            {             
                item.Code = GetCmdCode(item.strCmd);
                // Replace removes every occurrence of the code, not only the prefix, so "A1A"
                // leaves "1".
                if (item.strCmd != String.Empty)
                    item.strCmd = item.strCmd.Replace(item.Code,"");
            }
        }

        /// <summary>
        /// The code is the text before the first digit or '-', so "X100" gives "X". When that
        /// prefix is empty or no digit appears, the whole text is the code, so "5" or "-5" leaves
        /// empty argument text.
        /// </summary>
        private string GetCmdCode(string cmd)
        {
            string c = String.Empty;
            for (int i = 0; i < cmd.Length; i++)
            {
                if(Char.IsDigit(cmd[i])||cmd[i]=='-')
                {
                    c = cmd.Substring(0, i);
                    break;
                }
            }          

            if (c == String.Empty)
                c = cmd;
            return c;
        }

    }
}
