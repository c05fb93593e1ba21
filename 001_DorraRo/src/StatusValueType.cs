/*
 * Tags the kind of a status value, coded 0x00 to 0x03.
 */
namespace DorraRo
{
	/// <summary>
	///  状态值类型枚举
	/// </summary>
	public enum StatusValueType
	{
		LEVEL = 0x00,
		DB_VALUE = 0x01, 
		ABANDON = 0x02,
		READ = 0x03
	}
}
