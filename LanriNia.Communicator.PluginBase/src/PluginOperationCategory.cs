/*
 * The category a plugin operation reports: Text or File.
 */
namespace LanriNia.Communicator.PluginBase
{
    public enum PluginOperationCategory
    {
        Text,
        File
    }
}
