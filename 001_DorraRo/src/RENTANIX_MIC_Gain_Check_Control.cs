/*
 * Request to read or set microphone gain for a chosen microphone, and an answer carrying the same
 * target, operation and value.
 */
using System;

namespace DorraRo
{
    public class MICGainCheckControlAnswer : StateBase
    {
        public MICGainCheckControlTarget _target = MICGainCheckControlTarget.INTERNAL_MIC;

        public MICGainCheckControlOperation _operation = MICGainCheckControlOperation.READ;

        public UInt16 _value = 0;
    }

    public class MICGainCheckControlRequest : CommandDataBase
    {
        public MICGainCheckControlTarget _target = MICGainCheckControlTarget.INTERNAL_MIC;

        public MICGainCheckControlOperation _operation = MICGainCheckControlOperation.READ;

        /// <summary>
        /// Defaults to 0, the value sent along with a READ.
        /// </summary>
        public UInt16 _value = 0;
    }

    public enum MICGainCheckControlOperation : int
    {
        /// <summary>
        /// SET is 0 but READ is the default, so a gain change has to be asked for explicitly.
        /// </summary>
        SET = 0,

        READ = 1
    }

    public enum MICGainCheckControlTarget : int
    {
        INTERNAL_MIC = 0,

        EXTERNAL_MIC = 1,

        INTERNAL_AND_EXTERNAL_MIC = 2
    }
}
