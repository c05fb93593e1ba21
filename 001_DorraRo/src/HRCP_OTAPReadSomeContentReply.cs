/*
 * Reply to reading part of a named list, with result fields, a parameter count and an array of
 * parameter payloads.
 */
namespace DorraRo
{
    public class HRCP_OTAPReadSomeContentReply : HRCP_OTAPReplyBase
    {
        public _list1Type _enumList1Type;

        public string _pListName;

        public _QryResult _enumResult;

        public _ErrorCode _enumErrorCode;

        public byte _ucParamNum;

        public otapListPayLoad[] _listPayLoad;
    }
}
