/*
 * A command that scrolls an item list one page up or down. Its settings live in a TProp container
 * that holds a list id and a direction. ShowDialog lets the user pick the direction in
 * ItemListScrollActionDialog and writes it back only when the dialog returns OK. Execute sends the
 * container's list id to the list controller, stored as Document, and calls ScrollPageUp or
 * ScrollPageDown according to the direction.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.PluginBase.ListButton.Scrolling
{
    public class ItemListScrollAction<TProp, TId, TItem> : PluginCommandWithPropertyContainer<IItemListController<TId, TItem>, TProp>
        where TProp : ItemListScrollPropertyContainer<TId>, new()
    {
        /// <summary>
        /// Falls back to the default id and empty name, description, group and sub group texts.
        /// </summary>
        public ItemListScrollAction(IItemListController<TId, TItem> listController)
            : this(
            listController,
            default(PluginObjectId),
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty)
        {
        }

        public ItemListScrollAction(IItemListController<TId, TItem> listController, PluginObjectId id, string name, string description, string groupName)
            : this(
            listController,
            id,
            name,
            description,
            groupName,
            string.Empty)
        {
        }

        public ItemListScrollAction(IItemListController<TId, TItem> listController, PluginObjectId id, string name, string description, string groupName, string subGroupName)
            : base(id.ToString(),
            name,
            description,
            groupName,
            subGroupName)
        {
            Document = listController;
            // Marks the command as having a dialog, so ShowDialog is offered for editing the
            // direction.
            HasDialog = true;
        }

        public override bool ShowDialog(TProp propertyContainer)
        {
            // Seeds the dialog with the stored direction, so reopening it shows the current
            // choice.
            var dialog = new ItemListScrollActionDialog
                         {
                             ScrollDirection = propertyContainer.ScrollDirection
                         };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                propertyContainer.ScrollDirection = dialog.ScrollDirection;
                return true;
            }
            // Cancel, or any result other than OK, leaves the container unchanged.
            return false;
        }

        public override void Execute(TProp propertyContainer)
        {
            // Only Up and Down are handled; any other value falls through and nothing scrolls.
            switch (propertyContainer.ScrollDirection)
            {
                case ScrollDirection.Up:
                    Document.ScrollPageUp(propertyContainer.ListId);
                    break;
                case ScrollDirection.Down:
                    Document.ScrollPageDown(propertyContainer.ListId);
                    break;
            }
        }
    }
}
