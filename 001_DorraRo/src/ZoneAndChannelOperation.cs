namespace DorraRo
{
	/// <summary>
	/// Zone和Channel选择操作
	/// </summary>
	public enum ZoneAndChannelOperation
	{
		/// <summary>
		/// 设置Zone和Channel
		/// </summary>
		SET	=0x00,		
		/// <summary>
		/// 读取Zone和Channel
		/// </summary>
		READ=0x01,			
	}
}
