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
    internal class CurrentEventInfo : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{48125549-5937-4509-8E78-3F2465F7340C}";

        /// <summary>
        /// Initializes a new instance of the CurrentEventInfo class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public CurrentEventInfo(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeCurrentEventInfoName, Resources.ButtonTypeCurrentEventInfoDescription, Resources.MainGroupName, Resources.SubEvents)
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
            string eventInfo = this.GetEventInfo();
            button.TextObject.Text = eventInfo;
            // The text scrolls by 10% of the button height per scroll step. For example, height
            // 200 at position 3 gives an offset of -60. The cast to int truncates the result
            // toward zero.
            button.TextObject.OffsetY = (int)(-0.1 * button.Height * this.Document.GetSingleButtonScrollPosition(CurrentEventInfo.ButtonId));
        }

        /// <summary>
        /// Get extended information about the current event
        /// </summary>
        /// <returns>Extended information about the event</returns>
        private string GetEventInfo()
        {
            EventItem currentEvent = this.Document.GetCurrentEvent();

            // With no current event the text is empty, so the button shows nothing.
            if (currentEvent == null)
            {
                return string.Empty;
            }

            return currentEvent.Description;
        }
    }
}
