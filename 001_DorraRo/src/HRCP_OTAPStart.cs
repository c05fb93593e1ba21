/*
 * OTAP start command that adds a destination radio ID and a version byte.
 */
using System;

namespace DorraRo
{
    public class HRCP_OTAPStart : HRCP_OTAP
    {
        public UInt32 _unDestID;

        public byte _ucVersion;
    }
}
