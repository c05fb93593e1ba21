namespace DorraRo
{
	/// <summary>
	/// Values run from 0 to 10; the default value 0 means UNAVAILABLE.
	/// </summary>
	public enum ProcessType
	{
		EMERGENCY_END = 10,
        EMERGENCY_CALL_TX = 9,
        EMERGENCY_STAY = 8,
        EMERGENCY_ALARM_TX = 7,
        TOT_PRE_ALERT = 6,
        TOT = 5,
        CALL_FAIL = 4,
        CALL_END = 3,
        HANG_TIME = 2,
        /// <summary>
        /// RX, TX ,call setup or hang time
        /// </summary>
        VOICE_TX_OR_RX = 1,
        UNAVAILABLE = 0
	}
}
