// A caller of the DorraRo library on the stand-in engine: start it, register handlers on the
// DTP and SYSTEM services, send one file-transfer request on the channel the SYSTEM service
// reports, print what comes back, dispose.
using System;
using System.Threading;
using DorraRo;

class Program
{
    /// <summary>
    /// Set by the handlers, which run on the engine's event thread, while Main waits on each with a
    /// five-second limit.
    /// </summary>
    static readonly ManualResetEventSlim channelReported = new ManualResetEventSlim();
    static readonly ManualResetEventSlim statusReceived = new ManualResetEventSlim();
    /// <summary>
    /// Written by OnSystem before channelReported is set, so Main reads it only after that wait
    /// succeeds.
    /// </summary>
    static uint channelID;

    static void Main()
    {
        using (RENTANIXFramework rentanix = new RENTANIXFramework())
        {
            rentanix.Initialize();
            ServiceBase dtp = rentanix.GetService(ServiceType.DTP);
            ServiceBase system = rentanix.GetService(ServiceType.SYSTEM);

            dtp.Register(OnDataTransfer);
            dtp.SetTimeOut(15000, TimeoutType.RECEIVE_STATUS_FROM_DISPATCHER_STATION);
            system.Register(OnSystem);

            if (!channelReported.Wait(5000))
            {
                Console.WriteLine("no channel reported");
                return;
            }
            // A refused command gives -1 and no status event, so the wait below then times out.
            int requestID = dtp.SendCommand(new DataTransmitRequest(1, "report.txt", 2), OptionCode.DTP_TRANSMIT_REQUEST, channelID);
            Console.WriteLine("request ID: " + requestID);
            if (!statusReceived.Wait(5000))
                Console.WriteLine("no send status");
            rentanix.Uninitialize();
        }
    }

    /// <summary>
    /// Each SYSTEM event is cast to a ServiceEvent carrying a ChannelChangedReport. The last report
    /// received, delete or not, sets channelID.
    /// </summary>
    static void OnSystem(EventBase e)
    {
        ChannelChangedReport report = (ChannelChangedReport)((ServiceEvent)e)._eventData;
        Console.WriteLine("channel report: channel " + report._channelID + ", device " + report._deviceID + (report._isDelete ? ", deleted" : ", connected"));
        channelID = report._channelID;
        channelReported.Set();
    }

    static void OnDataTransfer(EventBase e)
    {
        ServiceEvent evt = (ServiceEvent)e;
        // The opcode prints as its number, and result 0 means success.
        Console.WriteLine("send status: request " + evt._requestID + ", opcode " + (int)evt._opcode + ", result " + evt._eventData._result);
        statusReceived.Set();
    }
}
