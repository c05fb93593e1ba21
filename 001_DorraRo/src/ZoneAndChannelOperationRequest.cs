namespace DorraRo
{
	/// <summary>
	/// ZoneAndChannelOperationRequest
	/// </summary>
	public class ZoneAndChannelOperationRequest : CommandDataBase
	{
		/// <summary>
		/// Zone和Channel操作，设置或获取
		/// </summary>
		public ZoneAndChannelOperation _operation;
		/// <summary>
		/// Zone编号
		/// </summary>
		public ushort _zoneNumber;
		/// <summary>
		/// Channel编号，若参数范围越界，则返回结果为false。
		/// </summary>
		public ushort _channelNumber;
	}
}
