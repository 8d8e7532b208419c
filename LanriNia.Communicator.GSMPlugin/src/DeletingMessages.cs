/*
 * Message deletion modes, valued 0, 1 and 2 in declared order.
 */
namespace LanriNia.Communicator.GSMPlugin
{
    public enum DeletingMessages
    {
        Manually = 0,
        Percentage,
        Automaticaly
    }
}
