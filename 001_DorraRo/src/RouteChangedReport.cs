/*
 * Reports a radio's channel move, keeping both the new and old channel IDs.
 */
namespace DorraRo
{
	/// <summary>
	/// 系统通道或连接路径发生改变广播报告
	/// </summary>
	public class RouteChangedReport : StateBase
	{
		public uint _channelID;
		public uint _radioID;
		public uint _oldChannelID;
	}
}
