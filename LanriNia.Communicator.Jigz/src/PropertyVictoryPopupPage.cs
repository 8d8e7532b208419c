/*
 * Declares a second document-level plugin property bound to JigzGame, with its own GUID that keeps
 * it apart from PropertyVictoryPage.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Jigz
{
    internal class PropertyVictoryPopupPage : PluginPropertyClass<JigzGame>
    {
        public const string PluginPropertyID = "{A4644CC9-990E-4aad-BFCB-3864CC4BEE27}";

        public PropertyVictoryPopupPage() :
            base(PluginPropertyID, PluginPropertyType.Document, "")
        { }
    }
}
