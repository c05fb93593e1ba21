/*
 * OTAP end command that adds a destination radio ID and a version byte.
 */
using System;

namespace DorraRo
{
    public class HRCP_OTAPEnd : HRCP_OTAP
    {
        public UInt32 _unDestID;

        public byte _ucVersion;
    }
}
