/*
 * OTAP command to rewrite parameters in a second-level list node, addressed by destination ID,
 * version, list type and both list names.
 */
using System;

namespace DorraRo
{
    public class HRCP_OTAPReworkList2TypeNodeSomeContent : HRCP_OTAP
    {
        public UInt32 _unDestID;

        public byte _ucVersion;

        public _list2Type _enumList2Type;

        public string _pList1Name;

        public string _pList2Name;

        public otapListPayLoad _pParamPayLaod;

        public byte _ucParamNum;
    }
}
