namespace DorraRo
{
	/// <summary>
	/// 远程控制VIO操作类型
	/// </summary>
	public enum RemoteControlVIOOperation : int
	{
		/// <summary>
		/// 无效电平
		/// </summary>
		SET_INEFFECTIVE_LEVEL= 0,	
		/// <summary>
		/// 有效电平
		/// </summary>
		SET_EFFECTIVE_LEVEL,	
		/// <summary>
		/// 反转电平
		/// </summary>
		REVERSE_LEVEL,
		/// <summary>
		/// 输出脉冲
		/// </summary>
		OUTPUT_ONE_PULSE
	}
}
