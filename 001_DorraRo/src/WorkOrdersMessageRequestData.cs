namespace DorraRo
{
	/// <summary>
	///  WorkOrdersMessage RequestMessageData.
	/// </summary>
	public class WorkOrdersMessageRequest : TextMessageRequest{
	
	/// <summary>
	/// The date is stored in separate year, month and day fields.
	/// </summary>
	public ushort _year;
	public byte _month;
	public byte _day;
	public uint _sequenceNumber;
	/// <summary>
	/// New=0x00,Cancel=0X01
	/// </summary>
	public enum Status
	{
		/// <summary>
		/// NEW is 0, CANCEL is 1.
		/// </summary>
		NEW = 0x00, CANCEL
	} 
	public Status _status;
	
}
}
