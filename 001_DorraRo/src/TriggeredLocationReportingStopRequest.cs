namespace DorraRo
{
	/// <summary>
	/// Triggered Location Reporting Stop Request Data
	/// </summary>
	public class TriggeredLocationReportingStopRequest : CommandDataBase
	{
		/// <summary>
		/// Radio whose reporting stops.
		/// </summary>
		public uint _radioID;
	}
}
