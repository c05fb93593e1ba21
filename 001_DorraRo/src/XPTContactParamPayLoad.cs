namespace DorraRo
{
	/// <summary>
	/// 语音外线列表项 Over the Air Config OTAP Message
	/// </summary>
	public class XPTContactParamPayLoad : otapListPayLoad
	{
		public string _pCallAlias;
		public uint _unCallID;
		/// <summary>
		/// 参数标识
		/// </summary>
		public EnumParamType _ParamType;

		/// <summary>
		/// Values start at 1.
		/// </summary>
		public enum EnumParamType
		{
			ContactAlias = 1,
			ContactSiteID = 2
		}
	}
}
