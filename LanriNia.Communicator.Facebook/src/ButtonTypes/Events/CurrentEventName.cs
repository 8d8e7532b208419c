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
    internal class CurrentEventName : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{F9DB502E-2513-4f67-BF18-7BF73B55CD4C}";

        /// <summary>
        /// Initializes a new instance of the CurrentEventName class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public CurrentEventName(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeCurrentEventNameName, Resources.ButtonTypeCurrentEventNameDescription, Resources.MainGroupName, Resources.SubEvents)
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
            string eventName = this.GetEventName();
            button.TextObject.Text = eventName;
        }

        /// <summary>
        /// Get the name of the current event
        /// </summary>
        /// <returns>The name of the current event</returns>
        private string GetEventName()
        {
            EventItem currentEvent = this.Document.GetCurrentEvent();

            // With no current event the name is empty rather than null.
            if (currentEvent == null)
            {
                return string.Empty;
            }

            return currentEvent.Name;
        }
    }
}
