namespace DorraRo
{
	/// <summary>
	/// Request附带的超时类型
	/// </summary>
	public enum TimeoutType
	{
		/// <summary>
		/// 接收DispatcherStation返回的Status超时
		/// </summary>
		RECEIVE_STATUS_FROM_DISPATCHER_STATION = 0,
		/// <summary>
		/// 接收目标radio的Ack超时
		/// </summary>
		RECEIVE_ACK_FROM_TARGET_RADIO,
	}
}
