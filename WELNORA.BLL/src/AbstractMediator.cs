/*
 * Defines the contract shared by the bus mediators: register reads and writes returning an int
 * status, a message filter, a work type that can hold traffic back, and Open/Close. Received
 * frames go out through CallBack, connection state through ObserverStateHandler and work-type
 * changes through ObserverWorkTypeHandler; subclasses that declare no statics of their own share
 * Instance and _lock.
 */
using System;
using System.Collections.Generic;
using WELNORA.Protocol;

namespace WELNORA.BLL
{
    public abstract class AbstractMediator
    {
        public delegate void ObserverEventHandler(MediatorEventArgs args);

        public ObserverEventHandler ObserverStateHandler;

        public ObserverEventHandler ObserverWorkTypeHandler;


        public EventHandler CallBack;

        protected bool State = false;

        protected IProtocol Channel;

        protected WorkType CurrentWork = WorkType.IDLE;

        /// <summary>
        /// Set when a frame matching the filter arrives; in Mediator it stops the next unmatched
        /// frame from being forwarded.
        /// </summary>
        protected int FilterFlag = 0;

        protected static AbstractMediator Instance;

        protected readonly static object _lock = new object();

        protected AbstractMediator()
        {
        }
        protected abstract void CallBackFunc(object sender, EventArgs e);
        protected abstract void Callback(MediatorEventArgs args);

        protected Dictionary<ushort, string> Filter;

        public abstract void SetFilter(Dictionary<ushort, string> filter);

        public abstract int Read(ushort address, ref ushort value);

        public abstract int Read(ushort address, ref ushort[] value, ushort length);

        public abstract int Write(ushort address, ushort value);

        public abstract int WriteInBusy(ushort address, ushort value);

        public abstract int Write(ushort address, ushort[] value, ushort length);

        public abstract int SendQCmdStr(string cmd);

        public abstract void SetWorkType(WorkType type);

        public abstract bool Open();

        public abstract void Close();

    }
}
