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
    internal class UploadPicture : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{7D6A1CFA-FFBE-4c88-8964-0FC0713036DD}";

        /// <summary>
        /// Initializes a new instance of the UploadPicture class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public UploadPicture(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeUploadPictureName, Resources.ButtonTypeUploadPictureDescription, Resources.MainGroupName, Resources.SubPictures)
        {
        }

        /// <summary>
        /// Refresh function
        /// </summary>
        /// <param name="buttonId">Button to refresh</param>
        /// <param name="properties">The list of properties</param>
        public override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            // The document is notified on every refresh, even when the button ends up hidden.
            this.Document.FacebookButtonVisibleNotify();
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);

            // Uploading is offered only while the logged-in user is the active user. In every
            // other case the button is hidden.
            if (this.Document.LoggedInUserIsActiveUser())
            {
                button.Visible = true;
            }
            else
            {
                button.Visible = false;
            }
        }
    }
}
