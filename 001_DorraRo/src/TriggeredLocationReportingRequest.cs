/*
 * Command payload giving one radio's triggered reporting window as DateTime bounds plus a uint
 * interval.
 */
using System;


namespace DorraRo
{
    /// <summary>
    /// 触发式位置报告用到的 Request Data
    /// </summary>
    public class TriggeredLocationReportingRequest : CommandDataBase
    {
        public DateTime _startTime;
        public DateTime _endTime;
        public uint _interval;
        public uint _radioID;
    }
}
