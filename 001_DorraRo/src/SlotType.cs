/*
 * Selects slot one (0), slot two (1) or pseudo trunk (2).
 */
namespace DorraRo
{
	public enum SlotType
	{
		SLOT1 = 0x00, 
		SLOT2 = 0x01, 
		PSEUDO_TRUNK = 0x02
	}
}
