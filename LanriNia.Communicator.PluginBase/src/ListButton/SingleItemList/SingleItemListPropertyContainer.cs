/*
 * Base for containers used with a single list. The list id is always SingletonKey.Key, and its
 * setter discards any assignment. GetButtonTypeListId ignores the button properties it receives.
 * Storing, reading and validating properties are left to subclasses.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    public abstract class SingleItemListPropertyContainer : IPropertyContainerWithListId<SingletonKey>, IItemListActionPropertyContainer<SingletonKey>
    {
        public abstract void SetProperties(List<IProperty> properties);

        public abstract void GetProperties(List<IProperty> properties);

        public abstract bool Validate();

        public SingletonKey ListId
        {
            get { return SingletonKey.Key; }
            set { }
        }

        public SingletonKey GetButtonTypeListId(IList<IProperty> buttonTypeProperties)
        {
            return SingletonKey.Key;
        }
    }
}
