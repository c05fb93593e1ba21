/*
 * Identifies one changed radio status per value.
 */
namespace DorraRo
{
	/// <summary>
	/// 无线电状态配置包含的目标项
	/// </summary>
	public enum RadioStatusConfigureTarget
	{
		/// <summary>
		/// Values run consecutively from 0 to 14 rather than as bit flags, so OR-ing them fails:
		/// 1|2 yields 3, which is CTC_CDC_MATCH_STATUS_CHANGE.
		/// </summary>
		MAN_DOWN_STATUS_CHANGE			= 14,
		BATTERY_SAVE_STATUS_CHANGE			= 13,
		CARRIER_MATCH_STATUS_CHANGE			= 12,
		RSSI_CHANGE			= 11,
		SCAN_ON_OFF			= 10,
		EMERGENCY_ON_OFF 	= 9,
		H_L_POWER_LEVEL_CHANGE  = 8,
		TALK_AROUND_ON_OFF 		= 7,
		CHANNEL_CHANGE			= 6,
		ZONE_CHANGE			= 5,
		VOLUME_CHANGE		= 4,
		CTC_CDC_MATCH_STATUS_CHANGE		= 3,
		SQUELCH_MATCH_STATUS_CHANGE		= 2,
		SPK_ON_OFF_CHANGE		= 1,
		NONE					= 0
	}
}
