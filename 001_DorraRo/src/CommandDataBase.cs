/*
 * Empty base type for every command payload that ServiceBase.SendCommand packs and sends.
 */
namespace DorraRo
{
    public class CommandDataBase
    {
    }
}
