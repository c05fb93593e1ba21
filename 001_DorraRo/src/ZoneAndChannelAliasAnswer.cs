namespace DorraRo
{
    /// <summary>
    /// ZoneAndChannelAliasAnswer
    /// </summary>
    public class ZoneAndChannelAliasAnswer : StateBase
    {
        /// <summary>
        /// Zone编号
        /// </summary>
        public byte _zoneNum;
        /// <summary>
        /// Zone别名
        /// </summary>
        public string _zoneAlias;
        /// <summary>
        /// Channel别名
        /// </summary>
        public string _channelAlias;
    }
}
