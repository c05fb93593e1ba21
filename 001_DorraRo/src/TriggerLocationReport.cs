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
}
