using System;

namespace DorraRo
{
    /// <summary>
    /// 区域别名查询
    /// </summary>
    public class ZoneAliasQueryAnswer : StateBase
    {
	    /// <summary>
	    /// Zone Index
	    /// </summary>
	    public ushort       _zoneIndex;
	
	    /// <summary>
	    /// Reserved bytes.
	    /// </summary>
	    public byte[]      _reserved;
	    
	    /// <summary>
	    /// Zone别名
	    /// </summary>
	    public string       _zoneAlias;
    }
}
