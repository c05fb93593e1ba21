namespace DorraRo
{
	/// <summary>
	/// Remote Control Answer Data
	/// </summary>
	public class RemoteControlAnswer : StateBase
	{
		/// <summary>
		/// 呼叫类型
		/// </summary>
		public RemoteControlCallType _callType;
		/// <summary>
		/// VIO选择器
		/// </summary>
		public byte _vioSelect;
	}
}
