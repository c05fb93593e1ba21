namespace DorraRo
{
	/// <summary>
	/// 无线电消息查询
	/// </summary>
	public class RadioMessageQueryRequest : CommandDataBase
	{
		/// <summary>
		/// Chooses which item the radio reports; the answer returns raw bytes in _radioInfo.
		/// </summary>
		public RadioMessageTarget _target;
	}
}
