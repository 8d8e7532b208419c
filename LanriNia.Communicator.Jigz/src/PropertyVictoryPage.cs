/*
 * Declares a document-level plugin property bound to JigzGame, identified by the fixed GUID in
 * PluginPropertyID.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Jigz
{
    internal class PropertyVictoryPage : PluginPropertyClass<JigzGame>
    {
        public const string PluginPropertyID = "{2B6476B6-C951-44a4-9521-193DBA246F71}";

        public PropertyVictoryPage():
            base(PluginPropertyID, PluginPropertyType.Document, "")
        {
        } 
    }
}
