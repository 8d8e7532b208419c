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
    internal class EventListPicture : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{5F331632-3DF9-4627-808F-CCB210A7B2CD}";

        /// <summary>
        /// Initializes a new instance of the EventListPicture class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public EventListPicture(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeEventListPictureName, Resources.ButtonTypeEventListPictureDescription, Resources.MainGroupName, Resources.SubEvents)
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
            string eventPicture = this.GetEventPicture(index);

            // A null path covers both a missing event and an event without an id. Either way the
            // slot is cleared, hidden and made unselectable.
            if (eventPicture == null)
            {
                button.PictureFileName = string.Empty;
                button.Visible = false;
                this.Document.SetButtonSelectable(button, false);
                return;
            }

            button.Visible = true;
            // Unlike the background item, this type does not check for a loading placeholder. Any
            // event with an id can be selected.
            this.Document.SetButtonSelectable(button, true);
            button.PictureFileName = eventPicture;
        }

        /// <summary>
        /// Get the picture of the event at the specified index
        /// </summary>
        /// <param name="index">The position of the event</param>
        /// <returns>The path of the event picture</returns>
        private string GetEventPicture(int index)
        {
            EventItem theEvent = this.Document.GetEvent(index);
            string picturePath = null;

            // Events with an empty Id are treated like missing ones and get no picture.
            if ((theEvent != null) && !string.IsNullOrEmpty(theEvent.Id))
            {
                picturePath = theEvent.GetPicturePath();
            }

            return picturePath;
        }
    }
}
