namespace DorraRo
{
	/// <summary>
	/// 数据频道列表项 Over the Air Config OTAP Message 添加一个Alias和两个Code.
	/// </summary>
	public class XPTDataChannelListPayLoad : otapListPayLoad
	{
		/// <summary>
		/// RX and TX frequencies are uint values.
		/// </summary>
		public string _pAlias;
		public uint _unRX_Frequency;
		public uint _unTX_Frequency;
		public byte _ucColorCode;
	}
}
