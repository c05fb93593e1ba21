namespace DorraRo
{
	/// <summary>
	/// 漫游列表项 Over the Air Config OTAP Message
	/// </summary>
	public class RoamListPayLoad : otapListPayLoad
	{
		/// <summary>
		/// Roam list alias name.
		/// </summary>
		public string _pRoamListAlias;
		/// <summary>
		/// RSSI门限,HEX
		/// </summary>
		public byte _ucRSSIThreashold;
		public _select _enumActiveSiteRoam;
		public _select _enumReturnToSelectedChannel;
		public _select _enumFollowMasterSiteConfig;
		public _select _enumRoamingStay;
		/// <summary>
		/// RSSI偏移
		/// </summary>
		public byte _ucRSSIOffset;
		/// <summary>
		/// _ucRoamMemberAliasTotal and _ucRoamMemberAliasCount are stored on their own; neither is
		/// checked against the member array length.
		/// </summary>
		public byte _ucIntervalTimes;
		public byte _ucRoamMemberAliasTotal;
		public byte _ucRoamMemberAliasCount;
		public string[] _plistRomaMemberAlias;
	}
}
