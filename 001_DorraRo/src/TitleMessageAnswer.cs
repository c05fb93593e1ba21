namespace DorraRo
{
    /// <summary>
    /// TitleMessageAnswer
    /// </summary>
    public class TitleMessageAnswer : StateBase
    {
        /// <summary>
        /// 发送标题栏消息请求源
        /// </summary>
        public RCPResultCode _source;
    }
}
