/*
 * Passes register reads, writes and command strings from callers to one protocol channel, one call
 * at a time under the shared lock. Every call except WriteInBusy is refused with 1 while
 * CurrentWork is not IDLE. When the channel returns -1, Check either closes everything, if the
 * serial port is gone, or reports a communication failure. Open sets up the channel from
 * PublicInfo and proves the link with a read of register 0, and only then hooks the transport's
 * receive callback, whose frames are filtered before they reach CallBack.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WELNORA.Common;
using WELNORA.Models;
using WELNORA.Protocol;

namespace WELNORA.BLL
{
    /// <summary>
    /// 中介模式（单例）
    /// </summary>
    public class Mediator : AbstractMediator
    {
        /// <summary>
        /// Filter starts empty, so every received frame is forwarded until SetFilter is called.
        /// </summary>
        public Mediator()
        {
            this.Channel = new WELNORA.Protocol.Modbus();
            this.Filter = new Dictionary<ushort, string>();
        }

        public override void SetFilter(Dictionary<ushort, string> filter)
        {
            // Stores the caller's dictionary, not a copy; only its keys are matched, against the
            // message type of each frame.
            this.Filter = filter;
        }

        protected override void CallBackFunc(object sender, EventArgs e)
        {
            if (!(sender is byte[] array))
            {
                return;
            }
            string recStr = WELNORA.Common.ByteHelper.BytesToHexString(array);
            // Bytes 2 and 3 form a big-endian message type, so a frame starting 01 03 00 10 gives
            // 0x0010; the frame needs at least four bytes.
            ushort msgType = (ushort)((array[2] << 8) + array[3]);
            if (!Filter.Keys.Contains(msgType))
            {
                // A frame is forwarded only if the frame before it was not filtered: a filtered
                // frame sets FilterFlag, and the next unmatched frame is dropped and clears it
                // again.
                if (CallBack != null && FilterFlag == 0)
                {
                    // A frame starting FF FF is reported as no response instead of as hex text.
                    if(array[0]==255 && array[1]==255)
                        CallBack(this, new MessageArgs("No Response(无应答)"));
                    else if(CallBack != null && FilterFlag == 0)
                        CallBack(this, new MessageArgs(recStr));
                }
                FilterFlag = 0;
            }
            else
            {
                FilterFlag = 1;
            }
        }

        /// <summary>
        /// Double-checked lazy creation. Instance is the same field that
        /// Mediator_CAN.CreateInstance fills, so whichever runs first fixes the type that both
        /// return.
        /// </summary>
        public static AbstractMediator CreateInstance()
        {
            if (Instance == null)
            {
                lock (_lock)
                {
                    if (Instance == null)
                    {
                        Instance = new Mediator();
                    }
                }
            }

            return Instance;
        }

        public override int Write(ushort address, ushort value)
        {
            int result;
            lock (_lock)
            {
                // A return of 1 means the call was refused because a job is running; nothing is
                // sent.
                if (CurrentWork != WorkType.IDLE)
                {
                    return 1;
                }

                result = Channel.Write(address, value);
                // A channel result of -1 signals failure. Check chooses between closing and only
                // reporting, and the -1 is still returned.
                if (result == -1)
                {
                    Check();
                    return result;
                }
                return result;
            }
        }

        public override int Write(ushort address, ushort[] value, ushort length)
        {
            int result;
            lock (_lock)
            {
                if (CurrentWork != WorkType.IDLE)
                {
                    return 1;
                }
                
                result = Channel.Write(address, value, length);
                if (result == -1)
                {
                    Check();
                    return result;
                }
                return result;
            }
        }

        /// <summary>
        /// Works like the single-value Write but skips the CurrentWork check, so it can reach the
        /// device while a job marks the mediator busy.
        /// </summary>
        public override int WriteInBusy(ushort address, ushort value)
        {
            int result;
            lock (_lock)
            {
                result = Channel.Write(address, value);
                if (result == -1)
                {
                    Check();
                    return result;
                }
                return result;
            }
        }

        /// <summary>
        /// 读出 uint16
        /// </summary>
        public override int Read(ushort address, ref ushort value)
        {
            int result;
            lock (_lock)
            {
                if (CurrentWork != WorkType.IDLE)
                {
                    return 1;
                }

                result = Channel.Read(address, ref value);
                if (result == -1)
                {
                    Check();
                    return result;
                }
                return result;
            }
        }

        public override int Read(ushort address, ref ushort[] value, ushort length)
        {
            int result;
            lock (_lock)
            {
                if (CurrentWork != WorkType.IDLE)
                {
                    return 1;
                }

                result = Channel.Read(address, ref value, length);
                if (result == -1)
                {
                    Check();
                    return result;
                }
                return result;
            }
        }

        public override int SendQCmdStr(string cmd)
        {
            int result;
            lock (_lock)
            {
                if (CurrentWork != WorkType.IDLE)
                {
                    return 1;
                }

                result = Channel.SendQCmdStr(cmd);
                if (result == -1)
                {
                    Check();
                    return result;
                }

                return result;
            }
        }

        public override bool Open()
        {
            SerialArgs args = new SerialArgs() { PortName = PublicInfo.PortName, BaudRate = PublicInfo.BaudRate, SlaveId = PublicInfo.SlaveId };

            Channel.Init(args);

            bool success = Channel.Open();
            if (!success)
            {
                Callback(new MediatorEventArgs("打开串口失败", false, 1));
                return false;
            }
            else
            {
                ushort value = 0;
                // The probe read of register 0 goes through Read, so a busy CurrentWork (result 1)
                // or a failure (-1, already passed through Check) makes Open return false.
                success = (Read(0x0000, ref value) == 0);
                if (!success)
                {
                    return false;
                }
                ((Modbus.Device.ModbusDevice)PublicInfo.SerialMaster)._transport.Callback += CallBackFunc;

                Callback(new MediatorEventArgs("通讯成功", true, 1));
                return true;
            }
        }

        /// <summary>
        /// Runs inside the caller's lock. A missing or closed port leads to a full Close; an open
        /// port means the device did not answer, which is reported with State true and EnumType 0.
        /// </summary>
        private void Check()
        {
            if (PublicInfo.SerialPort == null || !PublicInfo.SerialPort.IsOpen)
            {
                Close();
            }
            else
            {
                Callback(new MediatorEventArgs("通讯失败", true, 0));
            }
        }

        public override void Close()
        {
            // Clearing the busy work here keeps calls from being refused after the mediator is
            // reopened.
            this.CurrentWork = WorkType.IDLE;
            Channel.Close();

            if (PublicInfo.SerialMaster != null)
                ((Modbus.Device.ModbusDevice)PublicInfo.SerialMaster)._transport.Callback -= CallBackFunc;

            Callback(new MediatorEventArgs("串口已断开", false, -1));
        }


        protected override void Callback(MediatorEventArgs args)
        {
            if (this.ObserverStateHandler != null)
                this.ObserverStateHandler(args);
        }

        public override void SetWorkType(WorkType type)
        {
            this.CurrentWork = type;
            // State is true only for IDLE aliases, and EnumType carries the numeric work value, so
            // SetWorkType(WorkType.Search) sends State false and EnumType 1.
            MediatorEventArgs args = new MediatorEventArgs("", CurrentWork == WorkType.IDLE, (int)CurrentWork);
            if (this.ObserverWorkTypeHandler != null)
                this.ObserverWorkTypeHandler(args);
        }
    }
}
