/*
 * Abstract base for button types that get their document through the constructor, forwarding the
 * ID, name, description, group and subgroup strings unchanged to PluginButtonTypeClass.
 */
namespace LanriNia.Communicator.SkypePlugin.ButtonTypes
{
    using LanriNia.Communicator.PluginBase;

    internal abstract class SkypeButtonTypeBase : PluginButtonTypeClass<SkypeDocument>
    {
        protected SkypeButtonTypeBase(SkypeDocument document, 
                                      string id, 
                                      string name, 
                                      string description, 
                                      string groupName,
                                      string subGroup)
            :base(id, name, description, groupName, subGroup)
        {
            // Stored here so derived types can use Document right after construction.
            this.Document = document;
        }
    }
}
