/*
 * Received work-order message: a date split into year, month and day, plus a sequence number,
 * status and text.
 */
namespace DorraRo
{
	/// <summary>
	/// WorkOrdersMessageReceived
	/// </summary>
	public class WorkOrdersMessageReceivedData : StateBase
	{
		public ushort _year;
		public byte _month;
		public byte _day;
		public uint _sequenceNumber;
		public enum Status
		{
			STATE5 = 0x24,  //36
			STATE4 = 0x23,   //35
			STATE3 = 0x22,   //34
			STATE2 = 0x21,   //33
			STATE1 = 0x20,   //32
			DECLINE = 0x10,    //16
		} 
		public Status _status;
		public string _message;
	
	}
}
