/*
 * Declares the picture display time as an Integer plugin property with the default "1".
 * ConvertCommand turns converted delays into whole numbers before storing them here.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Match
{
    class MatchDisplayPictureTimePluginProperty : PluginPropertyClass<MatchDocument>
    {
        public const string PluginPropertyID = "{195E1C15-4D6F-4f28-85AC-67FE9B7E232E}";
        public MatchDisplayPictureTimePluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Integer, "1")
        {
        }
    }
}
