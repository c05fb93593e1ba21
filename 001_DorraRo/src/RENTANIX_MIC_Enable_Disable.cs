/*
 * Request to mute or unmute the internal, external or both microphones, and an answer with the
 * same two fields.
 */
namespace DorraRo
{
    public class MICEnableDisableAnswer : StateBase
    {
        public MICEnableDisableTarget _target = MICEnableDisableTarget.INTERNAL_MIC;

        public MICEnableDisableOperation _operation = MICEnableDisableOperation.UNMUTE;
    }

    public class MICEnableDisableRequest : CommandDataBase
    {
        /// <summary>
        /// Both types default to unmuting the internal microphone.
        /// </summary>
        public MICEnableDisableTarget _target = MICEnableDisableTarget.INTERNAL_MIC;

        public MICEnableDisableOperation _operation = MICEnableDisableOperation.UNMUTE;
    }

    public enum MICEnableDisableOperation : int
    {
        /// <summary>
        /// UNMUTE is 0, so muting must be set on purpose.
        /// </summary>
        UNMUTE = 0,

        MUTE = 1
    }

    public enum MICEnableDisableTarget : int
    {
        INTERNAL_MIC = 0,

        EXTERNAL_MIC = 1,

        INTERNAL_AND_EXTERNAL_MIC = 2
    }
}
