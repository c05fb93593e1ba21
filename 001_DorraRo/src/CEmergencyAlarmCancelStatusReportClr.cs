/*
 * Emergency alarm cancel payloads: a request with a target and a coerce flag byte, a reply with a
 * result byte, and StateBase report forms of both; the two command payloads carry no sender ID,
 * while the two reports do.
 */
using System;

namespace DorraRo
{
    public class CEmergencyAlarmCancelWithSenderRequestClr : CommandDataBase
    {
	    public UInt32 _targetID;
	    public Byte _isCoerceCancel;
	    public UInt32 _reserve;
    };

    public class CEmergencyAlarmCancelWithSenderReplyClr : CommandDataBase
    {
	    public Byte _result;
	    public UInt32 _targetID;
	    public UInt32 _reserve;
    };

    public class CEmergencyAlarmCancelWithSenderRequestStateClr : StateBase
    {
	    public UInt32 _senderID;
	    public UInt32 _targetID;
	    public Byte _isCoerceCancel;
	    public UInt32 _reserve;
    };

    public class CEmergencyAlarmCancelWithSenderReplyStateClr : StateBase
    {
	    public UInt32 _senderID;
	    public UInt32 _targetID;
	    public UInt32 _reserve;
    };
}
