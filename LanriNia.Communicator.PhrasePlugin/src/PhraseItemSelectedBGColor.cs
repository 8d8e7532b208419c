/*
 * Registers the color plugin property for the background of a selected phrase button, stored as
 * text with a default of "-1". PhraseButtonType reads it and parses it as an integer.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.PhrasePlugin
{
    class PhraseItemSelectedBGColor : PluginPropertyClass<PhrasePlugin>
    {
        public const string PluginPropertyID = "{F90397C0-7A6F-45cf-85FE-11FABE08BB3F}";

        public PhraseItemSelectedBGColor()
            : base(PluginPropertyID, PluginPropertyType.Color, "-1")
        {

        }
    }
}
