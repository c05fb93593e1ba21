namespace DorraRo
{
	/// <summary>
	/// Site 语音参数项 Over the Air Config OTAP Message
	/// </summary>
	public class SiteVoiceParamPayLoad : otapListPayLoad
	{
		public string _pAlias;
		public byte _ucSiteID;
		public EnumParamType _ParamType;

		/// <summary>
		/// Values start at 1.
		/// </summary>
		public enum EnumParamType
		{
			PriorityCH = 3,
			SiteID = 2,
			SiteVoiceAlias = 1
		}

	}
}
