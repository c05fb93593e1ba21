namespace DorraRo
{
	/// <summary>
	/// TextMessage Request
	/// </summary>
	public class TextMessageRequest : CommandDataBase
	{
		/// <summary>
		/// Group or radio ID that receives the message.
		/// </summary>
		public uint _targetID;
		public string _msg;
	}
}
