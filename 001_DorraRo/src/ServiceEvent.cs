/*
 * Wraps any StateBase-derived answer or report in _eventData, together with channel, opcode,
 * addresses and request ID.
 */
namespace DorraRo
{
	/// <summary>
	/// 业务组件事件
	/// </summary>
	public class ServiceEvent : EventBase
	{
		public enum MessageType
		{
			ANSWER_OR_REPORT = 33, 
			SEND_STATUS = 20
		}

		public MessageType _msgType;
		public uint _channelID;
		public OptionCode _opcode;
		public uint _remoteIP;
		public uint _localIP;
		public uint _requestID;
		public StateBase _eventData;
	}
}
