namespace DorraRo
{
    /// <summary>
    /// No value marks "unset" except OBDERICTION_RESERVED at 0xFF; the default field value 0 means
    /// output to air.
    /// </summary>
    public enum PCM_Direction
    {
        /// <summary>
        /// OB和电台之间PCM通道方向，保留
        /// </summary>
        OBDERICTION_RESERVED = 0xFF,
        /// <summary>
        /// OB和电台之间PCM通道方向，PCM输出到OB的扬声器
        /// </summary>
        OBDERICTION_OUTPUT_SPK = 0x02,
        /// <summary>
        /// OB和电台之间PCM通道方向，接收
        /// </summary>
        OBDERICTION_REVICEE = 0x01,
        /// <summary>
        /// OB和电台之间PCM通道方向，PCM输出到空口
        /// </summary>
        OBDERICTION_OUTPUT_AIR = 0x00,
        UP_TO_DOWN = 0x03,
        SINK_TO_SOURCE = 0x04,
        SOURCE_TO_SINK = 0x05,
        MIX_CENTER = 0x06,
    }
}
