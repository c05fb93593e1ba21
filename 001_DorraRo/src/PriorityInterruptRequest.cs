namespace DorraRo
{
    /// <summary>
    /// 优先中断自身请求数据
    /// </summary>
    public class PriorityInterruptRequest : CommandDataBase
    {
        /// <summary>
        /// 目标无线电ID
        /// </summary>
        public uint _targetID;
    }
}
