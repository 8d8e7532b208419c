/*
 * Declares the two display modes, button types and commands.
 */
namespace LanriNia.Communicator.PluginHandler.Dialogs
{
    public enum DiaplayModes
    {
        ButtonTypes,
        Commands,
    }
}
