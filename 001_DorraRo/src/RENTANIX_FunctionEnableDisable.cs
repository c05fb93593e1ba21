/*
 * Request to switch the emergency call or scan function on or off, and an answer naming a target.
 */
namespace DorraRo
{
    public class FunctionEnableDisableAnswer : StateBase
    {
        public FunctionEnableDisableTarget _target;
    }

    public class FunctionEnableDisableRequest : CommandDataBase
    {
        /// <summary>
        /// With the defaults, the request asks to turn emergency calling off.
        /// </summary>
        public FunctionEnableDisableTarget _target = FunctionEnableDisableTarget.EMERGENCY_ON_OFF;               //默认值

        public FunctionEnableDisableOperation _operation = FunctionEnableDisableOperation.OFF;                  //默认值
    }

    public enum FunctionEnableDisableOperation : int
    {
        /// <summary>
        /// Off and failure share value 0, so an OFF value alone does not tell them apart.
        /// </summary>
        OFF = 0,                                                                                      //功能关闭，或执行不成功

        ON = 1,                                                                                       //功能启用

    }

    public enum FunctionEnableDisableTarget : int
    {
        EMERGENCY_ON_OFF = 0,                                                                         //紧急呼叫的启用和关闭

        /// <summary>
        /// Only two targets exist, 0 and 1, so any other value has no named meaning.
        /// </summary>
        SCAN_ON_OFF = 1,                                                                              //C+S（选呼+扫描）的启动和关闭
    }
}
