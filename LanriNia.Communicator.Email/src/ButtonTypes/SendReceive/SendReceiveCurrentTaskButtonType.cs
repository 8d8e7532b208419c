/*
 * Shows which kind of transfer the email document's upload and download manager is running: send
 * and receive, or receive only. The text is rebuilt from the manager's DoSend flag on each update,
 * and the manager's Started and Ended events refresh and redraw every button of this type. In
 * setup view the button shows a fixed descriptive text.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Properties;
using VSCommunicatorLib;
using IDisplayObject=VSCommunicatorLib.IDisplayObject;

namespace LanriNia.Communicator.Email.ButtonTypes.SendReceive
{
    internal class SendReceiveCurrentTaskButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{BB46A6B9-8C11-48f4-A4E9-5108980A04B8}";
        
        public SendReceiveCurrentTaskButtonType(EmailDocument document)
            : base(ButtonTypeID,
            Resources.SendReceiveCurrentTaskButtonTypeName,
            Resources.SendReceiveCurrentTaskButtonTypeDescription,
            Resources.ButtonTypeGroupName,
            Resources.SendAndReceiveButtonTypeSubGroup)
        {
            Document = document;

            // Refreshing on both start and end lets the label follow the DoSend flag whenever a
            // new run begins.
            Document.UpAndDowloadManager.Started += RefreshButton;
            Document.UpAndDowloadManager.Ended += RefreshButton;
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton == null)
            {
                return;
            }

            // DoSend true means the run includes sending, so the combined label is used; otherwise
            // the receive-only label is shown.
            if (Document.UpAndDowloadManager.DoSend)
            {
                displayButton.TextObject.Text = Resources.ULDL_SEND_AND_RECEIVE_MESSAGES;
            }
            else
            {
                displayButton.TextObject.Text = Resources.ULDL_RECEIVE_MESSAGES;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton == null)
            {
                return;
            }

            displayButton.LockNormalText = true;
            // Setup view shows a fixed resource text instead of the live task description.
            displayButton.FixedSetupViewText = Resources.SendReceiveCurrentTaskButtonTypeSetupViewText;
        }

        private void RefreshButton(object sender, EventArgs e)
        {
            Plugin.RefreshButtonAndRedraw(ButtonTypeID);
        }
    }
}
