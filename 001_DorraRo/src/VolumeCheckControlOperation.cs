/*
 * SET is 0; GET takes the next value, 1.
 */
namespace DorraRo
{
    /// <summary>
    /// VolumeCheckControl操作枚举，设置状态、获取状态
    /// </summary>
    public enum VolumeCheckControlOperation
    {
        SET	=0x00,
        GET,
    }
}
