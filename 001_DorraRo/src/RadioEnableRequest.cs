namespace DorraRo
{
	/// <summary>
	/// 无线电允许指定无线电
	/// </summary>
	public class RadioEnableRequest : CommandDataBase
	{
		/// <summary>
		/// Target radio ID to enable.
		/// </summary>
		public uint _radioID;
	}
}
