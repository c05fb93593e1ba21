/*
 * Command about the last data slice, addressed to the radio ID given in the constructor.
 */
using System;

namespace DorraRo
{
    public class LastDataSliceRequest : CommandDataBase
    {
        public UInt32 _targetID = 0;

        public LastDataSliceRequest(UInt32 targetID)
        {
            _targetID = targetID;
        }
    }
}
