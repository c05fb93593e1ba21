/*
 * StateBase gives every state report an Int32 _result, and the derived classes add a channel state
 * answer with target and value pairs, an extended status report with VIO entries, and a work order
 * revert status.
 */
using System;

namespace DorraRo
{
    public class StateBase
    {
        public Int32 _result;
    }

    public class ChannelStateCheckAnswer : StateBase 
    {
        public class Result
        {

            public ChannelStatusTarget target;
            public UInt32 value;
        }

        /// <summary>
        /// A byte count kept beside the list, so at most 255 entries can be stated.
        /// </summary>
        public Byte _count;
        public Result[] _resultList;
    }

    public class ExtendedStatusReport : StateBase
    {
        public class VIOStatus
        {
            public Byte result;
            public String message;
        }

        public PCFlag _pcFlag;
        public Byte   _vioSelect;
        public VIOStatus[] _vioStatus;              //按位进行确定含有几个数据
    }

    public class WorkOrdersRevertDataRequestStatus : StateBase
    {
        public class RevertData
        {
            public UInt32 Time;
            public UInt32 Code;
            public UInt16 StatusCode;
            public UInt16 PlusLength;
            public String InfoPlus; 
        }
      
        /// <summary>
        /// Hides StateBase's Int32 _result, so code that reads through a StateBase reference sees
        /// the other field.
        /// </summary>
        public CommonResult _result;
        public UInt32 _requestId;
        public UInt32 _srcIP;
        public UInt32 _destIP;
        public RevertData _revertData;

    }
}
