using System;
using System.Collections.Concurrent;
using DorraRo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The library's jobs through RENTANIXFramework as the programs use it, on the stand-in engine.
    /// </summary>
    public unsafe class FrameworkTests : IDisposable
    {
        readonly RENTANIXFramework _rentanix = new RENTANIXFramework();
        /// <summary>
        /// Filled by the handlers on the engine thread and drained by the test thread through Next
        /// and NoMore.
        /// </summary>
        readonly BlockingCollection<ServiceEvent> _system = new BlockingCollection<ServiceEvent>();
        readonly BlockingCollection<ServiceEvent> _dtp = new BlockingCollection<ServiceEvent>();

        public FrameworkTests()
        {
            _rentanix.Initialize();
        }

        public void Dispose()
        {
            _rentanix.Dispose();
        }

        static ServiceEvent Next(BlockingCollection<ServiceEvent> events)
        {
            ServiceEvent e;
            // TryTake returns false once 5000 ms pass with no event, which fails the test with
            // this message.
            Assert.True(events.TryTake(out e, 5000), "no event arrived");
            return e;
        }

        static void NoMore(BlockingCollection<ServiceEvent> events)
        {
            ServiceEvent e;
            // A check for absence: each call costs the full 300 ms when nothing arrives.
            Assert.False(events.TryTake(out e, 300), "an unexpected event arrived");
        }

        ServiceBase RegisterSystem()
        {
            ServiceBase system = _rentanix.GetService(ServiceType.SYSTEM);
            // Each event is cast to ServiceEvent, so any other event type throws inside the
            // handler.
            system.Register(e => _system.Add((ServiceEvent)e));
            return system;
        }

        ServiceBase RegisterDtp()
        {
            ServiceBase dtp = _rentanix.GetService(ServiceType.DTP);
            dtp.Register(e => _dtp.Add((ServiceEvent)e));
            return dtp;
        }

        [Fact]
        public void GetService_GivesOneObjectPerListedType_AndNullForOthers()
        {
            ServiceBase dtp = _rentanix.GetService(ServiceType.DTP);
            Assert.NotNull(dtp);
            // Asking twice for one type gives the same object.
            Assert.Same(dtp, _rentanix.GetService(ServiceType.DTP));
            Assert.NotSame(dtp, _rentanix.GetService(ServiceType.TMP));
            // 42 lies outside the seven service types, numbered 0 to 6.
            Assert.Null(_rentanix.GetService((ServiceType)42));
        }

        [Fact]
        public void SystemHandler_GetsTheConnectedChannel_AndOtherServicesDoNot()
        {
            // DTP is registered first so that NoMore(_dtp) proves the channel report, which
            // registering on SYSTEM triggers, goes to SYSTEM only.
            RegisterDtp();
            RegisterSystem();

            ServiceEvent e = Next(_system);
            Assert.Equal(OptionCode.SYSTEM_CHANNEL_CHANGED_REPORT, e._opcode);
            ChannelChangedReport report = Assert.IsType<ChannelChangedReport>(e._eventData);
            Assert.False(report._isDelete);
            // Channel 1 is the only channel connected after Initialize.
            Assert.Equal(1u, report._channelID);
            NoMore(_dtp);
        }

        [Fact]
        public void SendCommand_ReturnsRequestIDs_AnsweredBySendStatusToThatServiceOnly()
        {
            RegisterSystem();
            uint channel = ((ChannelChangedReport)Next(_system)._eventData)._channelID;
            ServiceBase dtp = RegisterDtp();
            dtp.SetTimeOut(15000, TimeoutType.RECEIVE_STATUS_FROM_DISPATCHER_STATION);
            dtp.SetTimeOut(15000, TimeoutType.RECEIVE_ACK_FROM_TARGET_RADIO);

            int first = dtp.SendCommand(new DataTransmitRequest(1, "a.txt", 2), OptionCode.DTP_TRANSMIT_REQUEST, channel);
            int second = dtp.SendCommand(new LastDataSliceRequest(2), OptionCode.DTP_LAST_SLICE_REQUEST, channel);

            // IDs count up from 1 on a fresh engine: the first send makes the counter 1 and the
            // second makes it 2.
            Assert.Equal(1, first);
            Assert.Equal(2, second);
            // Statuses come in the order posted, because one event thread delivers them.
            ServiceEvent status = Next(_dtp);
            Assert.Equal(ServiceEvent.MessageType.SEND_STATUS, status._msgType);
            Assert.Equal((uint)first, status._requestID);
            Assert.Equal(OptionCode.DTP_TRANSMIT_REQUEST, status._opcode);
            Assert.Equal(channel, status._channelID);
            Assert.Equal(0, status._eventData._result);
            Assert.Equal(OptionCode.DTP_LAST_SLICE_REQUEST, Next(_dtp)._opcode);
            NoMore(_system);
        }

        [Fact]
        public void SendCommand_OnAChannelNotConnectedOrDisabled_IsRefusedWithoutReport()
        {
            ServiceBase dtp = RegisterDtp();

            // Channel 5 is in range (1 to 8) but not connected, so it is refused.
            Assert.Equal(-1, dtp.SendCommand(new LastDataSliceRequest(2), OptionCode.DTP_LAST_SLICE_REQUEST, 5));
            _rentanix.DisableChannel(1, true);
            Assert.Equal(-1, dtp.SendCommand(new LastDataSliceRequest(2), OptionCode.DTP_LAST_SLICE_REQUEST, 1));
            NoMore(_dtp);
            _rentanix.DisableChannel(1, false);
            // The refused sends above took no request ID, so the first accepted command still gets
            // 1.
            Assert.Equal(1, dtp.SendCommand(new LastDataSliceRequest(2), OptionCode.DTP_LAST_SLICE_REQUEST, 1));
        }

        [Fact]
        public void TextMessage_OnTheTmpService_GetsItsRequestIDAndSendStatus()
        {
            BlockingCollection<ServiceEvent> tmp = new BlockingCollection<ServiceEvent>();
            ServiceBase service = _rentanix.GetService(ServiceType.TMP);
            service.Register(e => tmp.Add((ServiceEvent)e));

            // The TMP service answers with a send status just as DTP does.
            int requestID = service.SendCommand(new TextMessageRequest { _targetID = 1002, _msg = "hello" }, OptionCode.TMP_PRIVATE_NEED_ACK_REQUEST, 1);

            ServiceEvent status = Next(tmp);
            Assert.Equal((uint)requestID, status._requestID);
            Assert.Equal(OptionCode.TMP_PRIVATE_NEED_ACK_REQUEST, status._opcode);
            Assert.Equal(ServiceEvent.MessageType.SEND_STATUS, status._msgType);
        }

        [Fact]
        public void ChannelCalls_ReachTheEngine()
        {
            _rentanix.SetHeardBeatInterval(1, 30);
            _rentanix.SetChannelSubNet(1, 7);
            _rentanix.ConfigurationRoute(1001, 1);
            _rentanix.DisableAutoRoute(1, true);
            // A pointer straight into the engine's channel memory. It stays valid until the engine
            // is uninitialized, which this test never does.
            CADKFramework.ChannelState* channel = NativeModule.kl->GetChannel(1);
            Assert.Equal(30u, channel->_heartbeatInterval);
            Assert.Equal(7, channel->_subnet);
            Assert.Equal(1001u, channel->_routedRadioID);
            Assert.True(channel->_autoRouteDisabled);

            Assert.True(_rentanix.PausedRepeaterChannelRXVoice(1, true));
            Assert.True(_rentanix.PausedRepeaterChannelTXVoice(1, true));
            Assert.True(_rentanix.IsRepeaterChannelVoicePaused(1));
            Assert.True(_rentanix.IsRepeaterChannelTXVoicePaused(1));
            // Pausing channel 5 fails because it is not connected.
            Assert.False(_rentanix.PausedRepeaterChannelRXVoice(5, true));

            Assert.True(_rentanix.StartVoiceRecord(1, 1, 2));
            // A second start fails while channel 1 is still recording.
            Assert.False(_rentanix.StartVoiceRecord(1, 1, 2));
            Assert.True(_rentanix.StopVoiceRecord(1));

            // ResetChannel keeps the channel connected but clears everything else, so the
            // heartbeat goes from 30 back to 0 and the RX pause ends.
            _rentanix.ResetChannel(1);
            Assert.False(_rentanix.IsRepeaterChannelVoicePaused(1));
            Assert.Equal(0u, channel->_heartbeatInterval);
        }

        [Fact]
        public void DeleteChannel_ReportsTheDelete_AndLaterCommandsAreRefused()
        {
            RegisterSystem();
            Next(_system);

            // Deleting clears the channel, including its connected flag, and posts a report with
            // _isDelete set to the SYSTEM handler.
            Assert.True(_rentanix.DeleteChannel(1));
            Assert.True(Assert.IsType<ChannelChangedReport>(Next(_system)._eventData)._isDelete);
            // A second delete fails, and commands on the channel are refused on every service,
            // SYSTEM included, because it is no longer connected.
            Assert.False(_rentanix.DeleteChannel(1));
            Assert.Equal(-1, _rentanix.GetService(ServiceType.SYSTEM).SendCommand(new CommandDataBase(), OptionCode.COMMAND_NONE, 1));
        }

        [Fact]
        public void SoundController_PlaysStopsSendsAndKeepsTheCallback()
        {
            SoundController sound = _rentanix.GetSoundController();
            CADKFramework.ChannelState* channel = NativeModule.kl->GetChannel(1);

            // Devices 0 and 0 start the sound; passing uint.MaxValue for both devices stops it.
            sound.PlayChannelSound(1, 0, 0);
            Assert.True(channel->_playing);
            sound.PlayChannelSound(1, uint.MaxValue, uint.MaxValue, 1);
            Assert.False(channel->_playing);
            Assert.Equal(0, sound.GetSoundDeviceCount(true));

            sound.SendRTPData(new byte[] { 0x80, 0x00, 0x12, 0x34 }, 1);
            // The four bytes are copied into engine memory, where the test compares them byte for
            // byte.
            Assert.Equal(4u, NativeModule.kl->_lastRTPLength);
            Assert.Equal(new byte[] { 0x80, 0x00, 0x12, 0x34 }, new ReadOnlySpan<byte>(NativeModule.kl->_lastRTP, 4).ToArray());

            sound.SetRTPDataReceivePort(0x7F000001, 5000, 0x7F000001, 5002);
            Assert.Equal((ushort)5002, NativeModule.kl->_rtpSlot2Port);

            ADKRTPDataReceived received = (buffer, id) => { };
            sound.SetRTPDataReceiveCallBackFun(received);
            // Assert.Same shows the engine keeps the very delegate object it was given, not a
            // copy.
            Assert.Same(received, NativeModule.kl->ReceiveFunction);
        }

        [Fact]
        public void Dispose_ReleasesTheEngine_SoANewOneStartsAfresh()
        {
            ServiceBase dtp = RegisterDtp();
            Assert.Equal(1, dtp.SendCommand(new LastDataSliceRequest(2), OptionCode.DTP_LAST_SLICE_REQUEST, 1));
            _rentanix.PausedRepeaterChannelRXVoice(1, true);
            // Uninitialize is followed by Dispose, and the class's own Dispose calls
            // _rentanix.Dispose again after this test.
            _rentanix.Uninitialize();
            _rentanix.Dispose();

            using (RENTANIXFramework next = new RENTANIXFramework())
            {
                next.Initialize();
                // The new engine starts fresh: the RX pause set above is gone and request IDs
                // begin again at 1.
                Assert.False(next.IsRepeaterChannelVoicePaused(1));
                Assert.Equal(1, next.GetService(ServiceType.DTP).SendCommand(new LastDataSliceRequest(2), OptionCode.DTP_LAST_SLICE_REQUEST, 1));
            }
            // The DTP service from the released engine is disposed only after a second framework
            // has come and gone.
            dtp.Dispose();
        }
    }
}
