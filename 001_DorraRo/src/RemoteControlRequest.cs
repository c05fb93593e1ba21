namespace DorraRo
{
	/// <summary>
	/// Remote Control Request Data
	/// </summary>
	public class RemoteControlRequest : CommandDataBase
	{
		/// <summary>
		/// 呼叫类型
		/// </summary>
		public RemoteControlCallType _callType;
		/// <summary>
		/// 操作类型
		/// </summary>
		public RemoteControlVIOOperation _operation;
		/// <summary>
		/// VIO选择器
		/// </summary>
		public byte _vioSelect;
		/// <summary>
		/// 组或无线电id
		/// </summary>
		public uint _targetID;

	}
}
