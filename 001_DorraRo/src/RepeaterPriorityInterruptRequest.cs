namespace DorraRo
{
	/// <summary>
	/// 优先中断指定无线电请求数据
	/// </summary>
	public class RepeaterPriorityInterruptRequest : CommandDataBase
	{
		/// <summary>
		/// 目标无线电id
		/// </summary>
		public uint _targetID;
		/// <summary>
		/// 发起中断的无线电id
		/// </summary>
		public uint _sourceID;
		/// <summary>
		/// 呼叫类型
		/// </summary>
		public CallType _callType;

	}
}
