/*
 * Registers the color plugin property for the background of a selected phrase list button, stored
 * as text and defaulting to "-1".
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.PhrasePlugin
{
    class PhraseListSelectedBGColor : PluginPropertyClass<PhrasePlugin>
    {
        public const string PluginPropertyID = "{3259DFC3-8FD2-4a79-A451-4B3C5D7C619E}";

        public PhraseListSelectedBGColor()
            : base(PluginPropertyID, PluginPropertyType.Color, "-1")
        {

        }
    }
}
