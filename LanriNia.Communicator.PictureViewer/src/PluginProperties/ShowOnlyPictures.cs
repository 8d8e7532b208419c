/*
 * Declares the Bool page property that GetUseOnlyPictures reads once per page. It defaults to
 * "False", and a change between pages resets the browser's scrolling.
 */
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.PluginProperties
{
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PictureViewer.Properties;

    public class ShowOnlyPictures : PluginPropertyClass<PictureViewerDocument>
    {
        public const string PluginPropertyID = "{4BAD2BAE-7FA9-473b-9EB2-7F20E0655EC7}";
        public ShowOnlyPictures()
            : base(PluginPropertyID, 
            PluginPropertyType.Bool, 
            false.ToString())
        { }
    }
}
