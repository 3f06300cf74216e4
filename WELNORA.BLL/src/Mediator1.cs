/*
 * Serves register reads and writes through a chain of ISerialState objects held in SerialState:
 * InitState opens the port, and ReadyState probes it and hands over to RunState. A public call
 * stores its request in Address, Type, Value, Values and Length, calls SerialState.Check with this
 * context under _lock, and reads any result back from Value or Values. Open only starts a
 * heartbeat thread. After about a second without calls, and with Work IDLE, the heartbeat runs a
 * read of register 0 through the current state, and that is what opens and promotes the
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using WELNORA.Common;
using WELNORA.Models;
using WELNORA.Protocol;

namespace WELNORA.BLL
{
    /// <summary>
    /// Check acts on the request stored in the context and may replace context.SerialState; its
    /// return value is what the public calls hand back.
    /// </summary>
    public interface ISerialState
    {
        int Check(Mediator1 context);

        string GetState();
    }


    public class Mediator1 : AbstractMediator
    {
        public ISerialState SerialState;
        /// <summary>
        /// These hide the base class's Instance and _lock, so this singleton and its locking are
        /// separate from Mediator's.
        /// </summary>
        private static Mediator1 Instance = null;
        private readonly static object _lock = new object();

        public IProtocol protocol;
        /// <summary>
        /// Values and Value carry data both ways: they are set before Check for writes and read
        /// back after Check for reads.
        /// </summary>
        public ushort[] Values;
        public ushort Length;

        public ushort Value = 0;
        private WorkType Work = WorkType.IDLE;
        /// <summary>
        /// Set to 1 by a filtered frame; the next unmatched frame is then not forwarded and resets
        /// it to 0.
        /// </summary>
        private int skipNext=0;
        /// <summary>
        /// Starts in InitState; the constructor is private, so instances come only from
        /// CreateInstance.
        /// </summary>
        private Mediator1()
        {
            this.SerialState = new InitState();
            this.protocol = new WELNORA.Protocol.Modbus();
            this.Filter = new Dictionary<ushort, string>();
        }

        public static Mediator1 CreateInstance()
        {
            if (Instance == null)
            {
                lock (_lock)
                {
                    if (Instance == null)
                    {
                        Instance = new Mediator1();
                    }
                }
            }

            return Instance;
        }

        public override void SetFilter(Dictionary<ushort, string> filter)
        {
            this.Filter = filter;
        }

        protected override void CallBackFunc(object sender, EventArgs e)
        {
            if (!(sender is byte[] array))
            {
                return;
            }
            string recStr = WELNORA.Common.ByteHelper.BytesToHexString(array);
            ushort msgType = (ushort)((array[2] << 8) + array[3]);
            if (!Filter.Keys.Contains(msgType))
            {
                if (CallBack != null && skipNext == 0)
                {
                    if (array[0] == 255 && array[1] == 255)
                        CallBack(this, new MessageArgs("No Response(无应答)"));
                    else if (CallBack != null && skipNext == 0)
                        CallBack(this, new MessageArgs(recStr));
                }
                skipNext = 0;
            }
            else
            {
                skipNext = 1;
            }
        }

        /// <summary>
        /// Counts 20 ms heartbeat ticks since the last request; every public call resets it under
        /// _lock.
        /// </summary>
        int Counter = 0;
        private void Heartbeat()
        {
            while (!HeartExit)
            {
                Thread.Sleep(20);
                Counter++;
                // Counter must exceed 50, so at least 51 ticks (about 1020 ms) pass without a call
                // before a check. A non-IDLE Work postpones the check while Counter keeps growing,
                // so the check fires on the first tick after Work returns to IDLE.
                if (Counter > 50 && Work == WorkType.IDLE)
                {
                    // Address, Value and Type are shared with the public read and write calls, so
                    // each sets them and runs its check under _lock.
                    lock (_lock)
                    {
                        Counter = 0;
                        this.Address = 0;
                        this.Value = 0;
                        this.Type = OP_TYPE.READ_SINGLE;
                        this.SerialState.Check(this);
                        Console.WriteLine(this.SerialState.GetState());
                    }
                }
            }

        }

        bool HeartExit = false;
        Thread heart;

        public ushort Address { get; set; }

        public OP_TYPE Type { get; set; }

        public int Result { get; set; }

        /// <summary>
        /// 直接调用，等待值返回的
        /// </summary>
        public override int Read(ushort address, ref ushort value)
        {
            lock (_lock)
            {
                // Outside RunState, or with Work not IDLE, nothing is sent and -1 is returned.
                if (SerialState is RunState && Work == WorkType.IDLE)
                {
                    Counter = 0;
                    this.Address = address;
                    this.Type = OP_TYPE.READ_SINGLE;
                    // Result is the state's return value: the protocol's result, or -1 when the state
                    // or Work did not allow the call.
                    int r = this.SerialState.Check(this);
                    // The caller gets whatever Check left in Value.
                    value = this.Value;
                    return r;
                }
                else
                    return -1;
            }
        }

        /// <summary>
        /// 延迟 ReadState 初始化读取值
        /// </summary>
        public int ReadInReady(ushort address, ref ushort value)
        {
            lock (_lock)
            {
                // Allowed only in ReadyState: its Check probes register 0, switches to RunState
                // and runs this same request there within the one call.
                if (SerialState is ReadyState && Work == WorkType.IDLE)
                {
                    Counter = 0;
                    this.Address = address;
                    this.Type = OP_TYPE.READ_SINGLE;
                    int r = this.SerialState.Check(this);
                    value = this.Value;
                    return r;
                }
                else
                    return -1;
            }
        }

        /// <summary>
        /// 直接调用，等待值返回的
        /// </summary>
        public override int Read(ushort address, ref ushort[] value, ushort length)
        {
            lock (_lock)
            {
                if (SerialState is RunState && Work == WorkType.IDLE)
                {
                    Counter = 0;
                    this.Address = address;
                    this.Length = length;
                    this.Type = OP_TYPE.READ_MULITY;
                    int r = this.SerialState.Check(this);
                    // The caller's reference is replaced by the Values array, not filled element
                    // by element.
                    value = this.Values;
                    return r;
                }
                else
                    return -1;
            }
        }

        /// <summary>
        /// 不管状态
        /// </summary>
        public override int WriteInBusy(ushort address, ushort value)
        {
            lock (_lock)
            {
                // Needs RunState but ignores Work, so it can write while a job has set Work to
                // BUSY.
                if (SerialState is RunState)
                {
                    Counter = 0;
                    this.Address = address;

                    this.Type = OP_TYPE.WRITE_SINGLE;
                    this.Value = value;
                    return this.SerialState.Check(this);
                }
                return -1;
            }
        }

        public override int Write(ushort address, ushort[] value, ushort length)
        {
            lock (_lock)
            {
                if (SerialState is RunState && Work == WorkType.IDLE)
                {
                    Counter = 0;
                    this.Address = address;
                    this.Length = length;
                
                    this.Type = OP_TYPE.WRITE_MULITY;
                    this.Values = value;
                    return this.SerialState.Check(this);
                }
                else
                    return -1;
            }
        }


        /// <summary>
        /// 直接调用
        /// </summary>
        public override int Write(ushort address, ushort value)
        {
            lock (_lock)
            {
                if (SerialState is RunState && Work == WorkType.IDLE)
                {
                    Counter = 0;
                    this.Address = address;
                
                    this.Type = OP_TYPE.WRITE_SINGLE;
                    this.Value = value;
                    return this.SerialState.Check(this);
                }
                else
                    return -1;
            }
        }

        public int WriteInReady(ushort address, ushort value)
        {
            lock (_lock)
            {
                if (SerialState is ReadyState && Work == WorkType.IDLE)
                {
                    Counter = 0;
                    this.Address = address;

                    this.Type = OP_TYPE.WRITE_SINGLE;
                    this.Value = value;
                    return this.SerialState.Check(this);
                }
                else
                    return -1;
            }
        }

        public override int SendQCmdStr(string cmd)
        {
            // Command strings are not handled here; the result is always -1.
            return -1;
        }

        public override void SetWorkType(WorkType type)
        {
            // Only stores the value and notifies no observer. Any BUSY alias blocks every request
            // except WriteInBusy and pauses the heartbeat.
            this.Work = type;
        }

        /// <summary>
        /// Touches no port and always returns true; later heartbeat ticks make the connection by
        /// going through InitState and ReadyState.
        /// </summary>
        public override bool Open()
        {
            this.Work = WorkType.IDLE;
            this.HeartExit = false;
            heart = new Thread(new ThreadStart(Heartbeat));
            heart.IsBackground = true;
            heart.Start();
            return true;
        }

        public override void Close()
        {
            Work = WorkType.IDLE;
            HeartExit = true;
            // The old heartbeat ends before a later Open clears HeartExit for a new one.
            heart?.Join();
            // After the join, no heartbeat can run while the protocol closes. Resetting to
            // InitState makes the next heartbeat reopen from the start.
            protocol.Close();
            this.SerialState = new InitState();
        }

        protected override void Callback(MediatorEventArgs args)
        {
            if (this.ObserverStateHandler != null)
                this.ObserverStateHandler(args);
        }
    }

    public enum OP_TYPE
    {
        OPEN_MEDIATOR,
        CLOSE_MEDIATOR,
        READ_SINGLE,
        WRITE_SINGLE,
        READ_MULITY,
        WRITE_MULITY
    }


    /// <summary>
    /// Because aliases share values, Work == WorkType.IDLE also holds for None, idle,
    /// PeriodicAction and Polling, while FAIL counts as not idle.
    /// </summary>
    public enum WorkType
    {
        FAIL = -1,
        IDLE = 0,
        BUSY = 1,
        // 各处使用的工作名称：进行中的等于 BUSY，结束后的等于 IDLE
        Search = BUSY,
        waiting = BUSY,
        DeviceConfigOperation = BUSY,
        AcquireData = BUSY,
        None = IDLE,
        idle = IDLE,
        PeriodicAction = IDLE,
        Polling = IDLE,
    }

    /// <summary>
    /// 事件参数
    /// </summary>
    public class MediatorEventArgs : EventArgs
    {
        public string Message { get; set; }

        public bool State { get; set; }

        /// <summary>
        /// 枚举类型 N/A 未知 RUN 正常 STOP 中断[READY/IDLE/BUSY/FAIL/PERSIST/INTERUPT]
        /// 串口关闭 = -1
        /// 已打开  = 1
        /// 通讯是否正常 = 0
        /// </summary>
        public int EnumType { get; set; }

        /// <summary>
        /// Mediator's SetWorkType also passes (int)CurrentWork as enumType, so FAIL gives -1 just
        /// as a closed port does; only the handler that receives it tells the two apart.
        /// </summary>
        public MediatorEventArgs(string message, bool state, int enumType)
        {
            this.Message = message;
            this.State = state;
            this.EnumType = enumType;
        }
    }
}
