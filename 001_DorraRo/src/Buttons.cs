namespace DorraRo
{
    /// <summary>
    /// 底面板控制键
    /// </summary>
    public enum Buttons
    {
        /// <summary>
        /// PTT键
        /// </summary>
        PTT            = 3,
        PTT2           = 4,
        /// <summary>
        /// 通道加键
        /// </summary>
        CHANEL_UP      = 34,
        /// <summary>
        /// 通道减键
        /// </summary>
        CHANEL_DOWN    = 35,

        /// <summary>
        /// 外部PTT键
        /// </summary>
        EXTERNAL_PTT   = 30,
        /// <summary>
        /// 物理话咪PTT键
        /// </summary>
        AUDIO_PTT      = 43
    };
}
