/*
 * Smart battery status payloads: a status query and a timed-report setup derived from
 * CommandDataBase, and StateBase answers and reports carrying the battery type, serial number and
 * numeric battery fields.
 */
using System;

namespace DorraRo
{
    public class CSmartBatteryStatusRequestClr : CommandDataBase
    {
	    public UInt32 _DestID; 
     
    }

     public class CSmartBatteryStatusTimeReportRequestClr : CommandDataBase
     {
	    public UInt32 _DestID;
	    /// <summary>
	    /// ONCE or PERIODIC; the start time and interval byte arrays have no fixed length set here.
	    /// </summary>
	    public EnumTriggerTypeClr _TriggerType;
	    public Byte[] _StartTime;
	    public Byte[] _Interval;	
     };

     public class CSmartBatteryStatusAnswerClr : StateBase
     {
	    /// <summary>
	    /// A separate field from the inherited Int32 _result, which differs only in letter case, so
	    /// both fields exist on the answer.
	    /// </summary>
	    public EnumSmartBatteryResultClr _Result;
	    public Byte[] _BatteryType;	
	    public Int16 _LifeSpan;
	    public Int16 _CircleTime;
	    public UInt32 _BatteryVersion;
	    public Int16 _BatteryQuatity;
	    public Byte[] _SerialNumber;
     };

    public class CSmartBatteryStatusReportingClr : StateBase
    {
	    public Byte[] _BatteryType;
	    public Int16 _LifeSpan;
	    public Int16 _CircleTime;
	    public UInt32 _BatteryVersion;
	    public Int16 _BatteryQuatity;
	    public Byte[] _SerialNumber;
    };

    public class CSmartBatteryStatusTimeReportAnswerClr : StateBase
    {
	    public EnumTriggerTypeClr _TriggerType;
	    public EnumSmartBatteryResultClr _Result;
    };

    public enum EnumTriggerTypeClr
    {
        ONCE = 0,
        PERIODIC = 1
    }

    public enum EnumSmartBatteryResultClr
    {
        SUCCESS = 0,
        FAILURE = 1
    }
}
