namespace DorraRo
{
	/// <summary>
	/// 无线电禁止指定无线电
	/// </summary>
	public class RadioDisableRequest : CommandDataBase
	{
		/// <summary>
		/// Target radio ID to disable.
		/// </summary>
		public uint _radioID;
	}
}
