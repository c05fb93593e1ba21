namespace DorraRo
{
	/// <summary>
	/// 传统站点列表项 Over the Air Config OTAP Message
	/// </summary>
	public class XPTSiteVoiceListPayLoad : otapListPayLoad
	{
		public string _pSiteVoiceListAlias;
		public string _pPriorityCH;
		public byte _ucSiteID;
		/// <summary>
		/// Total and count are kept beside the alias array.
		/// </summary>
		public byte _ucChannelAliasTotal;
		public byte _ucChannelAliasCount;
		public string[] _plistChannelAlias;
	}
}
