/*
 * Site voice list payload holding a list alias, two byte counters, and channel entries that each
 * have an alias and a channel type byte.
 */
using System;
namespace DorraRo
{
    public class XPTSiteDataListPayLoad : otapListPayLoad
    {
       public String _pSiteVoiceListAlias;
       public byte _ucChannelAliasTotal;
       public byte _ucChannelAliasCount;
       public stContent[] _plistContent;
       public class stContent
       {
           public String _pChannelAlias;
           public byte _ucChannelType;
       }
    }
}
