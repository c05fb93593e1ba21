namespace DorraRo
{
    /// <summary>
    /// A channel to a device connected (or, with _isDelete, gone), reported by the SYSTEM service.
    /// </summary>
    public class ChannelChangedReport : StateBase
    {
        public enum ChannelType
        {
            IP = 0,
            UART_TO_IP = 1
        }

        public bool _isDelete;
        public uint _channelID;
        public uint _deviceID;
        public uint _channelIP;
        public byte _soltID;
        public ChannelType _channelType;
    }
}
