/*
 * Emergency alarm payloads: a request naming the target, a reply with a result byte plus sender
 * and target IDs, and StateBase report forms of the request and reply, each carrying sender and
 * target IDs.
 */
using System;

namespace DorraRo
{
    public class CEmergencyAlarmWithSenderRequestClr : CommandDataBase
    {
	    public UInt32 _targetID;
	    public UInt32 _reserve;
    };

    public class CEmergencyAlarmWithSenderReplyClr : CommandDataBase
    {
	    public Byte _result;
	    public UInt32 _senderID;
	    public UInt32 _targetID;
	    public UInt32 _reserve;
    };

    public class CEmergencyAlarmWithSenderRequestStateClr : StateBase
    {
	    public UInt32 _senderID;
	    public UInt32 _targetID;
	    public UInt32 _reserve;
    };

    public class CEmergencyAlarmWithSenderReplyStateClr : StateBase
    {
	    public UInt32 _senderID;
	    public UInt32 _targetID;
	    public UInt32 _reserve;
    };
}
