namespace DorraRo
{
	/// <summary>
	/// Option改动后的Site,Zone,Rxgroup参数项 Over the Air Config OTAP Message
	/// </summary>
	public class SiteOrZoneOrRxgGroupParamPayLoad : otapListPayLoad
	{
		public string _pAlias;
		public EnumParamType _ParamType;

		/// <summary>
		/// Only Alias exists, so the default value 0 is unnamed.
		/// </summary>
		public enum EnumParamType
		{
			Alias = 1
		}
	}
}
