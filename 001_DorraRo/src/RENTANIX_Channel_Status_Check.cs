/*
 * Request to read one channel status item, where the target enum picks which, from full channel
 * status and parameters through to carrier status.
 */
namespace DorraRo
{
    public class ChannelStatusCheckRequest : CommandDataBase
    {
        /// <summary>
        /// Defaults to reading everything, which is target 0.
        /// </summary>
        public ChannelStatusTarget _target = ChannelStatusTarget.STATUS_AND_PARAM_OF_CHANNEL;

        public StatusValueType _valueType = StatusValueType.READ;
    }

    public enum ChannelStatusTarget : int
    {
        STATUS_AND_PARAM_OF_CHANNEL = 0,

        SQUELCH_LEVAL = 1,

        CTCSS_CDCSS_MATCH_STATUS = 2,

        POWER_LEVEL = 3,

        TX_FREQUENCY = 4,

        RX_FREQUENCY = 5,

        TX_ALLOW = 6,

        CHANNEL_MODE = 7,

        TALK_AROUND_STATUS = 8,

        RSSI = 9,

        CARRIER_STATUS = 10,
    }
}
