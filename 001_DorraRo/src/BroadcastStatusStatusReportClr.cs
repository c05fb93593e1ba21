/*
 * Two reports derived from StateBase: an analog voice status that gives the call process and the
 * source behind it, and a report carrying GPS data, Bluetooth data and a type code saying which
 * kinds of data it covers.
 */
namespace DorraRo
{
    public class AnalogBroadcastVoiceStatusReport:StateBase
    {

        public enum AnalogProcess
        {
            Voice_Invalid = 0,
            Voice_TX = 1,
            Voice_AutoResetTime = 2,
            Voice_CallEnd = 3,
            Voice_CallFailed = 4,
            Voice_TOT = 5,
            Voice_TOT_PreAlertTime = 6,
            Voice_RX = 7,
            Voice_Reserved = 255
        }

        public enum AnalogSource
        {
            Source_Invalide = 0,
            Source_ChannelBusy = 1,
            Source_RXOnly = 2,
            Source_LowBattery = 3,
            Source_Unlock = 4,
            /// <summary>
            /// Codes 5 to 7 are reserved entries with no distinct meaning here.
            /// </summary>
            Source_Reserved1 = 5,
            Source_Reserved2 = 6,
            Source_Reserved3 = 7,
            Source_PTT = 8,
            Source_TOT_Rekey = 9,
            Source_TX_Deny = 10,
            Source_Reserved = 255
        }

        public AnalogProcess _process;
        public AnalogSource _source;
    }


    public class BTDataReport : StateBase
    {
        public enum EnumReportType
        {
            ReportTypeBT = 1,
            ReportTypeGPS = 2,
            /// <summary>
            /// 3 is the BT code 1 and the GPS code 2 combined bitwise.
            /// </summary>
            ReportTypeGPSAndBT = 3
        }

        public GPSData _gpsData;
	    public BTData _btData;
	    public EnumReportType _reportType;
    }
}
