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
                // An "s" token sets TabIndex and is removed; the tokens after it still get their
                // Command.
                if(context.Tokens[i].Code.ToLower() == "s")
                {
                    context.TabIndex = context.Tokens[i].strCmd;
                    context.Tokens.RemoveAt(i--);
                    continue;
                }

                try
                {
                    QCommand cmd = new QCommand();
                    // An empty code keeps a blank QCommand; an unknown code throws
                    // KeyNotFoundException. Each token gets its own copy, so two tokens of one
                    // code keep their own values.
                    if (context.Tokens[i].Code != "")
                        cmd = Commands[context.Tokens[i].Code].Copy();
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
