/*
 * Shows the length of the pending call on a single button as formatted time text, refreshed on
 * each update. The button is blank when no call is pending. Every update also asks the document
 * for its SkypeKit discontinued popup, whether or not the button exists.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Utilities;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls
{
    class CurrentCallDurationButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{E99BE1FD-6204-44E2-9A0F-C007D0830248}";

        /// <summary>
        /// constructor.
        /// </summary>
        public CurrentCallDurationButtonType()
            : base(ButtonTypeID, Resources.Duration, Resources.CurrentCallDurationDescription, Resources.MainGroupName, Resources.CurrentCall)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            IDisplayButton currentButton = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                if (this.Document.PendingSkypeCall != null)
                {
                    // The document's duration is cast to int and passed to GetTimeFromSeconds for
                    // formatting.
                    currentButton.TextObject.Text = SkypePluginExtensions.GetTimeFromSeconds((int)Document.GetPendingCallDuration());
                }
                else
                {
                    // Blank when there is no pending call, so an ended call's duration does not
                    // remain.
                    currentButton.TextObject.Text = "";
                }
            }

            // Called on every update, even when the button is not found or no call is pending.
            Document.RequireSkypeKitDiscontinuedPopup();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton currentButton = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                // The setup view uses the type's display name as fixed text.
                currentButton.FixedSetupViewText = this.Name;
                currentButton.LockNormalText = true;
            }
        }
    }
}
