/*
 * Defines a plugin variable for the description of a picture in the browser, starting empty.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.PluginVariables
{
    public class BrowserPictureDescription : PluginVariableClass
    {

        public const string VariableID = "{7BD9B84C-2C27-4f18-87B2-E3258D131203}";

        /// <summary>
        /// Passes the fixed identifier and a resource display name to the base class.
        /// </summary>
        public BrowserPictureDescription()
            : base(VariableID, Resources.VariableBrowserDescription)
        { SetValue("", false); } 
    }
}
