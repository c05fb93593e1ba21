/*
 * Flat set of emergency-system settings: alias, type, mode, contact, retry and timing bytes, and
 * _select toggles.
 */
namespace DorraRo
{
	/// <summary>
	/// 传统非中继紧急系统列表项 Over the Air Config OTAP Message
	/// </summary>
	public class XPTEmergencySystemPayLoad : otapListPayLoad
	{
		public string _pXPTEmergancyAlias;
		public _emergencyType _enumEmergencyType;
		public _emergencyMode _enumEmergencyMode;
		public string _pEmergencyContact;
		/// <summary>
		/// This field and the three later byte fields each hold 0 to 255.
		/// </summary>
		public byte _ucAlarmRetries;
		public _select _enumAlarmCall;
		public _select _enumPriorityInterrupt;
		public _select _enumSendEmgExitMessage;
		public byte _ucVoiceCycles;
		public byte _ucHotMicDuration;
		public byte _ucTXIntervalDuration;
		public _select _enumGPSSendOnEmergency;
	}
}
