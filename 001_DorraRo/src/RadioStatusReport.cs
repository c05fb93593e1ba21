namespace DorraRo
{
	/// <summary>
	/// 无线电状态配置参数包
	/// </summary>
	public class RadioStatusReport : StateBase
	{
		/// <summary>
		/// 无线电状态配置包含的目标项
		/// </summary>
		public RadioStatusConfigureTarget _target;
	}
}
