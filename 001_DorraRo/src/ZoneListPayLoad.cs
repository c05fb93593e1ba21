namespace DorraRo
{
	/// <summary>
	/// Zone列表项 Over the Air Config OTAP Message
	/// </summary>
	public class ZoneListPayLoad : otapListPayLoad
	{
		public string _pZoneAlias;
		public ushort _usZoneAliasTotal;
		public ushort _usZoneAliasCount;
		/// <summary>
		/// Channel types go in a byte array beside the member list.
		/// </summary>
		public string[] _plistChannelmember;
		public byte[] _ucChannelType;
	}
}
