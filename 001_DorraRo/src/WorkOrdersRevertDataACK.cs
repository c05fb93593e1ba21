namespace DorraRo
{
    /// <summary>
    /// Success is 0; Reserved jumps to 0xFF.
    /// </summary>
    public enum WorkOrdersRervertDataResult
    {
        Success = 0x00,
        Source_Send_Failure,
        Target_Upate_Failure,
        No_ACK_From_Target,
        Reserved = 0xFF
    }
    
    /// <summary>
    /// WorkOrderDataRevert
    /// </summary>
    public class WorkOrdersRevertDataACK : CommandDataBase 
    {
	    /// <summary>
	    ///  未解释
	    /// </summary>
	    public uint                     _requestID;
	    /// <summary>
	    /// 操作ID
	    /// </summary>
	    public uint                     _destID;
	    /// <summary>
	    /// 操作发出源ID
	    /// </summary>
	    public uint                     _srcID;
	    /// <summary>
	    /// 发出服务器的时间
	    /// </summary>
	    public uint                     _time;
	    /// <summary>
	    /// 服务器产生的信令号码值
	    /// </summary>
	    public uint                     _code;
	    /// <summary>
	    /// 回退是否成功
	    /// </summary>
	    public WorkOrdersRervertDataResult       _result;
	    /// <summary>
	    /// 失败错误码
	    /// </summary>
	    public byte                     _failedcode;
	    /// <summary>
	    /// 数据回退的无线电的Id
	    /// </summary>
	    public uint                     _targetID;
        
    }
}
