/*
 * Display configuration request from a source to a target, holding window and operation type pairs
 * and a separate byte count.
 */
using System;

namespace DorraRo
{
    public class DisplayInformationConfigureRequest : CommandDataBase
    {
        public class ConfigurationDisplayData
        {
            public byte _windowType;
            public byte _operationType;
        }

        public UInt32 _targetID;
        public UInt32 _sourceID;
        public ConfigurationDisplayData[] _configurationDispalayDatas;
        public byte _count;
    }
}
