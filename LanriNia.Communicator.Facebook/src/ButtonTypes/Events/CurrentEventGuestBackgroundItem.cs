using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Events
{
    using LanriNia.Communicator.Facebook.Engine;
    using VSCommunicatorLib;
    using Properties;
    using LanriNia.Communicator.PluginBase;

    /// <summary>
    /// The button type class
    /// </summary>
    internal class CurrentEventGuestBackgroundItem : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{A0BA4872-0288-4CA1-8D15-B0C750E485D7}";

        /// <summary>
        /// Initializes a new instance of the CurrentEventGuestBackgroundItem class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public CurrentEventGuestBackgroundItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeCurrentEventGuestBackgroundItemName, Resources.ButtonTypeCurrentEventGuestBackgroundItemDescription, Resources.MainGroupName, Resources.SubEvents)
        {
            // This is a list type indexed by guest slot. The guest name and picture types share
            // the same default command.
            this.IsList = true;
            this.DefaultCommands = new List<string>(new string[] { "{C220B0AB-9E95-4e79-8D2D-E91036D87AB7}" });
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
            // A null guest means the slot is beyond the guest list.
            FacebookUser user = this.Document.GetEventGuest(index);

            if (user == null)
            {
                button.Visible = false;
                // The hidden slot returns early, so its selectable state is left as it was last
                // set.
                return;
            }
            else
            {
                button.Visible = true;
            }

            // Guests without a user id are shown but cannot be selected.
            this.Document.SetButtonSelectable(button, !string.IsNullOrEmpty(user.UserId));
        }
    }
}
