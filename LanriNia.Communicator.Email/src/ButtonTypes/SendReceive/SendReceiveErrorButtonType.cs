/*
 * Shows the latest send or receive error from the email document's upload and download manager,
 * and hides the button when there is none. The manager's Error event triggers a refresh and redraw
 * of every button of this type; UpdateButton then reads HasError and the stored header and text.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Properties;
using VSCommunicatorLib;
using IDisplayObject = VSCommunicatorLib.IDisplayObject;

namespace LanriNia.Communicator.Email.ButtonTypes.SendReceive
{
    internal class SendReceiveErrorButtonType:PluginButtonTypeClass<EmailDocument>
    {
        private const string ButtonTypeID = "{F40E1722-4829-4e91-8908-2181D0C5703D}";

        public SendReceiveErrorButtonType(EmailDocument document)
            : base(ButtonTypeID,
            Resources.SendReceiveErrorButtonTypeName,
            Resources.SendReceiveErrorButtonTypeDescription,
            Resources.ButtonTypeGroupName,
            Resources.SendAndReceiveButtonTypeSubGroup)
        {
            Document = document;
            // The Error event passes no arguments, so the handler only requests a refresh and the
            // error details are read in UpdateButton.
            Document.UpAndDowloadManager.Error += UpAndDowloadManagerError;
        }

        private void UpAndDowloadManagerError()
        {
            Plugin.RefreshButtonAndRedraw(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton == null)
            {
                return;
            }

            // Visibility follows HasError, so the button only appears while an error is recorded.
            if (Document.UpAndDowloadManager.HasError)
            {
                // Header and detail text are joined on separate lines.
                displayButton.TextObject.Text = Document.UpAndDowloadManager.ErrorMessageHeader + Environment.NewLine + Document.UpAndDowloadManager.ErrorMessageText;
                ((IDisplayObject)displayButton).Visible = true;
            }
            else
            {
                displayButton.TextObject.Text = string.Empty;
                ((IDisplayObject)displayButton).Visible = false;
            }
        }
    }
}
