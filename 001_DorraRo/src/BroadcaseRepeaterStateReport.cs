/*
 * Holds one repeater state report on top of StateBase, adding enums for mode, status and traffic
 * type, the call type, and two radio IDs.
 */
using System;

namespace DorraRo
{
    public class BroadcaseRepeaterStateReport : StateBase
    {
        public enum Mode
        {
            NORMAL = 0,
            SELECTIVE = 1
        }

        public enum Status
        {
            LOCAL_REPEATING = 0,
            LOCAL_HANG_TIME = 1,
            IP_REPEATING = 2,
            IP_HANG_TIME = 3,
            CHANNEL_HANG_TIME = 4,
            SLEEP = 5,

            /// <summary>
            /// Codes 6 to 10 and codes 11 to 15 list the same five PTT phases, remote first and
            /// then local, so each local code is its remote code plus five (REMOTE_PTT_TX 6 pairs
            /// with LOCAL_PTT_TX 11).
            /// </summary>
            REMOTE_PTT_TX = 6,
            REMOTE_PTT_HANG_TIME = 7,
            REMOTE_PTT_TX_END = 8,
            REMOTE_PTT_WAIT_ACK = 9,
            REMOTE_PTT_TOT = 10,
            LOCAL_PTT_TX = 11,
            LOCAL_PTT_HANG_TIME = 12,
            LOCAL_PTT_TX_END = 13,
            LOCAL_PTT_WAIT_ACK = 14,
            LOCAL_PTT_TOT = 15
        }

        public enum Type
        {
            NONE = 0,
            VOICE = 1,
            TMP = 2,
            LP = 3,
            RRS = 4,
            TP = 5,

            SUPPLEMENTARY = 6
        }

        public Mode _mode;
        public Status _status;
        public Type _type;
        public CallType _callType;
        public UInt32 _targatID;
        public UInt32 _senderID;
    }
}
