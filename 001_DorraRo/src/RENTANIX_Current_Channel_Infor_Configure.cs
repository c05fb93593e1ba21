/*
 * Request that turns automatic reporting of channel information after a channel switch on or off,
 * with its common-result answer.
 */
namespace DorraRo
{
    public class CurrentChannelInforConfigureAnswer : StateBase
    {
        public CommonResult _result;
    }

    public class CurrentChannelInforConfigureRequest : CommandDataBase
    {
        public CurrentChannelInforConfigureOpeartionEnum _operation = CurrentChannelInforConfigureOpeartionEnum.Not_Notify;
        public byte[] _reserved;
    }

    public enum CurrentChannelInforConfigureOpeartionEnum : int
    {
        Not_Notify = 0,                                                                               //不主动上报当前信道信息     (默认)

        Notify = 1,                                                                                   //切换信道后主动上报信道信息，包含所在的区号、信道别名、当前信道类型

        /// <summary>
        /// 0xFF marks reserved, apart from the 0 and 1 operations.
        /// </summary>
        Reserve = 0xFF
    }
}
