/*
 * Emergency location report that adds the trigger cause to a GPS data report, a command to stop
 * emergency reporting for a radio, and the list of trigger causes.
 */
using System;

namespace DorraRo
{
    public class EmergencyLocationReport : GPSDataReport
    {
        /// <summary>
        /// Defaults to low voltage, and since the enum starts at 1, 0 is not a named cause.
        /// </summary>
        public EmergencyTriggerType _type = EmergencyTriggerType.LOW_VOLTAGE;
    }

    public class EmergencyLocationReportingStopRequest : CommandDataBase
    {
        public UInt32 _radioID;
    }

    public enum EmergencyTriggerType : int
    {
        LOW_VOLTAGE = 1,                                                                              //电量低报告

        EMERGENCY_BUTTON_PRESS = 2,                                                                   //紧急按键按下

        MANDOWN = 3                                                                                   //倒伏状态
    }
}
