/*
 * Defines a plugin variable for an album picture's description, holding text that starts empty.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.PluginVariables
{
    public class AlbumPictureDescription : PluginVariableClass
    {

        /// <summary>
        /// Fixed GUID string that identifies this variable to the base class.
        /// </summary>
        public const string VariableID = "{D9D026A2-9BCF-46bd-BF91-38FA5BFFA33D}";

        public AlbumPictureDescription()
            : base(VariableID, Resources.VariableAlbumDescription)
        { SetValue("", false); } 
    }
}
