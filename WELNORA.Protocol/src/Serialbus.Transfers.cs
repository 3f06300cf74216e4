namespace WELNORA.Protocol
{
    /// <summary>
    /// The raw serial bus carries text commands only; register access is not supported and
    /// returns -1.
    /// </summary>
    public partial class Serialbus
    {
        public int Write(ushort address, ushort value)
        {
            return -1;
        }

        public int Read(ushort address, ref ushort[] value, ushort length)
        {
            return -1;
        }

        public int Write(ushort address, ushort[] value, ushort length)
        {
            return -1;
        }

        public int SendQCmdStr(string cmd)
        {
            if (!Check())
                return -1;
            try
            {
                serialPort.Write(cmd.Replace(" ", ""));
            }
            catch (System.Exception ex)
            {
                return -1;
            }
            return 0;
        }
    }
}
