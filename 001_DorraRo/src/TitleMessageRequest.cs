namespace DorraRo
{
    /// <summary>
    /// TitleMessageRequest
    /// </summary>
    public class TitleMessageRequest : CommandDataBase
    {
        /// <summary>
        /// 呼叫类型
        /// </summary>
        public CallType _callType;
        /// <summary>
        /// 消息类型
        /// </summary>
        public byte _msgType;
        /// <summary>
        /// 消息内容
        /// </summary>
        public string _msgContent;
        /// <summary>
        /// 组或无线电id
        /// </summary>
        public uint _targetID;

        /// <summary>
        /// 呼叫类型
        /// </summary>
        public enum CallType
        {
            /// <summary>
            /// The default value 0 means a private call.
            /// </summary>
            CALLTYPE_GROUP = 1,
            CALLTYPE_PRIVATE = 0
        }
    }
}
