namespace WELNORA.Protocol
{
    public abstract partial class ProtocolBase
    {
        /// <summary>
        /// Transfers return 0 on success. The modules treat any other value as a failure.
        /// </summary>
        public abstract int Write(ushort address, ushort value);

        public abstract int Read(ushort address, ref ushort value);

        public abstract int Read(ushort address, ref ushort[] value, ushort length);

        public abstract int Write(ushort address, ushort[] value, ushort length);

        public abstract int SendQCmdStr(string cmd);

        public abstract int Init(object obj);

        public abstract bool Open();

        public abstract void Close();

        public abstract bool State();
    }
}
