namespace DorraRo
{
	/// <summary>
	/// Speaker Enable Disable Request Data
	/// </summary>
	public class SpeakerEnableDisableRequest : CommandDataBase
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
