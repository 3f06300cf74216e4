namespace WELNORA.Protocol
{
    /// <summary>
    /// No USB link is implemented: it never opens and every transfer returns -1.
    /// </summary>
    public partial class USBbus
    {
        /// <summary>
        /// -1 is never 0, so every caller that checks for 0 reports a failure.
        /// </summary>
        public int Write(ushort address, ushort value)
        {
            return -1;
        }

        public int Write(ushort address, ushort[] value, ushort length)
        {
            return -1;
        }

        public int Read(ushort address, ref ushort value)
        {
            return -1;
        }

        public int Read(ushort address, ref ushort[] value, ushort length)
        {
            return -1;
        }

        public int SendQCmdStr(string cmd)
        {
            return -1;
        }

        /// <summary>
        /// This always returns false, so a connection over USB cannot succeed, and State agrees.
        /// </summary>
        public bool Open()
        {
            return false;
        }

        public void Close()
        {
        }

        public bool State()
        {
            return false;
        }
    }
}
