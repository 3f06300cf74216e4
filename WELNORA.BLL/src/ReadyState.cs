/*
 * Checks that the port still answers before real traffic. If the port is open, a successful read
 * of register 0 promotes the context to RunState; a closed port sends the context back to
 * InitState.
 */
using WELNORA.Common;

namespace WELNORA.BLL
{
    public class ReadyState : ISerialState
    {
        public ReadyState() { }

        public int Check(Mediator1 context)
        {
            if (PublicInfo.SerialPort.IsOpen)
            {
                ushort value = 0;
                int result = context.protocol.Read(0x0000, ref value);
                
                if (result == 0)
                {
                    context.SerialState = new RunState();
                    // The new state runs the caller's pending request in the same call, so one
                    // Check both promotes the context and serves the request.
                    return context.SerialState.Check(context);
                }
            }
            else
            {
                context.SerialState = new InitState();
            }
            // -1 when the probe failed or the port is closed, otherwise the result of the pending
            // operation.
            return -1;
        }

        
        public string GetState()
        {
            return this.GetType().FullName;
        }
    }
}
