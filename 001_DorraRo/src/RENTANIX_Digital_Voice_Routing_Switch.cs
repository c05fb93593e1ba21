/*
 * Request that sets where digital voice is routed and in which PCM direction, with routing closed
 * by default.
 */
namespace DorraRo
{
    public class DigitalVoiceRoutingSwitchRequest : CommandDataBase
    {
        public PCM_Direction _direction = PCM_Direction.UP_TO_DOWN;

        public OB_ROUTE _route = OB_ROUTE.OBROUTE_CLOSE;
    }

    public enum OB_ROUTE : int
    {
        OBROUTE_CLOSE = 0,                                                                            //关闭路由

        /// <summary>
        /// Values 1 to 3 cover receiving, speaker output, or both together.
        /// </summary>
        OBROUTE_REVICE = 1,                                                                           //接收路由（单播呼叫或广播呼叫）

        OBROUTE_OUTPUT_SPK = 2,                                                                       //喇叭输出

        OBROUTE_RECIEVE_OUTPUT = 3,                                                                   //接收并输出（单播呼叫或广播呼叫）

        /// <summary>
        /// Values 4 to 6 are the PC routes.
        /// </summary>
        ROUTE_PC_AXD = 4,

        ROUTE_PC_UART = 5,

        ROUTE_PC = 6
    }
}
