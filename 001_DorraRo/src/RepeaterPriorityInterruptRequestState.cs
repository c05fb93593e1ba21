/*
 * State echoing target, source and call type; the call type is held as an int.
 */
namespace DorraRo
{
	/// <summary>
	/// 优先中断指定无线电请求状态
	/// </summary>
	public class RepeaterPriorityInterruptRequestState : StateBase
	{
		public uint _targetID;
		public uint _sourceID;
		public int _callType;
	}
}
