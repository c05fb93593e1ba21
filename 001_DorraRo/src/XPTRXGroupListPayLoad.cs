namespace DorraRo
{
	/// <summary>
	/// 传统模式接收组列表项 Over the Air Config OTAP Message
	/// </summary>
	public class XPTRXGroupListPayLoad : otapListPayLoad
	{
		public string _pRxgroupAlias;
		/// <summary>
		/// Total and count are kept apart from the member array length.
		/// </summary>
		public byte _ucRxgroupmemberTotal;
		public byte _ucRxgroupmemberCount;
		public string[] _plistRxgroupmember;
	}
}
