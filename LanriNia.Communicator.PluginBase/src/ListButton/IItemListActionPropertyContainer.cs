using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    /// <summary>
    /// Interface for getting the list id to use for selecting a list type to perform an action on.
    /// </summary>
    /// <typeparam name="TId">Identifier type for the lists.</typeparam>
    public interface IItemListActionPropertyContainer<out TId> : IPropertyContainer 
    {
        /// <summary>
        /// Get the list id to perform the action on from <paramref name="buttonTypeProperties"/>.
        /// </summary>
        /// <param name="buttonTypeProperties">The properties to extract the list id from.</param>
        TId GetButtonTypeListId(IList<IProperty> buttonTypeProperties);
    }
}
