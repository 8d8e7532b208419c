using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Album
{
    using Properties;
    using LanriNia.Communicator.Facebook.Engine;
    using VSCommunicatorLib;
    using LanriNia.Communicator.PluginBase;

    /// <summary>
    /// The button type class
    /// </summary>
    internal class PictureScrollStatus : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{55A02E67-412B-43cf-8857-0F2DCE71BE2D}";

        /// <summary>
        /// Initializes a new instance of the PictureScrollStatus class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public PictureScrollStatus(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypePictureScrollStatusName, Resources.ButtonTypePictureScrollStatusDescription, Resources.MainGroupName, Resources.SubPictures)
        {
        }

        /// <summary>
        /// Refresh function
        /// </summary>
        /// <param name="buttonId">Button to refresh</param>
        /// <param name="properties">The list of properties</param>
        public override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            // The document is notified on every refresh, the same as the other button types.
            this.Document.FacebookButtonVisibleNotify();
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            // The document formats the whole scroll status string, and this button only shows it.
            button.TextObject.Text = this.Document.GetCurrentPictureScrollStatus();
        }
    }
}
