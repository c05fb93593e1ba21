/*
 * Wraps an OTAP reply with destination, source, version and reply order, while _pBase holds the
 * specific reply body.
 */
using System;

namespace DorraRo
{
    public class HRCP_OTAPQueryReply : StateBase
    {
        public UInt32 _unDestId;

        public UInt32 _unSrcId;

        public byte _ucVersion;

        public _orderReply _enumOrderReply;

        public HRCP_OTAPReplyBase _pBase;
    }
}
