/*
 * Lists RCP result codes as int values from 0 to 11, with OK as 0.
 */
namespace DorraRo
{
	public enum RCPResultCode : int
	{
		TX_DENY = 10,
		TOT_REKEY = 9,
		IGNTION_PTT_DISABLE = 8,
		NO_CONTACT = 7,
		REPEATER_WAKEUP_FAIL = 6,
		PRIVATE_CALL_NO_ACK = 5,
		PLL_UNLOCK = 4,
		LOW_BATTERY = 3,
		RX_ONLY = 2,
		CHANNEL_BUSY = 1,
		OK = 0,
		TX_INTERRUPTED = 11,
	}
}
