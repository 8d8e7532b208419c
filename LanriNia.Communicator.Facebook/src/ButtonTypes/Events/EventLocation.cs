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
    internal class EventLocation : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{1869E5E3-9F12-4e3b-86A3-E62565EAD131}";

        /// <summary>
        /// Initializes a new instance of the EventLocation class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public EventLocation(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeEventLocationName, Resources.ButtonTypeEventLocationDescription, Resources.MainGroupName, Resources.SubEvents)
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
            string eventLocation = this.GetEventLocation();
            button.TextObject.Text = eventLocation;
        }

        /// <summary>
        /// Get the location of the event
        /// </summary>
        /// <returns>The location of the event</returns>
        private string GetEventLocation()
        {
            EventItem currentEvent = this.Document.GetCurrentEvent();

            // With no current event the location is empty. Otherwise the event's Location is
            // passed through unchanged, including null.
            if (currentEvent == null)
            {
                return string.Empty;
            }

            return currentEvent.Location;
        }
    }
}
