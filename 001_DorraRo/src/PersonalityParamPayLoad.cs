namespace DorraRo
{
	/// <summary>
	/// 个性化参数列表项 Over the Air Config OTAP Message
	/// </summary>
	public class PersonalityParamPayLoad : otapListPayLoad
	{
		/// <summary>
		/// 当前参数类型,HEX
		/// </summary>
		public _paramType _enumParamType;
		/// <summary>
		/// A second name for the parameter type, stored beside the enum and not derived from it.
		/// </summary>
		public string _pTypeName;
		/// <summary>
		/// GPS模式
		/// </summary>
		public _GPSReportType _enumGPSReportType;
		public _select _enumRRS;
	}
}
