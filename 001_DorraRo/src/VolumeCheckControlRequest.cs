namespace DorraRo
{
	/// <summary>
	/// VolumeCheckControl Request Data
	/// </summary>
	public class VolumeCheckControlRequest : CommandDataBase
	{
		/// <summary>
		/// VolumeCheckControl操作
		/// </summary>
		public VolumeCheckControlOperation _operation;
		/// <summary>
		/// VolumeCheckControl状态值
		/// </summary>
		public ushort _value;

	}
}
