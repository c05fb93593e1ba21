namespace DorraRo
{
    /// <summary>
    /// 无线电消息查询
    /// </summary>
    public class RadioMessageQueryAnswer : StateBase
    {
        /// <summary>
        /// 消息查询目标项
        /// </summary>
        public RadioMessageTarget _target;
        /// <summary>
        /// 无线电附属消息
        /// </summary>
        public byte[] _radioInfo;
    }
}
