/*
 * Property container with no properties: setting ignores its input, reading clears the caller's
 * list, and validation always passes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanriNia.Communicator.PluginBase
{
    public class EmptyPropertyContainer : IPropertyContainer
    {
        #region IPropertyContainer Members

        public void SetProperties(List<IProperty> properties)
        {
        }

        public void GetProperties(List<IProperty> properties)
        {
            // Clearing guarantees the caller ends up with nothing.
            properties.Clear();
        }

        public bool Validate()
        {
            return true;
        }

        #endregion
    }
}
