namespace DorraRo
{
	/// <summary>
	/// 传统自由模式下，相同offset类型其他repeater指示信令。
	/// </summary>
	public class XPTFreeRepeaterBroadcastReport : StateBase
	{
		/// <summary>
		/// Repeater的Site ID，只有低4位有效），高4bit保留（协议中称时站号，但FAQ中访问要求保留，目前commbuild工具没有设置该参数项）
		/// </summary>
		public byte		_siteID;

		/// <summary>
		/// Reserved
		/// </summary>
        public byte	    _index;
		/// <summary>
		/// 当前繁忙空闲状态
		/// </summary>
		public byte		_status;
		/// <summary>
		/// 保留
		/// </summary>
		public byte		_resversed;




	}
}
