/*
 * Over-the-air configuration request from a source to a target that adds, modifies or deletes call
 * entries; the call type, config type, length and description fields appear once on the request
 * and again on each ConfigurationData entry.
 */
using System;

namespace DorraRo
{
    public class OverTheAirConfigRequest : CommandDataBase
    {
        public class CallDescription
        {
            public String _descriptionAlias;
            public UInt32 _callID;
        }

        public class ConfigurationData
        {
            public AirConfigCallType _callType;
            public ConfigType _configType;
            public byte _dataLen;
            public UInt32 _description;
            public String _descriptionAlias;
            public SlotType _descriptionSlot;
            /// <summary>
            /// Readonly and created together with the entry, so it is never null on a new entry and
            /// only its fields can change.
            /// </summary>
            public readonly CallDescription _descriptionCall = new CallDescription();
        }
        
        public UInt32 _targetID;
        public UInt32 _sourceID;
        public AirConfigCallType _callType;
        public ConfigType _configType;
        public byte _dataLen;
        public String _descriptionAlias;
        public UInt32 _description;
        public SlotType _descriptionSlot;
        public ConfigurationData[] _configurationDatas;
        public byte _count;
    }

    public enum AirConfigCallType
    {
        PRIVATE = 0,
        GROUP = 1,
        ALL = 2
    }

    public enum ConfigType
    {
        ADD = 0,
        MODIFY = 1,
        DELETE = 2
    }
}
