using System;
using System.Collections.Generic;

namespace WELNORA.Models
{
    public class QCmdExpression : IExpression
    {
        private Dictionary<string, QCommand> Commands;
        public QCmdExpression()
        {
            Commands = new Dictionary<string, QCommand>();
        }
        public QCmdExpression(Dictionary<string,QCommand> commands):this()
        {
            Commands = commands;
        }

        public void Execute(QContext context)
        {
            for (int i = 0; i < context.Tokens.Count; i++)
            {
                // The first "s" token sets TabIndex, is removed, and ends processing, so tokens
                // after it get no Command.
                if(context.Tokens[i].Code.ToLower() == "s")
                {
                    context.TabIndex = context.Tokens[i].strCmd;
                    context.Tokens.RemoveAt(i);
                    return;
                }

                try
                {
                    QCommand cmd = new QCommand();
                    // An empty code keeps a blank QCommand; an unknown code throws
                    // KeyNotFoundException.
                    if (context.Tokens[i].Code != "")
                        cmd = Commands[context.Tokens[i].Code];
                    context.Tokens[i].Command = cmd;
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }

    }
}
