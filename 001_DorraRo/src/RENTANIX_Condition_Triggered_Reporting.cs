/*
 * Request and answer types for conditional location reporting: the request names a trigger type,
 * distance and time thresholds, start and end times and a radio ID, and the answer carries a
 * trigger type.
 */
using System;

namespace DorraRo
{
    public class ConditionTriggeredReportingAnswer : StateBase
    {
        /// <summary>
        /// Both types default to CANCEL_REQUEST, value 0.
        /// </summary>
        public ConditionTriggerType _triggerType = ConditionTriggerType.CANCEL_REQUEST;
    }

    public class ConditionTriggeredReportingRequest : CommandDataBase
    {
        public ConditionTriggerType _triggerType = ConditionTriggerType.CANCEL_REQUEST;             //触发报告的条件类型

        public UInt32 _distance = 0;                                                                  //距离阈值,表示两次报告上传坐标之间的距离.    单位:m.  最大: 100000

        /// <summary>
        /// Left unset, a DateTime field holds DateTime.MinValue.
        /// </summary>
        public DateTime _startTime;                                                                   //定位报告开始时间

        public DateTime _endTime;                                                                     //定位报告停止时间

        public UInt32 _interval = 0;                                                                  //报告时间间隔.           单位:s.  最大: 86400

        /// <summary>
        /// The 86400 cap equals one day in seconds, the same as _interval.
        /// </summary>
        public UInt32 _maxInterval = 0;                                                               //最长上报时间           单位: max: 86400

        public uint _radioID;
    }

    public enum ConditionTriggerType : int
    {
        /// <summary>
        /// Value 0 stops reporting instead of setting a condition, so a request built with defaults
        /// cancels the current reporting.
        /// </summary>
        CANCEL_REQUEST = 0,                                                                           //收到请求报告,相当于停止当前的定位报告

        DISTANCE = 1,                                                                                 //输出距离阈值，按照距离阈值上传定位信息.

        TIME = 2,                                                                                     //输出时间阈值，按照时间阈值上传定位信息.

        DISTANCE_AND_TIME = 3,                                                                        //输出距离阈值和时间阈值，按照最先达到的阈值上传定位信息.

        DISTANCE_OR_TIME = 4                                                                          //输出距离阈值或者时间阈值，按照二者阈值的交集上传定位信息.
    }

}
