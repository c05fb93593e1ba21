using System;

namespace TMS
{
    public enum MessageType
    {
        Private_Message,
        Group_Message,
        Unknown
    }

    /// <summary>
    /// One message record for display and sending, combining its time, sender, target contact,
    /// text, type and result.
    /// </summary>
    public class MessageInfo
    {
        /// <summary>
        /// 信息编号
        /// </summary>
        public String Index { set; get; }

        /// <summary>
        /// 信息时间
        /// </summary>
        public DateTime Date_Time { set; get; }

        /// <summary>
        /// 时间显示 格式化
        /// </summary>
        public String DateTimeString { set; get; }

        /// <summary>
        /// 信息发送时指定的发送名称
        /// </summary>
        public String Sender { set; get; }

        /// <summary>
        /// 发送的组ID
        /// </summary>
        public int ContactID { set; get; }

        /// <summary>
        /// 配置信息时输入的Contact
        /// </summary>
        public string Contact { get; set; }

        /// <summary>
        /// 信息内容
        /// </summary>
        public string Content { set; get; }

        /// <summary>
        /// 信息类型
        /// </summary>
        public MessageType MessageType { set; get; }

        /// <summary>
        /// 信息发送结果
        /// </summary>
        public string Result { set; get; }

        /// <summary>
        /// 是否立即发送
        /// True：立即发送
        /// False：编辑文本框自动发送
        /// </summary>
        public bool IsSendNow { set; get; }

    }
}
