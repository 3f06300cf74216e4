/*
 * Event data carrying a message text, an optional payload object and a name-to-object dictionary
 * for extra values.
 */
using System;
using System.Collections.Generic;

namespace WELNORA.Models
{
    public class MessageArgs:EventArgs
    {
        public string Message
        {
            get;
            set;
        }

        public object Package
        {
            get;
            set;
        }

        public Dictionary<string, object> ObjDict 
        { 
            get;
            set; 
        }

        public MessageArgs(string message)
        {
            Message = message;
            ObjDict = new Dictionary<string, object>();
        }

        /// <summary>
        /// Unlike the one-argument constructor, this one leaves ObjDict null, so a reader must
        /// check ObjDict before use.
        /// </summary>
        public MessageArgs(string message, object package)
        {
            Message = message;
            Package = package;
        }
    }
}
