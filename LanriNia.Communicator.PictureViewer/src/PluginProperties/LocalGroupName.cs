/*
 * Declares the String page property whose value GetBrowserName uses as the browser name when
 * IsGlobal is false. Its default is an empty string.
 */
using System;

namespace LanriNia.Communicator.PictureViewer.PluginProperties
{
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PictureViewer.Properties;

    internal class LocalGroupName : PluginPropertyClass<PictureViewerDocument>
    {
        public const string PluginPropertyID = "{5B37ABFB-B446-4c21-9770-E9539D7C336E}";

        public LocalGroupName()
            : base(PluginPropertyID, 
            PluginPropertyType.String, 
            "")
        { }

    }
}
