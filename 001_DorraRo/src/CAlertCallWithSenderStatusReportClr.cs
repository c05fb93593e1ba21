/*
 * Request and reply payloads for a call alert with sender, derived from CommandDataBase, plus
 * StateBase forms of the request and the reply, each holding sender and target IDs.
 */
using System;

namespace DorraRo
{
    public class CAlertCallWithSenderRequestClr : CommandDataBase
    {
	    public UInt32 _targetID;
	    public UInt32 _reserve;
    };

    public class CAlertCallWithSenderReplyClr : CommandDataBase
    {
	    public Byte _result;
	    public UInt32 _targetID;
	    public UInt32 _senderID;
	    public UInt32 _reserve;
    };

    public class CAlertCallWithSenderRequestStateClr : StateBase
    {
	    public UInt32 _senderID;
	    public UInt32 _targetID;
	    public UInt32 _reserve;
    };

    public class CAlertCallWithSenderReplyStateClr : StateBase
    {
	    public UInt32 _senderID;
	    public UInt32 _targetID;
	    public UInt32 _reserve;
    };
}
