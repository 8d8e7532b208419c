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
    internal class EventEndTime : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{4D321A24-A3B6-405c-83A9-43AD9D46D82F}";

        /// <summary>
        /// Initializes a new instance of the EventEndTime class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public EventEndTime(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeEventEndTimeName, Resources.ButtonTypeEventEndTimeDescription, Resources.MainGroupName, Resources.SubEvents)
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
            string endTime = this.GetEventEndTime();
            button.TextObject.Text = endTime;
        }

        /// <summary>
        /// Get the end time of the current event
        /// </summary>
        /// <returns>The end time of the current event</returns>
        private string GetEventEndTime()
        {
            EventItem currentEvent = this.Document.GetCurrentEvent();

            // With no current event the end time is empty. Otherwise the event formats its own end
            // time.
            if (currentEvent == null)
            {
                return string.Empty;
            }

            return currentEvent.EndTimeString();
        }
    }
}
