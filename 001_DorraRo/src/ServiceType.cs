namespace DorraRo
{
	/// <summary>
	/// service name
	/// </summary>
	public enum ServiceType
	{
		/// <summary>
		/// RCP is 0 and is the default.
		/// </summary>
		DTP = 6,
		TP = 5,
		SYSTEM = 4,
		TMP = 3,
		RRS = 2,
		LP = 1,
		RCP = 0
	}
}
