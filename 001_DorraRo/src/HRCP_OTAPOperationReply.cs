/*
 * Operation reply giving the list type, result, error code and a 16-bit error address.
 */
using System;

namespace DorraRo
{
    public class HRCP_OTAPOperationReply : HRCP_OTAPReplyBase
    {
        public _list1Type _enumList1Type;

        public _QryResult _enumResult;

        public UInt16 _usErrorAddr;

        public _ErrorCode _enumErrorCode;
    }
}
