using System.Collections.Generic;
using System.Linq;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    /// <summary>
    /// Base class for <see cref="IItemButtonType{TProp,TItem}"/>.
    /// </summary>
    /// <typeparam name="TProp">The property type.</typeparam>
    /// <typeparam name="TItem">The item type.</typeparam>
    public abstract class ItemButtonTypeBase<TProp, TItem> : IItemButtonType<TProp, TItem> where TProp : IPropertyContainer, new()
    {
        #region Properties
        
        /// <summary>
        /// Gets a string that uniquely identifies the plugin object within the plugin.
        /// </summary>
        public abstract PluginObjectId Id { get; }

        /// <summary>
        /// Gets the object name.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the object description.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Gets the level of the property: 0-Hidden, 1-Advanced, 2-Basic
        /// </summary>
        public int Level
        {
            // This is not virtual, so every item button type is Basic and cannot be hidden by
            // overriding.
            get { return 2; }
        }

        /// <summary>
        /// Gets a value indicating whether the plugin object is deprecated.
        /// </summary>
        public bool Deprecated
        {
            // Not virtual either; derived types cannot mark themselves deprecated here.
            get { return false; }
        }
        #endregion

        /// <summary>
        /// Gets Communicator Button Attributes to be used in the preview window for the item button type.
        /// </summary>
        /// <remarks>
        /// The preview window is the window which is shown when an item button type is applied to a button. 
        /// Its is used to get extra information about how a item button type will look like with the given properties.
        /// </remarks>
        /// <param name="properties">Button type properties.</param>
        /// <param name="item">An item of the list.</param>
        /// <returns>Returns <see cref="ButtonAttributes"/> to be used in the preview window.</returns>
        public abstract ButtonAttributes GetButtonAttributes(TProp properties, TItem item);

#pragma warning disable 419
        /// <summary>
        /// Gets Communicator Button Attributes to be used when there are no items and the item button type is applied to a button.
        /// </summary>
        /// <param name="properties">Button type properties.</param>
        /// <returns>Returns <see cref="ButtonAttributes"/> to be used when there are no items.</returns>
        public ButtonAttributes GetEmptyButtonAttributes(TProp properties)
        {
            // With no items the button is hidden; this is not virtual, so derived types cannot
            // change it.
            return new ButtonAttributes() { Visible = false };
        }
#pragma warning restore 419

        /// <summary>
        /// Gets a value indicating whether a button of the type needs a reset when data changes, e.g. page order is previous button type.
        /// </summary>
        public virtual bool ButtonAttributesNeedsReset
        {
            get
            {
                // The default is no reset; override it to return true when a button must be
                // rebuilt after data changes.
                return false;
            }
        }

        /// <summary>
        /// Gets the default commands.
        /// </summary>
        public IEnumerable<PluginObjectId> DefaultCommands
        {
            // Not overridable; item button types declare no default commands.
            get { return Enumerable.Empty<PluginObjectId>(); }
        }

        /// <summary>
        /// Creates a user control for editing the button type properties. Can be <see langword="null"/> if no user control is required, e.g. if no properties are used.
        /// </summary>
        /// <returns>A user control for editing the button type properties.</returns>
        public virtual PropertyContainerUserControl<TProp> CreateUserControl()
        {
            // Null means no editor control is shown, for example when the type uses no properties.
            return null;
        }

        /// <summary>
        /// (Optional) A list of all the properties that can be translated.
        /// A string can contain multiple properties using ';' as delimiter, i.e. "Value;Message".
        /// </summary>
        /// <returns>List of all the properties that can be translated.</returns>
        public IEnumerable<string> GetTranslatableProperties()
        {
            // Not virtual, so derived item button types always report no translatable properties.
            return Enumerable.Empty<string>();
        }
    }
}
