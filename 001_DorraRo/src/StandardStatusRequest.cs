namespace DorraRo
{
	/// <summary>
	/// 标准状态请求
	/// </summary>
	public class StandardStatusRequest : CommandDataBase
	{
        /// <summary>
        /// 无线电id, 广播id置为0即可
        /// </summary>
        public uint _radioID;
	}
}
