/*
 * Data operation kinds (update, override or delete), with 0xFF kept as reserved.
 */
namespace DorraRo
{
    public enum OperationType : int
    {
        WK_RESERVED = 0xff,

        WK_UPDATEDATA = 0,

        WK_OVERRIDEDATA = 1,

        WK_DELETEDATA = 2
    }
}
