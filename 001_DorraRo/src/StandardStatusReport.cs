namespace DorraRo
{
	/// <summary>
	/// 标准状态报告
	/// </summary>
	public class StandardStatusReport : StateBase
	{
		/// <summary>
		/// PC标识
		/// </summary>
		public PCFlag _pcFlag;
		/// <summary>
		/// VIO选择器
		/// </summary>
		public byte _vioSelect;
		/// <summary>
		/// 8块VIO的有效或无效电平标识
		/// </summary>
		public byte[] _vioStatus;
	}
}
