/*
 * Generic OTAP reply carrying the list type, result and error code.
 */
namespace DorraRo
{
    public class HRCP_OTAPOtherReply : HRCP_OTAPReplyBase
    {
        public _list1Type _enumList1Type;

        public _QryResult _enumResult;

        public _ErrorCode _enumErrorCode;
    }
}
