/*
 * Request for the channel count of a zone number, and its answer.
 */
using System;

namespace DorraRo
{
    public class GetChannelNumberOfZoneAnswer : StateBase
    {
        public UInt16 _channelNumber = 0;
    }

    public class GetChannelNumberOfZoneRequest : CommandDataBase
    {
        public UInt16 _zoneNum = 0;
    }
}
