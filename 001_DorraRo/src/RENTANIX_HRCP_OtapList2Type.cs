/*
 * Replies to second-level OTAP list queries, like the first-level replies but also naming the
 * parent list and the second-level list type.
 */
using System;

namespace DorraRo
{
    public class HRCP_OTAPList2TypeAliasQueryReply : HRCP_OTAPReplyBase
    {
        public _list1Type _enumList1Type;

        public string _pListName;

        public _list2Type _enumList2Type;

        public _QryResult _enumResult;

        public _ErrorCode _enumErrorCode;

        public UInt16 _usTotalNum;

        /// <summary>
        /// This byte count goes up to 255, beside a 16-bit total that can reach 65535.
        /// </summary>
        public byte _ucNodeNum;

        public string[] _listAlias;
    }

    public class HRCP_OTAPList2TypeContentQueryReply : HRCP_OTAPReplyBase
    {
        public _list1Type _enumList1Type;

        public string _pListName;

        public _list2Type _enumList2Type;

        public _QryResult _enumResult;

        public _ErrorCode _enumErrorCode;

        public UInt16 _usTotalNum;

        public byte _ucNodeNum;

        public otapListPayLoad[] _listPayLoad;
    }

    public class HRCP_OTAPList2TypeLengthQueryReply : HRCP_OTAPReplyBase
    {
        public _list1Type _enumList1Type;

        /// <summary>
        /// The parent list name, paired with the second-level type below.
        /// </summary>
        public string _pListName;

        public _list2Type _enumList2Type;

        public _QryResult _enumResult;

        public _ErrorCode _enumErrorCode;

        public UInt16 _usNodeSum;
    }
}
