namespace DorraRo
{
	/// <summary>
	/// 禁止或允许
	/// </summary>
	public enum SpeakerEnableDisableOperation
	{
		/// <summary>
		/// ENABLE is 0, so a new request defaults to enable.
		/// </summary>
		ENABLE = 0,
		DISABLE
	}
}
