namespace DorraRo
{
	/// <summary>
	/// 呼叫类型
	/// </summary>
	public enum RemoteControlCallType
	{
		/// <summary>
		/// The default value 0 means a private call.
		/// </summary>
		GROUP_CALL = 1,
		PRIVATE_CALL = 0
	}

}
