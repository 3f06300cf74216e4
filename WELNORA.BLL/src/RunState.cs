/*
 * Final stage of Mediator1's state machine, reached from ReadyState after a successful probe.
 * Mediator1 stores an operation in its shared fields under its lock, and this state runs that
 * operation against the protocol.
 */
using System;
using WELNORA.Common;

namespace WELNORA.BLL
{
    public class RunState : ISerialState
    {
        public RunState() { }

        /// <summary>
        /// Performs the operation held in the context fields and returns the protocol result. Any
        /// nonzero result drops back to ReadyState.
        /// </summary>
        public int Check(Mediator1 context)
        {
            // Starts at 0, so OPEN_MEDIATOR, CLOSE_MEDIATOR and unknown types count as success and
            // stay in RunState.
            int Result = 0;
            switch (context.Type)
            {
                case (OP_TYPE.OPEN_MEDIATOR):
                    /* 打开串口 */
                    break;
                case (OP_TYPE.CLOSE_MEDIATOR):
                    /* 关闭串口 */
                    break;
                case (OP_TYPE.READ_SINGLE):
                    /* 读单个值 */
                    Result = context.protocol.Read(context.Address, ref context.Value);
                    break;
                case (OP_TYPE.WRITE_SINGLE):
                    /* 写入单个值 */
                    Result = context.protocol.Write(context.Address, context.Value);
                    break;
                case (OP_TYPE.READ_MULITY):
                    /* 读取多个值 */
                    Result = context.protocol.Read(context.Address, ref context.Values, context.Length);
                    break;
                case (OP_TYPE.WRITE_MULITY):
                    /* 写入多值 */
                    Result = context.protocol.Write(context.Address, context.Values, context.Length);
                    break;
                default:
                    break;
            }
            // For example, a -1 installs ReadyState, so Mediator1's RunState-only calls return -1
            // until a heartbeat or ready call re-probes address 0.
            if (Result != 0)
            {
                context.SerialState = new ReadyState();
            }
            return Result;
        }

       public string GetState()
        {
            return this.GetType().FullName;
        }
    }
}
