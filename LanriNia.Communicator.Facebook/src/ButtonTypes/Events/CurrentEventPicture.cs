using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Events
{
    using Properties;
    using LanriNia.Communicator.Facebook.Engine;
    using VSCommunicatorLib;
    using LanriNia.Communicator.PluginBase;

    /// <summary>
    /// The button type class
    /// </summary>
    internal class CurrentEventPicture : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{25D67F47-8250-40e1-9494-C7C1A17A3469}";

        /// <summary>
        /// Initializes a new instance of the CurrentEventPicture class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public CurrentEventPicture(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeCurrentEventPictureName, Resources.ButtonTypeCurrentEventPictureDescription, Resources.MainGroupName, Resources.SubEvents)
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
            string eventPicture = this.GetEventPicture();
            button.PictureFileName = eventPicture;
        }

        /// <summary>
        /// Get the picture of the current event
        /// </summary>
        /// <returns>The path of the picture of the current event</returns>
        private string GetEventPicture()
        {
            EventItem currentEvent = this.Document.GetCurrentEvent();

            // With no current event, null is returned and assigned as the picture file name,
            // unlike the empty string used elsewhere.
            if (currentEvent == null)
            {
                return null;
            }

            return currentEvent.GetPicturePath();
        }
    }
}
