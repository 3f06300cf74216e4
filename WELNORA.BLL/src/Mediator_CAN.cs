/*
 * Reuses Mediator's request handling over a CAN channel instead of Modbus, with its own Open and
 * frame filter. Open hooks the channel's receive callback, sends a fixed command string, and
 * treats a successful read of register 0x01 as proof of the link. Received frames are keyed on
 * three bytes and forwarded to CallBack unless the key is one of the filter's values.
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
    /// 中介（单例）
    /// </summary>
    public class Mediator_CAN : Mediator
    {
        private Mediator_CAN()
        {
            this.Channel = new CANBus();
            this.Filter = new Dictionary<ushort, string>();
        }

        /// <summary>
        /// Fills the Instance field shared with Mediator.CreateInstance; if that method ran first,
        /// this returns the existing Mediator instance.
        /// </summary>
        public new static AbstractMediator CreateInstance()
        {
            if (Instance == null)
            {
                lock (_lock)
                {
                    if (Instance == null)
                    {
                        Instance = new Mediator_CAN();
                    }
                }
            }

            return Instance;
        }

        public override bool Open()
        {
            SerialArgs args = new SerialArgs() { PortName = PublicInfo.PortName, BaudRate = PublicInfo.BaudRate, SlaveId = PublicInfo.SlaveId };

            Channel.Init(args);

            //打开设备
            bool success = Channel.Open();
            if (!success)
            {
                Callback(new MediatorEventArgs("打开串口失败", false, 1));
                return false;
            }
            else
            {
                // Once only, however often the mediator is opened again.
                (Channel as CANBus).CallBack -= CallBackFunc;
                (Channel as CANBus).CallBack += CallBackFunc;
                // Goes through Mediator.SendQCmdStr, so it is refused with 1 while CurrentWork is
                // busy, and its result is not checked.
                SendQCmdStr("0000000000020100");
                ushort value = 0;
                success = Read(0x01, ref value) == 0;
                if (!success)
                {
                    return false;
                }
                Callback(new MediatorEventArgs("通讯成功", true, 1));
                return true;
            }
        }

        protected override void CallBackFunc(object sender, EventArgs e)
        {
            if (!(sender is byte[] array))
            {
                return;
            }
            string recStr = WELNORA.Common.ByteHelper.BytesToHexString(array);
            // The key is hex text of bytes 8, 7 and 9 in that order, so bytes 7=0x12, 8=0x34 and
            // 9=0x56 give 341256; the frame needs at least ten bytes.
            string msgType = array[8].ToString("X2")+array[7].ToString("X2") + array[9].ToString("X2");
            // Matched against the dictionary's values rather than its keys, and with no FF FF
            // no-response case.
            if (!Filter.Values.Contains(msgType))
            {
                if (CallBack != null)
                {
                    CallBack(this, new MessageArgs(recStr));
                }
            }
            else
            {
                FilterFlag = 1;
            }
        }

        protected override void Callback(MediatorEventArgs args)
        {
            if (this.ObserverStateHandler != null)
                this.ObserverStateHandler(args);
        }
    }
}
