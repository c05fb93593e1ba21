/*
 * Two StateBase reports, for transmit and receive, each holding a process type and call type.
 */
namespace DorraRo
{
    public class BroadcastTransmitStateReport : StateBase
    {
        public ProcessType _processType;
        public CallType _callType;
    }

    public class BroadcastReceivedStateReport : StateBase
    {
        public ProcessType _process;
        public CallType _callType;
    }
}
