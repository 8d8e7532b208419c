using System;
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
    internal class EventListRsvp : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{FE3A0D01-98E8-4796-B0BC-5C68DB0FBB2D}";

        /// <summary>
        /// Initializes a new instance of the EventListRsvp class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public EventListRsvp(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeEventListRSVPName, Resources.ButtonTypeEventListRSVPDescription, Resources.MainGroupName, Resources.SubEvents)
        {
            // This is a list type indexed by event slot. It shares its default command with the
            // other event list types.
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
            string rsvpStatus = this.GetEventRsvpStatus(index);

            // Only a missing event hides the slot. A null RsvpStatus on an existing event also
            // returns null, so that event is hidden too.
            if (rsvpStatus == null)
            {
                button.TextObject.Text = string.Empty;
                button.Visible = false;
                this.Document.SetButtonSelectable(button, false);
                return;
            }

            // An empty or unknown status that is not null still shows, as the not-replied text.
            button.TextObject.Text = LocalizeRsvp(rsvpStatus);
            button.Visible = true;
            this.Document.SetButtonSelectable(button, true);
        }

        /// <summary>
        /// Localize an rsvp status
        /// </summary>
        /// <param name="rsvp">The rsvp status</param>
        /// <returns>The localized rsvp status</returns>
        private static string LocalizeRsvp(string rsvp)
        {
            // The comparisons ignore case and use ordinal rules, so "Attending" and "ATTENDING"
            // map the same way regardless of culture.
            if (String.Compare(rsvp, "attending", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Resources.DisplayAttending;
            }

            if (String.Compare(rsvp, "unsure", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Resources.DisplayMaybeAttending;
            }

            if (String.Compare(rsvp, "declined", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Resources.DisplayNotAttending;
            }

            // Any value other than the three known statuses falls through to not-replied.
            return Resources.DisplayNotReplied;
        }

        /// <summary>
        /// Get the rsvp status of the event at the specified index
        /// </summary>
        /// <param name="index">The position of the event</param>
        /// <returns>The rsvp status of the event</returns>
        private string GetEventRsvpStatus(int index)
        {
            EventItem theEvent = this.Document.GetEvent(index);

            if (theEvent == null)
            {
                return null;
            }

            return theEvent.RsvpStatus;
        }
    }
}
