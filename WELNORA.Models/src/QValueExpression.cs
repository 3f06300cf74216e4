/*
 * Copies each token's argument text into its command's parameters, according to the command's
 * operand kind. Every token must already carry a Command, so this stage runs after codes are
 * resolved. The other operand kinds leave their parameters unchanged.
 */
using System;

namespace WELNORA.Models
{
    public class QValueExpression:IExpression
    {
        public QValueExpression()
        {

        }

        public void Execute(QContext context) 
        {
            foreach (QToken item in context.Tokens)
            {
                try
                {
                    // A token with no Command throws NullReferenceException here, and the catch
                    // passes the exception on.
                    switch (item.Command.OperType)
                    {
                        case QOperType.NULL_OPER:
                            break;
                        case QOperType.ONE_PARAM:
                            // ONE_PARAM takes the whole argument text, for example "100".
                            item.Command.Param1.Value = item.strCmd;
                            break;
                        case QOperType.TWO_PARAM:
                            // TWO_PARAM splits off the first character, so "12" gives "1" and "2",
                            // and "3" gives "3" and "". Empty text makes Substring throw
                            // ArgumentOutOfRangeException.
                            item.Command.Param1.Value = item.strCmd.Substring(0,1);
                            int paraLen = item.strCmd.Length - 1;
                            item.Command.Param2.Value = item.strCmd.Substring(1,paraLen);
                            break;
                        case QOperType.REGISTER:
                            break;
                        case QOperType.JMP_CALL:
                            break;
                        case QOperType.JMP_GOTO:
                            break;
                        default:
                            break;
                    }
                    
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                
            }
        }
    }
}
