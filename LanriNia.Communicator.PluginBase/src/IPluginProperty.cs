/*
 * Describes one plugin-wide property: its id, value kind, default value text and owning plugin.
 */
namespace LanriNia.Communicator.PluginBase
{
    public interface IPluginProperty
    {
        string ID { get; }

        PluginPropertyType Type { get; }

        string DefaultValue { get; }

        string PluginID { get; }

        bool IsTranslatable { get; }
    }
}
