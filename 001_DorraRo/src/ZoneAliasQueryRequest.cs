// 區域別名查詢請求 
using System;

namespace DorraRo
{
    public class ZoneAliasQueryRequest : CommandDataBase
    {
        /// <summary>
        /// Unsigned 16-bit, so the zone index ranges from 0 to 65535.
        /// </summary>
        public UInt16 _zoneIndex;
    }
}
