/*
 * Registers a picture-valued plugin property for the space button under a fixed identifier, with
 * an empty string passed last.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.KeyboardPlugin
{
    class SpacePictureProperty : PluginPropertyClass<KeyboardDocument>
    {
        public const string PluginPropertyID = "{97085E0E-FC2D-4174-AE23-9FAD04E37533}";

        public SpacePictureProperty()
            : base(PluginPropertyID, PluginPropertyType.QUERY_PICTURE, "")
        {
            
        }
    }
}
