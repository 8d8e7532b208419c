using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Commands.Browser
{
    /// <summary>
    /// Closes down the page in the browser.
    /// </summary>
    internal class BrowserClose : PluginCommandClass<FacebookDocument>
    {
        /// <summary>
        /// ID of command type.
        /// </summary>
        public const string CommandId = "{D5D82FEF-6A76-4bbf-BC20-C8BA0F801E81}";

        /// <summary>
        /// Initializes a new instance of the BrowserClose class.
        /// </summary>
        public BrowserClose()
            : base(CommandId, Resources.CommandBrowserCloseName, Resources.CommandBrowserCloseDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
        }

        /// <summary>
        /// Called once when the command is invoked.
        /// </summary>
        /// <param name="properties">Properties</param>
        public override void Execute(List<IProperty> properties)
        {
            // Stops the page in the document's shared browser; the command takes no properties.
            Document.Browser.Stop();
        }
    }
}
