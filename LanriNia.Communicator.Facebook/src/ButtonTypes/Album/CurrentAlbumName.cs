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
    internal class CurrentAlbumName : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{BB3F8F65-A43D-4f75-B2CC-26D7BB0E3B22}";

        /// <summary>
        /// Initializes a new instance of the CurrentAlbumName class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public CurrentAlbumName(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeAlbumNameName, Resources.ButtonTypeAlbumNameDescription, Resources.MainGroupName, Resources.SubPictures)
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

            Album currentAlbum = this.Document.GetCurrentAlbum();
            // With no current album the text is cleared to empty, so a stale name does not stay on
            // the button.
            button.TextObject.Text = currentAlbum != null ? currentAlbum.Name : string.Empty;
        }
    }
}
