/*
 * State report describing an analog broadcast call the radio received: its call type, the called
 * and calling IDs, and a one-byte valid data length.
 */
using System;

namespace DorraRo
{
    public class HDC1200BroadcastReceiveInfoReport : StateBase
    {
        public enum AnalogCallType
        {
            /// <summary>
            /// Reserved uses 0xFF, outside the 1 to 5 range of the real call types.
            /// </summary>
            Analog__Reserved = 0xFF,                                                                  //保留

            Analog_GroupCall = 1,                                                                     //模拟组呼

            Analog_AllCall = 2,                                                                       //模拟全呼

            Analog_PTTID = 3,                                                                         //模拟PTTID

            Analog_Emergency_CallPTTID = 4,                                                           //模拟带PTTID的紧急呼叫

            Analog_Emergency_Alarm = 5,                                                               //模拟紧急告警
        }

        /// <summary>
        /// Has no initializer, so a new report holds 0, which matches no named member.
        /// </summary>
        public AnalogCallType _callType;

        public UInt32 _targetID;                                                                      //呼叫对象的 ID

        public UInt32 _sourceID;                                                                      //发起呼叫的终端 ID

        /// <summary>
        /// Being a byte, the valid length can be at most 255.
        /// </summary>
        public byte _dataLen;                                                                         //数据有效长度
    }
}
