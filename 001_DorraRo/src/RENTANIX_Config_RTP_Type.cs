/*
 * Request that chooses the RTP payload format, its answer with a common result, and an enum of
 * encryption kinds.
 */
namespace DorraRo
{
    public class ConfigRTPTypeAnswer : StateBase
    {
        public CommonResult _result;
    }

    public class ConfigRTPTypeRequest : CommandDataBase
    {
        /// <summary>
        /// Defaults to raw PCM, value 120.
        /// </summary>
        public ConfigRTPTypeEnum _configtype = ConfigRTPTypeEnum.RTP_RAWPCM;
    }

    public enum ConfigRTPTypeEnum : int
    {
        /// <summary>
        /// PCMU 0 and PCMA 8 are the standard RTP static payload types, while 100, 101 and 120 fall
        /// in the dynamic range 96 to 127.
        /// </summary>
        RTP_PCMU = 0,

        RTP_PCMA = 8,

        RTP_AMBE = 100,

        RTP_SELP = 101,

        RTP_RAWPCM = 120,

        RTP_RESERVET = 255
    }

    public enum ConfigTargetData : int
    {
        RTP_ENCRP_NONE = 0,

        RTP_ENCRP_DMRA = 1,

        RTP_ENCRP_CALVIRIA = 2,

        RTP_ENCRP_PDT = 3,

        RTP_ENCRP_CONFIGDATARESERVE = 255
    }
}
