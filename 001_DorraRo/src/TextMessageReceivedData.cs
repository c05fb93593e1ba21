namespace DorraRo
{
	/// <summary>
	/// TextMessage RecvData
	/// </summary>
	public class TextMessageReceivedData : StateBase
	{
		/// <summary>
		/// Size as reported, kept beside the string.
		/// </summary>
		public uint _dataSize;
		public string _content;
	}
}
