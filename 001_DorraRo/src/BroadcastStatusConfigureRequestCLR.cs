/*
 * Request payloads that open or close broadcast TX or RX status, in an analog raw-byte form and in
 * a typed list form.
 */
using System;

namespace DorraRo
{
    public class AnalogBroadcastStatusConfigureRequest : CommandDataBase
    {
        public Byte _target;
        public Byte _operation;
    }


    public class BroadcastStatusConfigureRequest : CommandDataBase
    {
        public class Config
        {
            public BroadcastStausConfigureOperation operation;
            public BroadcastStausConfigureTarget target;
        }

        public Config[] _config;
        /// <summary>
        /// Held apart from the array's own length, and as a byte it cannot exceed 255.
        /// </summary>
        public byte _count;
    }

    public enum BroadcastStausConfigureOperation
    {
        CLOSE = 0,
        OPEN = 1
    }

    public enum BroadcastStausConfigureTarget
    {
        TX_STATUS = 0,
        RX_STATUS = 1
    }
}
