/*
 * Replies to first-level OTAP list queries for aliases, full content or node count, each with list
 * type, result and error code.
 */
using System;

namespace DorraRo
{
    public class HRCP_OTAPList1TypeAliasQueryReply : HRCP_OTAPReplyBase
    {
        public _list1Type _enumList1Type;

        public _QryResult _enumResult;

        public _ErrorCode _enumErrorCode;

        /// <summary>
        /// The alias and content replies carry both a 16-bit total and a byte node count.
        /// </summary>
        public UInt16 _usTotalNum;

        public byte _ucNodeNum;

        public string[] _listAlias;
    }

    public class HRCP_OTAPList1TypeContentQueryReply : HRCP_OTAPReplyBase
    {
        public _list1Type _enumList1Type;

        public _QryResult _enumResult;

        public _ErrorCode _enumErrorCode;

        public UInt16 _usTotalNum;

        public byte _ucNodeNum;

        public otapListPayLoad[] _listPayLoad;
    }

    public class HRCP_OTAPList1TypeLengthQueryReply : HRCP_OTAPReplyBase
    {
        /// <summary>
        /// Named _enumListType here rather than _enumList1Type as in the other replies.
        /// </summary>
        public _list1Type _enumListType;

        public _QryResult _enumResult;

        public _ErrorCode _enumErrorCode;

        public UInt16 _usNodeSum;
    }
}
