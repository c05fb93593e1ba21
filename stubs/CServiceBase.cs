// Stand-in for one service of the native radio-network engine (see NativeModule.cs): it keeps
// one registered listener and its time-outs, accepts commands on connected channels and answers
// each with a send-status event.
using System;
using System.Threading;

namespace DorraRo
{
    public unsafe struct CServiceBase
    {
        /// <summary>
        /// Same numbers as DorraRo.ServiceType.
        /// </summary>
        public enum ServiceType
        {
            RCP = 0,
            LP = 1,
            RRS = 2,
            TMP = 3,
            SYSTEM = 4,
            TP = 5,
            DTP = 6
        }

        public ServiceType _type;
        public CADKFramework* _framework;
        public ListenerBaseAdapter* _listener;
        public int _statusTimeout;
        public int _ackTimeout;

        public void RegisterListener(ListenerBaseAdapter* listener)
        {
            _listener = listener;
            if (_type == ServiceType.SYSTEM)
                _framework->ReportChannels();
        }

        public void UnregisterListener(ListenerBaseAdapter* listener)
        {
            if (_listener == listener)
                _listener = null;
            listener->_service = null;
        }

        public void SetTimeOut(int milliseconds, int type)
        {
            if (type == (int)TimeoutType.RECEIVE_STATUS_FROM_DISPATCHER_STATION)
                _statusTimeout = milliseconds;
            else
                _ackTimeout = milliseconds;
        }

        /// <summary>
        /// Returns the next request ID and reports its send status, or -1 with no report when the
        /// channel is not connected.
        /// </summary>
        public int SendCommand(IntPtr packed, int opcode, UInt32 channelID)
        {
            CCommandBuilder.Release(packed);
            CADKFramework.ChannelState* channel = _framework->GetChannel(channelID);
            if (channel == null || !channel->_connected || channel->_disabled)
                return -1;

            int requestID = Interlocked.Increment(ref _framework->_lastRequestID);
            ServiceEvent status = new ServiceEvent();
            status._msgType = ServiceEvent.MessageType.SEND_STATUS;
            status._opcode = (OptionCode)opcode;
            status._requestID = (uint)requestID;
            status._channelID = channelID;
            status._eventData = new StateBase { _result = 0 };
            Post(status);
            return requestID;
        }

        /// <summary>
        /// Hands the event to the listener registered when it is delivered, on the engine's
        /// event thread.
        /// </summary>
        public void Post(ServiceEvent e)
        {
            fixed (CServiceBase* self = &this)
            {
                IntPtr service = (IntPtr)self;
                _framework->Events.Post(() =>
                {
                    ListenerBaseAdapter* listener = ((CServiceBase*)service)->_listener;
                    if (listener != null)
                        listener->OnEvent(e);
                });
            }
        }
    }
}
