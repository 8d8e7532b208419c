/*
 * Gives consumers an IContentContextCollection through an interface property.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.UserControls
{
    public interface IContentContextCollectionProvider
    {
        IContentContextCollection ContentContextCollection { get; }
    }
}
