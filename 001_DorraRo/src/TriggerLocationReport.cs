namespace DorraRo
{
	/// <summary>
	/// 触发式GPS报告
	/// </summary>
	public class TriggerLocationReport : GPSDataReport
	{
		/// <summary>
		/// Time left on triggered reporting.
		/// </summary>
		public ulong _timeRemaining;
	}

	/// <summary>
	/// Base of the location reports that carry a GPS fix.
	/// </summary>
	public class GPSDataReport : StateBase
	{
		public GPSData _gpsData;
	}
}
