namespace DorraRo
{
    /// <summary>
    /// VolumeCheckControlAnswer
    /// </summary>
    public class VolumeCheckControlAnswer : StateBase
    {
        /// <summary>
        /// VolumeCheckControl操作
        /// </summary>
        public VolumeCheckControlOperation _operation;
        /// <summary>
        /// VolumeCheckControl状态值
        /// </summary>
        public uint _value;
    }
}
