/*
 * Holds one conventional personality's settings as public fields with no logic: strings, _select
 * toggles, other enum-typed fields and bytes.
 */
namespace DorraRo
{
	/// <summary>
	/// 传统模式性格列表项 Over the Air Config OTAP Message
	/// </summary>
	public class XPTPersonalityListPayLoad : otapListPayLoad
	{
		public string _pXPTPersonalityAlias;
		public _select _enumRxonly;
		public _select _enumIPConnect;
		/// <summary>
		/// Declared as a byte, not an enum type, despite its prefix.
		/// </summary>
		public byte _enumPowerLevel;
		public string _pHomeChannel;
		public string _pVoiceList;
		public string _pDataList;
		public string _pRoamList;
		public _select _enumAutoStartRoam;
		public _TXAdmin _enumTXAdmit;
		/// <summary>
		/// The four TOT-related fields starting here are bytes, each limited to 0 to 255.
		/// </summary>
		public byte _ucTXTimeoutTime;
		public byte _ucTOTPrealertTime;
		public byte _ucTOTRekeyTime;
		public byte _ucTOTResetTime;
		public _select _enumPriorityInterruptEncode;
		public _select _enumPriorityInterruptDecode;
		public string _pTXContactsName;
		public string _pRXGroupList;
		public string _pEmergencySystem;
		public _select _enumEmgAlarmIndication;
		public _select _enumEmgAlarmAck;
		public _select _enumEmgCallIndication;
		public _GPSReportType _enumGPSReportType;
		public _callTXAdmin _enumCallTXAdmin;
		public byte _ucBeaconInterval;
		public string _pPhoneSystem;
		public _select _enumVOX;
		public _select _enumRRS;
		public _select _enumEncrypt;
		public _select _enumEncryptType;
		public string _pEncryptKey;
		public _select _enumMultiKeyDecrypt;
		public _select _enumRandomKeyEncrypt;
		/// <summary>
		/// Another plain byte, separate from _enumGPSReportType.
		/// </summary>
		public byte _btyReportType;
	}
}
