/*
 * Base OTAP command carrying the query order that the subclasses extend.
 */
namespace DorraRo
{
    public class HRCP_OTAP : CommandDataBase
    {
        public _order _queryOrder;
    }
}
