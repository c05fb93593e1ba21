namespace DorraRo
{
    /// <summary>
    /// ServiceStatusEvent Data
    /// </summary>
    public class ServiceStatusEvent : StateBase
    {
        /// <summary>
        /// Broadcast Status Enum
        /// </summary>
        public enum BroadcastStatusClr
        {
            /// <summary>
            /// STATUS_IDLE is 0, so a new event defaults to idle.
            /// </summary>
            STATUS_XPT_BUSY = 10,
            STATUS_XPT_FREE = 9,
            STATUS_REPEATER_INTERRUPT = 8,
            STATUS_REPEATER_TOT = 7,
            STATUS_REPEATER_WAIT_ACK = 6,
            STATUS_REPEATER_END = 5,
            STATUS_REPEATER_HANG_TIME = 4,
            STATUS_REPEATER_PPT_TX = 3,
            STATUS_REPEATERING_LOCAL = 2,
            STATUS_REPEATERING_IP = 1,
            STATUS_IDLE = 0
        };
        /// <summary>
        /// Broadcast container type Enum
        /// </summary>
        public enum BroadcastTypeClr
        {
            /// <summary>
            /// TYPE_VOIVE is spelled as it stands; TYPE_NONE, 0, is the default.
            /// </summary>
            TYPE_XPT_CHANNEL = 7,
            TYPE_SUPPLEMENTARY = 6,
            /// <summary>
            /// These types follow the ServiceType names, but the numbers do not match: LP is 3 here
            /// and 1 there.
            /// </summary>
            TYPE_TP = 5,
            TYPE_RRS = 4,
            TYPE_LP = 3,
            TYPE_TMP = 2,
            TYPE_VOIVE = 1,
            TYPE_NONE = 0
        };

        /// <summary>
        /// current channel id
        /// </summary>
        public uint _channelID;
        /// <summary>
        /// broadcast status
        /// </summary>
        public BroadcastStatusClr _channelStatus;
        /// <summary>
        /// broadcast container type
        /// </summary>
        public BroadcastTypeClr _serverType;
    }
}
