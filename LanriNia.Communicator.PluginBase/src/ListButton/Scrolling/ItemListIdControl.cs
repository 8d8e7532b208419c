using System.Windows.Forms;

namespace LanriNia.Communicator.PluginBase.ListButton.Scrolling
{
    /// <summary>
    /// Base class for controls for selecting lists identfied by <typeparamref name="TId"/>.
    /// </summary>
    /// <typeparam name="TId">Type of the identifier for the lists.</typeparam>
    public abstract class ItemListIdControl<TId> : UserControl
    {
        /// <summary>
        /// Return the ID of the selected list.
        /// </summary>
        /// <returns>The selected ID.</returns>
        public abstract TId GetListId();

        /// <summary>
        /// Select the list with <paramref name="listId"/> Id.
        /// </summary>
        /// <param name="listId">The ID to select.</param>
        public abstract void SetListId(TId listId);
    }
}
