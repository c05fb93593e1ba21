/*
 * Request for current channel info, and the answer with channel type, zone index and alias.
 */
using System;

namespace DorraRo
{
    public class GetCurrentChannelInforAnswer : StateBase
    {
        public ChannelType _channeltype = ChannelType.AA;

        public UInt16 _zoneIndex = 0;

        public string _alias = null;
    }

    public class GetCurrentChannelInforRequest : CommandDataBase
    {
        public byte[] _reserved;
    }

    /// <summary>
    /// Has a single member, AA, value 0, which is also the default.
    /// </summary>
    public enum ChannelType
    {
        AA = 0
    }
}
