using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Album
{
    using Properties;
    using LanriNia.Communicator.Facebook.Engine;
    using VSCommunicatorLib;
    using LanriNia.Communicator.PluginBase;

    /// <summary>
    /// Album Thumbnail button type
    /// </summary>
    internal class AlbumThumbnail : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{6D4E38AA-D7FC-4a36-A1C0-9A0C3113E00B}";

        /// <summary>
        /// Initializes a new instance of the AlbumThumbnail class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public AlbumThumbnail(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeAlbumThumbnailName, Resources.ButtonTypeAlbumThumbnailDescription, Resources.MainGroupName, Resources.SubPictures)
        {
            // This is a list type, so each button takes one album according to its ListIndex.
            // Pressing it runs the default command by default.
            this.IsList = true;
            this.DefaultCommands = new List<string>(new string[] { "{1B4F2AA3-3ABA-47d0-BDE0-5A7707455006}" });
        }

        /// <summary>
        /// Refresh function
        /// </summary>
        /// <param name="buttonId">Button to refresh</param>
        /// <param name="properties">The list of properties</param>
        public override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            this.Document.FacebookButtonVisibleNotify();
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);

            // ListIndex is passed through as given. A null result means no album sits at that
            // scroll slot.
            Album album = this.Document.GetAlbumForScroll(button.ButtonType.ListIndex);
            if (album == null)
            {
                // Empty slots are cleared and hidden, so they show neither stale text nor stale
                // images.
                button.TextObject.Text = string.Empty;
                button.Visible = false;
                return;
            }

            // An empty cover path becomes string.Empty, so the picture file name is never set to
            // null.
            button.PictureFileName = string.IsNullOrEmpty(album.GetCoverPath()) ? string.Empty : album.GetCoverPath();
            button.TextObject.Text = album.Name;
            button.Visible = true;

            // An album whose Aid is "loading" is a placeholder. It is shown but cannot be selected
            // until real data replaces it.
            if (album.Aid == "loading")
            {
                this.Document.SetButtonSelectable(button, false);
            }
            else
            {
                this.Document.SetButtonSelectable(button, true);
            }
        }

        /// <summary>
        /// Update function for Setup View Button of this button type
        /// </summary>
        /// <param name="buttonId">ID of the button to update</param>
        /// <param name="properties">List of properties of the button</param>
        public override void UpdateButtonSetupView(int buttonId, List<IProperty> properties)
        {
            // Setup view is handled here instead of in the base, so the index suffix is always
            // added, even for a negative ListIndex.
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            if (button == null)
            {
                // When the id does not resolve to a display button, nothing is changed.
                return;
            }

            // The resource name is used rather than this.Name, and the index is shown one-based.
            button.FixedSetupViewText = Resources.ButtonTypeAlbumThumbnailName + " " + (button.ButtonType.ListIndex + 1).ToString();

            button.LockNormalText = true;
        }
    }
}
