/*
 * Event arguments carrying the validity state a properties control has just switched to.
 */
using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.PluginBase
{
    public class PropertiesValidChangedEventArgs : EventArgs
    {
        public readonly bool PropertiesValid;

        public PropertiesValidChangedEventArgs(bool propertiesValid)
        {
            PropertiesValid = propertiesValid;
        }
    }
}
