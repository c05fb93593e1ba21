/*
 * A command carrying a call type and a numeric target ID.
 */
namespace DorraRo
{
    public class CallRequest : CommandDataBase
    {
        public CallType _callType;
        public uint _targetID;
    }
}
