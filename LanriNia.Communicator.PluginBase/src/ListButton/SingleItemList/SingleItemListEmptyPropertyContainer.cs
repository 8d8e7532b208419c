/*
 * Property container that holds nothing. SetProperties ignores its input, GetProperties empties
 * the list it is given, and Validate always accepts; the list id is fixed by the base class.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    /// <summary>
    /// Property container without properties, for SingleItemList controller.
    /// </summary>
    public class SingleItemListEmptyPropertyContainer : SingleItemListPropertyContainer
    {
        public override void SetProperties(List<IProperty> properties)
        {
        }

        public override void GetProperties(List<IProperty> properties)
        {
            properties.Clear();
        }

        public override bool Validate()
        {
            return true;
        }
    }
}
