/*
 * Defines typed accessors that convert a setting to and from an IPropertyCollection.
 */
namespace LanriNia.Communicator.PluginUtilities.ButtonProperties
{
    public interface IButtonProperty<T>
    {
        T GetValue(IPropertyCollection properties);
        void SetValue(IPropertyCollection properties, T value);
        
    }
}
