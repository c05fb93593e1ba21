/*
 * Command payload holding the time window, interval and step settings for quick GPS reporting.
 */
using System;


namespace DorraRo
{
	/// <summary>
	/// Quick GPS Reporting Request Data
	/// </summary>
	public class QuickGPSReportingRequest : CommandDataBase
	{
		public DateTime _startTime;
		public DateTime _endTime;
		public uint _interval;
		public ushort _step;
		/// <summary>
		/// Stored as a byte, so it holds 0 to 255.
		/// </summary>
		public byte _channelUsePercentage;
		public ushort _sendOrder;

		public bool _isStart;
		public uint _radioID;
		

	}
}
