/*
 * The base property container for list scrolling. It moves the direction, the associated button
 * index and the list id between its own properties and a property list. Subclasses decide how the
 * list id is encoded, through SetListId and GetListId.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase.ListButton.Scrolling
{
    public abstract class ItemListScrollPropertyContainer<TId> : IPropertyContainerWithListId<TId>
    {
        public virtual TId ListId { get; set; }

        public ScrollDirection ScrollDirection { get; set; }

        public int? AssociatedButtonIndex { get; set; }
        
        public void SetProperties(List<IProperty> properties)
        {
            ScrollDirection = properties.GetScrollDirection();
            AssociatedButtonIndex = properties.GetAssociatedButtonIndex();
            SetListId(properties);
        }

        public void GetProperties(List<IProperty> properties)
        {
            // Clearing first means the list holds only the values written below, with none of its
            // earlier entries.
            properties.Clear();
            properties.SetScrollDirection(ScrollDirection);
            properties.SetAssociatedButtonIndex(AssociatedButtonIndex);
            GetListId(properties);
        }

        public bool Validate()
        {
            // Every combination of values is accepted.
            return true;
        }

        protected abstract void SetListId(List<IProperty> properties);

        protected abstract void GetListId(List<IProperty> properties);
    }
}
