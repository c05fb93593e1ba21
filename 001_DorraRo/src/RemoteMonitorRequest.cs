/*
 * Command payload naming, by uint ID, the radio to monitor.
 */
namespace DorraRo
{
    /// <summary>
    /// 监听指定无线电
    /// </summary>
    public class RemoteMonitorRequest : CommandDataBase
    {
        public uint _radioID;
    }
}
