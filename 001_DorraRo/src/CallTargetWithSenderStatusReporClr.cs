/*
 * A call request with call type, target and sender, and its StateBase answer holding a
 * CommonResult.
 */
using System;

namespace DorraRo
{
    public class CallTargetWithSender : CommandDataBase
    {
        public CallTargetCallType _callType;
        public UInt32 _targetID;	
        public UInt32 _senderID;	
    };


    public class CallTargetWithSenderAnswer : StateBase
    {
        /// <summary>
        /// Hides the inherited Int32 _result of StateBase.
        /// </summary>
        public CommonResult _result;
    };

    public enum CallTargetCallType
    {
        PRIVATE = 0,
        GROUP = 1,
        ALL = 2
    }
}
