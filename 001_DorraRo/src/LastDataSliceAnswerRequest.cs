/*
 * Command answering the final data slice with a result byte and the sender's ID, both set in the
 * constructor.
 */
using System;

namespace DorraRo
{
    public class LastDataSliceAnswerRequest : CommandDataBase
    {
        public byte _result;

        public UInt32 _senderID;

        public LastDataSliceAnswerRequest(byte result, UInt32 senderID)
        {
            _result = result;
            _senderID = senderID;
        }
    }
}
