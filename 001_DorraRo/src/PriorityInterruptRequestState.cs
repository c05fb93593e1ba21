/*
 * Carries only a single uint beyond what StateBase supplies.
 */
namespace DorraRo
{
	/// <summary>
	/// 优先中断自身请求状态
	/// </summary>
	public class PriorityInterruptRequestState : StateBase
	{
        public uint _reservesed;      
	}
}
