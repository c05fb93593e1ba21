/*
 * List payload holding one general radio setting, where _ParamType marks which of the ID, alias,
 * version or GPS switch fields applies.
 */
using System;

namespace DorraRo
{
    public class GeneralSettingParamPayLoad : otapListPayLoad
    {
        public UInt32 _unRadioID;                                                                     //终端 ID

        public string _pRadioAlias;

        public string _pRadioVer;

        public _select _enumGPSOnOff = _select.Select_Off;

        /// <summary>
        /// Defaults to GPSONOFF, which matches the Select_Off default of the GPS field.
        /// </summary>
        public EnumParamType _ParamType = EnumParamType.GPSONOFF;

        public enum EnumParamType
        {
            RadioID = 1,

            RadioAlias = 2,

            RadioVer = 3,

            GPSONOFF = 4
        }
    }
}
