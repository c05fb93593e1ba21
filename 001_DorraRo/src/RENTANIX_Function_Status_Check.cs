/*
 * Request to read whether emergency calling or scan is enabled, and an answer giving the target
 * and its on or off status.
 */
namespace DorraRo
{
    public class FunctionStatusCheckAnswer : StateBase
    {
        public FunctionStatusCheckTarget _target;                                                       //查询对象

        /// <summary>
        /// Defaults to OFF, so an answer that was never filled in reads as disabled.
        /// </summary>
        public FunctionStatus _status = FunctionStatus.OFF;                                             //状态
    }

    public class FunctionStatusCheckRequest : CommandDataBase
    {
        public FunctionStatusCheckTarget _target = FunctionStatusCheckTarget.EMERGENCY_FUNCTION;        //查询对象
    }

    /// <summary>
    /// Same 0 and 1 values as FunctionEnableDisableOperation, but 0 has no failure meaning here.
    /// </summary>
    public enum FunctionStatus : int
    {
        OFF = 0,                                                                                      //功能关闭

        ON = 1,                                                                                       //功能启用
    }

    public enum FunctionStatusCheckTarget : int
    {
        EMERGENCY_FUNCTION = 0,                                                                       //紧急呼叫

        SCAN_FUNCTION = 1,                                                                            //C+S（选呼+扫描）功能
    }
}
