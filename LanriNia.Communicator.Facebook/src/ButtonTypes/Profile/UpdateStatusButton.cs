using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Profile
{
    /// <summary>
    ///Update Status Button type.
    /// </summary>
    internal class UpdateStatusButton : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{833F2F58-6609-4eaa-8457-3BD647D92D0F}";

        /// <summary>
        /// Initializes a new instance of the UpdateStatusButton class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public UpdateStatusButton(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeUpdateStatusName, Resources.ButtonTypeUpdateStatusDescription, Resources.MainGroupName, Resources.SubProfile)
        {
        }

        /// <summary>
        /// Called once per draw cycle to update the contents of the button.
        /// </summary>
        /// <param name="buttonId">A handle to the button as specified when the button was added to the plugin display.</param>
        /// <param name="properties">Collect
        ///     if applicable</param>
        public override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);

            if (Document.LoggedInUserIsActiveUser())
            {
                // Updating status is only offered on the user's own profile.
                Document.SetButtonSelectable(button, true);
                button.Visible = true;
                button.TextObject.Text = Resources.DisplayUpdateStatus;
            }
            else
            {
                // On another user's profile the button is both hidden and not selectable, so
                // scanning cannot land on an invisible button.
                Document.SetButtonSelectable(button, false);
                button.Visible = false;
            }
        }
    }
}
