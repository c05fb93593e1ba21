namespace DorraRo
{
	/// <summary>
	/// Personal computer flag
	/// </summary>
	public enum PCFlag
	{
		/// <summary>
		/// send by telemetry application
		/// </summary>
		SEND_BY_TELEMETRY_APPLICATION = 1,
		/// <summary>
		/// send by radio
		/// </summary>
		SEND_BY_RADIO = 0
	}

}
