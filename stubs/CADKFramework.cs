// Stand-in for the native radio-network engine (see NativeModule.cs). No radio, network or sound
// device is behind it: after Initialize it has one connected channel to a dispatch station
// (channel 1), reported when a handler registers on the SYSTEM service; commands on it are
// answered with a send status; the channel calls set and read back that channel's state; there
// is no sound device, and RTP sent is dropped (the last packet is kept for a look).
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading;

namespace DorraRo
{
    public unsafe struct CADKFramework
    {
        public struct ChannelState
        {
            public bool _connected;
            public bool _disabled;
            public bool _autoRouteDisabled;
            public bool _rxPaused;
            public bool _txPaused;
            public bool _recording;
            public bool _playing;
            public UInt32 _heartbeatInterval;
            public Byte _subnet;
            public UInt32 _routedRadioID;
        }

        public const UInt32 DispatchChannelID = 1;
        public const UInt32 DispatchDeviceID = 1;
        const int ServiceCount = 7;
        const int ChannelCount = 8;

        CServiceBase* _services;
        ChannelState* _channels;
        CCommandBuilder* _builder;
        IntPtr _events;
        IntPtr _receiveFunction;
        public int _lastRequestID;
        public byte* _lastRTP;
        public UInt32 _lastRTPLength;
        public UInt32 _rtpSlot1IP, _rtpSlot2IP;
        public UInt16 _rtpSlot1Port, _rtpSlot2Port;

        public EventQueue Events
        {
            get { return (EventQueue)GCHandle.FromIntPtr(_events).Target; }
        }

        public void Initialize()
        {
            if (_services != null)
                return;
            _services = (CServiceBase*)Alloc(sizeof(CServiceBase) * ServiceCount);
            _channels = (ChannelState*)Alloc(sizeof(ChannelState) * ChannelCount);
            _builder = (CCommandBuilder*)Alloc(sizeof(CCommandBuilder));
            _events = GCHandle.ToIntPtr(GCHandle.Alloc(new EventQueue()));
            fixed (CADKFramework* self = &this)
            {
                for (int i = 0; i < ServiceCount; i++)
                {
                    _services[i]._type = (CServiceBase.ServiceType)i;
                    _services[i]._framework = self;
                }
            }
            GetChannel(DispatchChannelID)->_connected = true;
        }

        /// <summary>
        /// Stops the event thread and drops every service, channel and listener link.
        /// </summary>
        public void Uninitialize()
        {
            if (_services == null)
                return;
            Events.Stop();
            GCHandle.FromIntPtr(_events).Free();
            for (int i = 0; i < ServiceCount; i++)
                if (_services[i]._listener != null)
                    _services[i].UnregisterListener(_services[i]._listener);
            Marshal.FreeHGlobal((IntPtr)_services);
            Marshal.FreeHGlobal((IntPtr)_channels);
            Marshal.FreeHGlobal((IntPtr)_builder);
            _services = null;
            _channels = null;
            _builder = null;
        }

        public void Destroy()
        {
            Uninitialize();
            SetRTPDataReceiveCallBack(null);
            if (_lastRTP != null)
                Marshal.FreeHGlobal((IntPtr)_lastRTP);
            _lastRTP = null;
        }

        public CServiceBase* GetService(CServiceBase.ServiceType type)
        {
            if (_services == null || type < 0 || (int)type >= ServiceCount)
                return null;
            return &_services[(int)type];
        }

        public CCommandBuilder* BuildHandle()
        {
            return _builder;
        }

        public ChannelState* GetChannel(UInt32 channelID)
        {
            if (_channels == null || channelID == 0 || channelID > ChannelCount)
                return null;
            return &_channels[channelID - 1];
        }

        /// <summary>
        /// Reports each connected channel to the SYSTEM service, as a dispatch station does.
        /// </summary>
        public void ReportChannels()
        {
            for (UInt32 id = 1; id <= ChannelCount; id++)
                if (GetChannel(id)->_connected)
                    ReportChannel(id, false);
        }

        void ReportChannel(UInt32 channelID, bool isDelete)
        {
            ChannelChangedReport report = new ChannelChangedReport();
            report._isDelete = isDelete;
            report._channelID = channelID;
            report._deviceID = DispatchDeviceID;
            report._channelIP = 0x7F000001;
            report._soltID = 1;
            report._channelType = ChannelChangedReport.ChannelType.IP;
            ServiceEvent e = new ServiceEvent();
            e._msgType = ServiceEvent.MessageType.ANSWER_OR_REPORT;
            e._opcode = OptionCode.SYSTEM_CHANNEL_CHANGED_REPORT;
            e._channelID = channelID;
            e._eventData = report;
            GetService(CServiceBase.ServiceType.SYSTEM)->Post(e);
        }

