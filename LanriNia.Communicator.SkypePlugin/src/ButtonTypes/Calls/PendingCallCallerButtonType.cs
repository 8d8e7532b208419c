/*
 * Shows the full name of the pending call's partner on a display button and clears the text when
 * the document holds no pending call. Each refresh reads Document.PendingSkypeCall afresh and then
 * runs the document's discontinued-popup check. The setup view shows the type's Name with normal
 * text locked.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls
{
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    internal class PendingCallCallerButtonType : PluginButtonTypeClass<SkypeDocument> 
    {
        public const string ButtonTypeID = "{0FB4B478-D324-4EF0-BFFB-C4C0F78832E0}";

        public PendingCallCallerButtonType() : base(ButtonTypeID, Properties.Resources.CallerName, 
            Properties.Resources.PendingCallCallerButtonTypeDescription, Properties.Resources.MainGroupName, 
            Properties.Resources.IncomingCallPopup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            IDisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID( buttonID );
            if (button != null)
            {
                // With no pending call the text is emptied, so a previous caller's name does not
                // stay on screen.
                if (Document.PendingSkypeCall != null)
                {
                    button.TextObject.Text = Document.PendingSkypeCall.PartnerFullName;
                }
                else
                {
                    button.TextObject.Text = string.Empty;
                }
            }

            // Runs even when the button ID is not found on the display.
            Document.RequireSkypeKitDiscontinuedPopup();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            IDisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
