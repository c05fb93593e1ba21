namespace DorraRo
{
	/// <summary>
	/// 传统中漫游列表项 Over the Air Config OTAP Message
	/// </summary>
	public class XPTRoamListPayLoad : otapListPayLoad
	{
		public string _pRoamListAlias;
		public _select _enumReturnToSelectedChannel;
		public _select _enumFollowMasterSiteConfig;
		/// <summary>
		/// RSSI 门限,HEX
		/// </summary>
		public byte _ucRSSIThreashold;
		public byte _ucRSSIOffset;
		public ushort _usIntervalTimes;
		/// <summary>
		/// The interval is a ushort here, while RoamListPayLoad uses a byte.
		/// </summary>
		public byte _ucRoamMemberAliasTotal;
		public byte _ucRoamMemberAliasCount;
		public string[] _plistRomaMemberAlias;
	}
}
