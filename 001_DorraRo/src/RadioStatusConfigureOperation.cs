namespace DorraRo
{
	/// <summary>
	/// 无线电状态配置变化指示表示的操作
	/// </summary>
	public enum RadioStatusConfigureOperation
	{
        /// <summary>
        /// 只通知OB，不配置无线电
        /// </summary>
		ONLY_NOTIFY_THE_OB	= 1,
        /// <summary>
        /// 不通知任何NE
        /// </summary>
		DO_NOT_NOTIFY			= 0
	}
}
