/*
 * An empty class that declares no members and no base type.
 */
namespace DorraRo
{
    public class HRCP_OTAPReplyBase
    {
    }
}
