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
    internal class CurrentEventGuestName : FacebookButtonTypeBase
    {
        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string ButtonId = "{8DC45DEE-4D78-45a5-AC63-55A37FE467B5}";

        /// <summary>
        /// Initializes a new instance of the CurrentEventGuestName class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        public CurrentEventGuestName(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeCurrentEventGuestNameName, Resources.ButtonTypeCurrentEventGuestNameDescription, Resources.MainGroupName, Resources.SubEvents)
        {
            // This is a list type indexed by guest slot. It shares its default command with the
            // other guest types.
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
                // The text is not cleared here, so a hidden slot keeps its old text until a guest
                // fills it again.
                return;
            }
            else
            {
                button.Visible = true;
            }

            button.TextObject.Text = user.Name;
            // Guests without a user id are shown but cannot be selected.
            this.Document.SetButtonSelectable(button, !string.IsNullOrEmpty(user.UserId));
        }
    }
}
