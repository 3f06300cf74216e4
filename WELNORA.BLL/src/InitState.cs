/*
 * Opens the port with the shared PublicInfo settings and, on success, moves the context to
 * ReadyState; it returns 0 whether or not the open worked and runs no read or write.
 */
using WELNORA.Common;
using WELNORA.Protocol;

namespace WELNORA.BLL
{
    public class InitState : ISerialState
    {
        public InitState() { }

        public int Check(Mediator1 context)
        {
            SerialArgs args = new SerialArgs() { PortName = PublicInfo.PortName, BaudRate = PublicInfo.BaudRate, SlaveId = PublicInfo.SlaveId };

            context.protocol.Init(args);

            if (context.protocol.Open())
            {
                context.SerialState = new ReadyState();
            }
            return 0;
        }

        public string GetState()
        {
            return this.GetType().FullName;
        }
    }
}
