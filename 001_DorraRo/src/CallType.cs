/*
 * Call kinds carried in reports; no member has the value 9 or 10, so the codes jump from
 * PRIORITY_ALL at 8 to CALL_ALERT at 11.
 */
namespace DorraRo
{
    public enum CallType
    {
        PRIVATE = 0,
        GROUP = 1,
        ALL = 2,
        EMERGENCY_GROUP = 3,
        REMOTE_MONITOR = 4,
        EMERGENCY_ALARM = 5,
        PRIORITY_PPRIVATE = 6,
        PRIORITY_GROUP = 7,
        PRIORITY_ALL = 8,
        CALL_ALERT = 11,
        EMERGENCY_ALARM_CANCLE = 12,
        RADIO_CHECK = 13,
        RADIO_ENABLE = 14,
        RADIO_DISABLE = 15,
        FULL_DUPLEX_CALL = 16
    }
}
