/*
 * Port numbers per protocol name for slot 1 and slot 2, with the analog RCP and RTP ports not
 * split by slot; each UInt16 holds a value from 0 to 65535.
 */
using System;

namespace DorraRo
{
    public class RepeaterPortInfo
    {
        public UInt16 port_slot1_RRS;
        public UInt16 port_slot2_RRS;
        public UInt16 port_slot1_RCP;
        public UInt16 port_slot2_RCP;
        public UInt16 port_slot1_TMP;
        public UInt16 port_slot2_TMP;
        public UInt16 port_slot1_LP;
        public UInt16 port_slot2_LP;
        public UInt16 port_slot1_TP;
        public UInt16 port_slot2_TP;
        public UInt16 port_slot1_RTP;
        public UInt16 port_slot2_RTP;
        public UInt16 port_slot1_TME;
        public UInt16 port_slot2_TME;
        public UInt16 port_Analog_RCP;
        public UInt16 port_Analog_RTP;
  
    }
}
