/*
 * Holds one over-the-air config answer as four small public fields.
 */
namespace DorraRo
{
	public class OverTheAirConfigAnswer : StateBase
	{
		public byte _number;
		public sbyte _configType;
		public sbyte _configResult;
		public ushort _source;
	}
}
