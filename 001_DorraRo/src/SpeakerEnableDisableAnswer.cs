namespace DorraRo
{
	/// <summary>
	/// Speaker Enable Disable Answer Data
	/// </summary>
	public class SpeakerEnableDisableAnswer : StateBase
	{
		/// <summary>
		/// 对象类型
		/// </summary>
		public SpeakerEnableDisableTarget _target;
		/// <summary>
		/// 操作类型
		/// </summary>
		public SpeakerEnableDisableOperation _operation;

	}
}
