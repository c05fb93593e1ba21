/*
 * Command payload naming, by its uint ID, the one radio to check.
 */
namespace DorraRo
{
    /// <summary>
    /// 无线电检测指定无线电
    /// </summary>
    public class RadioCheckRequest : CommandDataBase
    {
        public uint _radioID;
    }
}
