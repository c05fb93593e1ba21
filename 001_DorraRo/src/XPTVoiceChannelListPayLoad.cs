namespace DorraRo
{
	/// <summary>
	/// 语音频道列表项 Over the Air Config OTAP Message 添加一个Alias和两个Code.
	/// </summary>
	public class XPTVoiceChannelListPayLoad : otapListPayLoad
	{
		/// <summary>
		/// Same layout as the data channel list.
		/// </summary>
		public string _pAlias;
		public uint _unRX_Frequency;
		public uint _unTX_Frequency;
		public byte _ucColorCode;
	}
}