        public void ResetChannel(UInt32 channelID)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel != null && channel->_connected)
                *channel = new ChannelState { _connected = true };
        }

        public void DisableChannel(UInt32 channelID, bool disable)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel != null)
                channel->_disabled = disable;
        }

        public void DisableAutoRoute(UInt32 channelID, bool disable)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel != null)
                channel->_autoRouteDisabled = disable;
        }

        public bool DeleteChannel(UInt32 channelID)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel == null || !channel->_connected)
                return false;
            *channel = default(ChannelState);
            ReportChannel(channelID, true);
            return true;
        }

        public void SetHeardBeatInterval(UInt32 channelID, UInt32 interval)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel != null)
                channel->_heartbeatInterval = interval;
        }

        public void SetChannelSubNet(UInt32 channelID, Byte subnet)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel != null)
                channel->_subnet = subnet;
        }

        public void ConfigurationRoute(UInt32 radioID, UInt32 channelID)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel != null)
                channel->_routedRadioID = radioID;
        }

        public bool PausedRepeaterChannelRXVoice(UInt32 channelID, bool paused)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel == null || !channel->_connected)
                return false;
            channel->_rxPaused = paused;
            return true;
        }

        public bool IsRepeaterChannelVoicePaused(UInt32 channelID)
        {
            ChannelState* channel = GetChannel(channelID);
            return channel != null && channel->_rxPaused;
        }

        public bool PausedRepeaterChannelTXVoice(UInt32 channelID, bool paused)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel == null || !channel->_connected)
                return false;
            channel->_txPaused = paused;
            return true;
        }

        public bool IsRepeaterChannelTXVoicePaused(UInt32 channelID)
        {
            ChannelState* channel = GetChannel(channelID);
            return channel != null && channel->_txPaused;
        }

        public bool StartVoiceRecord(UInt32 channelID, UInt32 senderID, UInt32 targetID)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel == null || !channel->_connected || channel->_recording)
                return false;
            channel->_recording = true;
            return true;
        }

        public bool StopVoiceRecord(UInt32 channelID)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel == null || !channel->_recording)
                return false;
            channel->_recording = false;
            return true;
        }

        /// <summary>
        /// Device 0xFFFFFFFF stops the channel's sound; any other starts it.
        /// </summary>
        public void PlayChannelSound(UInt32 channelID, UInt32 voiceInputDevID, UInt32 voiceOutputDevID,
                                     int playflag, Media_Payload_Types payloadType, int packetTime)
        {
            ChannelState* channel = GetChannel(channelID);
            if (channel != null)
                channel->_playing = voiceInputDevID != UInt32.MaxValue && voiceOutputDevID != UInt32.MaxValue;
        }

        public int GetSoundDeviceCount(bool isInput)
        {
            return 0;
        }

        public void SendRTPData(byte* buffer, UInt32 length, UInt32 channelID)
        {
            if (_lastRTP != null)
                Marshal.FreeHGlobal((IntPtr)_lastRTP);
            _lastRTP = (byte*)Alloc((int)length);
            Buffer.MemoryCopy(buffer, _lastRTP, length, length);
            _lastRTPLength = length;
        }

        public void SetRTPDataReceivePort(UInt32 slot1IP, UInt16 slot1Port, UInt32 slot2IP, UInt16 slot2Port)
        {
            _rtpSlot1IP = slot1IP;
            _rtpSlot1Port = slot1Port;
            _rtpSlot2IP = slot2IP;
            _rtpSlot2Port = slot2Port;
        }

        public void SetRTPDataReceiveCallBack(ADKRTPDataReceived receiveFunction)
        {
            if (_receiveFunction != IntPtr.Zero)
                GCHandle.FromIntPtr(_receiveFunction).Free();
            _receiveFunction = receiveFunction == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(receiveFunction));
        }

        public ADKRTPDataReceived ReceiveFunction
        {
            get { return _receiveFunction == IntPtr.Zero ? null : (ADKRTPDataReceived)GCHandle.FromIntPtr(_receiveFunction).Target; }
        }

        static void* Alloc(int size)
        {
            byte* memory = (byte*)Marshal.AllocHGlobal(Math.Max(size, 1));
            for (int i = 0; i < size; i++)
                memory[i] = 0;
            return memory;
        }
    }

    /// <summary>
    /// The engine's event thread: events reach the listeners one by one, in the order posted.
    /// </summary>
    public sealed class EventQueue
    {
        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        readonly Thread _thread;
        volatile bool _stopped;

        public EventQueue()
        {
            _thread = new Thread(() =>
            {
                foreach (Action deliver in _queue.GetConsumingEnumerable())
                    if (!_stopped)
                        deliver();
            });
            _thread.IsBackground = true;
            _thread.Start();
        }

        public void Post(Action deliver)
        {
            if (!_stopped)
                _queue.Add(deliver);
        }

        public void Stop()
        {
            _stopped = true;
            _queue.CompleteAdding();
            if (Thread.CurrentThread != _thread)
                _thread.Join();
        }
    }
}
