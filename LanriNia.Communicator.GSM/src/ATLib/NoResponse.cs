/*
 * Response type for commands whose reply carries no data; it ignores every line.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class NoResponse : ATResponse
    {
        public override void Parse(params string[] lines)
        {
            /* do nothing */
        }

    }
}
