/*
 * Result codes for an over-the-air configuration attempt, where zero means success.
 */
namespace DorraRo
{
    public enum AirConfigResult
    {
        CONFIG_SUCESS = 0,
        SOURCE_SEND_FAIL = 1,
        TARGET_CONFIG_FAIL = 2,
        NO_ACK_FROM_TARGET = 3,
        DATA_FORMATE_ERROR = 4
    }
}
