/*
 * Command payload asking one radio, by uint ID, for its immediate location.
 */
namespace DorraRo
{
	/// <summary>
	/// 标准即时位置信息请求
	/// </summary>
	public class StandardLocationImmediateRequest : CommandDataBase
	{
		public uint _radioID;
		public bool _isStation;
	}
}
