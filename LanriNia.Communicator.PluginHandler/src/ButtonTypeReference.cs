/*
 * Pairs a button type ID, which stays null until set, with its property list, which starts empty,
 * so dialogs can edit both in place.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PluginHandler
{
    public class ButtonTypeReference
    {
        private string _id;

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public List<IProperty> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        private List<IProperty> _properties = new List<IProperty>();
    }
}
