using System.Windows.Forms;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Base class for property containers that uses a UserControl for editing.
    /// </summary>
    /// <typeparam name="TProp">The property type.</typeparam>
    public abstract class PropertyContainerUserControl<TProp> : ButtonPropertiesUserControl
    {
        /// <summary>
        /// Gets the properties of the property container.
        /// </summary>
        /// <returns>The properties.</returns>
        public abstract TProp GetProperties();

        /// <summary>
        /// Sets the properties of the property container.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public abstract void SetProperties(TProp properties);
    }
}
