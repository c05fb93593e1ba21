/*
 * Reply to an OTAP end command, giving a result and an error code.
 */
namespace DorraRo
{
    public class HRCP_OTAPEndReply : HRCP_OTAPReplyBase
    {
        public _QryResult _enumResult;

        public _ErrorCode _enumErrorCode;
    }
}
