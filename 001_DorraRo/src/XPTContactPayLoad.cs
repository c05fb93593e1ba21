namespace DorraRo
{
	/// <summary>
	/// 语音外线列表项 Over the Air Config OTAP Message
	/// </summary>
	public class XPTContactPayLoad : otapListPayLoad
	{
		public string _pCallAlias;
		public _callType _enumCallType;
		/// <summary>
		/// The ID is used together with the call type.
		/// </summary>
		public uint _unCallID;
	}
}
