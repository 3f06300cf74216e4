/*
 * Event data carrying a message and an address, with an optional type and bit.
 */
using System;

namespace WELNORA.Models
{
    public class InputEventArgs:EventArgs
    {
        public string Address { get; set; }
        public string Type { get; set; }
        public string Bit { get; set; }
        public string Message { get; set; }
        public InputEventArgs(string message, string address)
        {
            this.Message = message;
            this.Address = address;
        }
        public InputEventArgs(string message, string address, string type):this(message, address)
        {
            this.Type = type;
        }
        /// <summary>
        /// The constructors chain from four arguments down to two, so each one sets only its own
        /// field on top of the shorter one. Fields that a shorter constructor skips stay null.
        /// </summary>
        public InputEventArgs(string message, string address, string type,string bit) : this(message, address,type)
        {
            this.Bit = bit;            
        }
    }
}
