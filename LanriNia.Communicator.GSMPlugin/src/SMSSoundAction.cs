/*
 * SMS sound choices: none (0), synthesized (1), or a file (2).
 */
namespace LanriNia.Communicator.GSMPlugin
{
    public enum SMSSoundAction
    {
        NoSound = 0,
        Synthesized = 1,
        File = 2
    }
}
