/*
 * State payload reporting a work-order data refresh result, with request, party, time and code
 * fields.
 */
namespace DorraRo
{
    /// <summary>
    /// WorkOrderDataRefresh
    /// </summary>
    public class WorkOrdersUpdateDataState : StateBase
    {
        public uint                     _requestID;    ///< 未解释
        public uint                     _destID;       ///< 操作ID
        public uint                     _srcID;        ///< 操作发出源ID
        public uint                     _time;         ///<  发出服务器的时间
        public uint                     _code;         ///< 服务器产生的信令号码值

        /// <summary>
		/// 数据刷新操作结果
		/// </summary>
		public enum WorkOrdersResult
		{
			Success = 0x00,
			Source_Send_Failure,
			Target_Upate_Failure,
			No_ACK_From_Target,
			Reserved = 0xFF
		} 
        /// <summary>
        /// Held as a raw byte, not as WorkOrdersResult; cast it to compare, since every enum value
        /// fits in a byte.
        /// </summary>
        public byte _result;

        public byte _failedcode;       ///< 失败错误码
    }
}
