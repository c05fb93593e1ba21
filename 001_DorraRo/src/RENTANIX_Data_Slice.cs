/*
 * Types for sending data in numbered blocks: a transmit request carries one block's bytes and its
 * target, a received block is reported with its number, and an answer request returns a result for
 * a block number to the sender.
 */
using System;

namespace DorraRo
{
    public class DataSliceAnswer : StateBase
    {
        /// <summary>
        /// UInt16 block numbers run from 0 to 65535.
        /// </summary>
        public UInt16 _blockNum = 0;
    }

    public class DataSliceAnswerRequest : CommandDataBase
    {
        public UInt16 _blockNum = 0;

        public byte _result;

        public UInt32 _senderID;

        public DataSliceAnswerRequest(UInt16 blockNum, byte result, UInt32 senderID)
        {
            _blockNum = blockNum;
            _result = result;
            _senderID = senderID;
        }
    }

    public class DataSliceTransmitData : StateBase
    {
        /// <summary>
        /// Null until filled from a received block.
        /// </summary>
        public byte[] _content = null;

        public UInt16 _blockNum = 0;
    }

    public class DataSliceTransmitRequest : CommandDataBase
    {
        public UInt16 _blockNum = 0;

        public byte[] _blockContent = null;

        public UInt32 _targetID = 0;

        public DataSliceTransmitRequest(UInt16 blockNum, byte[] blockContent, UInt32 targetID)
        {
            _blockNum = blockNum;
            _blockContent = blockContent;
            _targetID = targetID;
        }
    }
}
