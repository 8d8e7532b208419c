using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Album
{
    using System.Globalization;
    using Properties;
    using LanriNia.Communicator.Facebook.Engine;
    using VSCommunicatorLib;
    using LanriNia.Communicator.PluginBase;

    /// <summary>
    /// The button type class
    /// </summary>
    internal class CurrentPictureCaption : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{6CC63434-EB2D-4020-92F4-D1F90034B543}";

        /// <summary>
        /// Initializes a new instance of the CurrentPictureCaption class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public CurrentPictureCaption(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeCurrentPictureCaptionsName, Resources.ButtonTypeCurrentPictureCaptionsDescription, Resources.MainGroupName, Resources.SubPictures)
        {
        }

        /// <summary>
        /// Refresh function
        /// </summary>
        /// <param name="buttonId">Button to refresh</param>
        /// <param name="properties">The list of properties</param>
        public override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            // The document is told that a plugin button is visible before any content is read.
            this.Document.FacebookButtonVisibleNotify();
            // The cast and lookup assume the id belongs to a display button, and button is not
            // null-checked before use.
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);

            AlbumPicture currentPicture = this.Document.GetCurrentPicture();
            string caption = null;

            // With no current picture the caption stays null, and the null is assigned to the
            // button text.
            if (currentPicture != null)
            {
                // The creation time uses the invariant culture, so the caption format does not
                // change with the machine's locale.
                caption = string.Format(
                    Resources.DisplayCurrentPictureCaptionFormatString,
                    currentPicture.Description,
                    currentPicture.Created.ToString(CultureInfo.InvariantCulture));
            }

            button.TextObject.Text = caption;
        }
    }
}
