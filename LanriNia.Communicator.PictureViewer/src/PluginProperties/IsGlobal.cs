/*
 * Declares the Bool page property that GetBrowserName reads to choose the shared global browser
 * name over a per-page one. It defaults to "True".
 */
namespace LanriNia.Communicator.PictureViewer.PluginProperties
{
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PictureViewer.Properties;

    internal class IsGlobal : PluginPropertyClass<PictureViewerDocument>
    {
        public const string PluginPropertyID = "{80CD2EAE-67E7-4b71-A013-F19BD643D393}";

        public IsGlobal() 
            : base(PluginPropertyID, 
            PluginPropertyType.Bool, 
            true.ToString()) 
        {}
    }
}
