namespace DorraRo
{
	/// <summary>
	/// Quick GPS Reporting Answer Data
	/// </summary>
	public class QuickGPSReportingAnswer : StateBase
	{
		/// <summary>
		/// Tells whether the answer is for a start or a stop request.
		/// </summary>
		public bool _isStart;

	}
}
