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
    internal class EventListBackgroundItem : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{B619D634-A8D9-415E-9D45-788842973D42}";

        /// <summary>
        /// Initializes a new instance of the EventListBackgroundItem class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public EventListBackgroundItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeEventListBackgroundName, Resources.ButtonTypeEventListBackgroundDescription, Resources.MainGroupName, Resources.SubEvents)
        {
            // This is a list type indexed by event slot. The list picture and RSVP types share the
            // same default command.
            this.IsList = true;
            this.DefaultCommands = new List<string>(new string[] { "{07DD5A7A-FEB1-4bbe-9499-FB30A7755939}" });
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
            int index = button.ButtonType.ListIndex;
            string eventName = this.GetEventName(index);

            // Both a missing event and an event with an empty name make the slot hidden and
            // unselectable.
            if (string.IsNullOrEmpty(eventName))
            {
                button.Visible = false;
                this.Document.SetButtonSelectable(button, false);
                return;
            }

            // An event named with the loading text is a placeholder. It stays visible but cannot
            // be selected until it has loaded.
            this.Document.SetButtonSelectable(button, eventName != Resources.DisplayLoading);
            button.Visible = true;
        }

        /// <summary>
        /// Get the name of the event at the specified index
        /// </summary>
        /// <param name="index">The position of the event</param>
        /// <returns>The name of the event</returns>
        private string GetEventName(int index)
        {
            EventItem theEvent = this.Document.GetEvent(index);

            if (theEvent == null)
            {
                return string.Empty;
            }

            return theEvent.Name;
        }
    }
}
