/*
 * Shows, for each entry of a list button, whether that task position in the upload and download
 * manager is a send or a receive task. Each button reads its own ListIndex and asks the manager to
 * classify it; positions that are neither get empty text. In setup view each entry is labelled
 * with a fixed text and a one-based position number.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Properties;
using VSCommunicatorLib;
using IDisplayObject = VSCommunicatorLib.IDisplayObject;

namespace LanriNia.Communicator.Email.ButtonTypes.SendReceive
{
    internal class SendReceiveTaskListNameButtonType : PluginButtonTypeClass<EmailDocument>
    {
        private const string ButtonTypeID = "{192C84EF-FF0F-4f24-9170-AD45C0611C62}";

        public SendReceiveTaskListNameButtonType(EmailDocument document)
            : base(ButtonTypeID,
            Resources.SendReceiveTaskListNameButtonTypeName,
            Resources.SendReceiveTaskListNameButtonTypeDescription,
            Resources.ButtonTypeGroupName,
            Resources.SendAndReceiveButtonTypeSubGroup)
        {
            Document = document;
            // Marks this as a list button type, so each button carries a ListIndex that
            // UpdateButton uses to pick its task.
            IsList = true;
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton == null)
            {
                return;
            }

            int nIndex = displayButton.ButtonType.ListIndex;
            // The send check runs first, so an index reported as both a send and a receive task
            // shows the sending text.
            if (Document.UpAndDowloadManager.IsSendTask(nIndex))
            {
                displayButton.TextObject.Text = Resources.Sending;
            }
            else if (Document.UpAndDowloadManager.IsReceiveTask(nIndex))
            {
                displayButton.TextObject.Text = Resources.Receiving;
            }
            else
            {
                // Indexes with no matching task are blanked rather than left showing stale text.
                displayButton.TextObject.Text = string.Empty;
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
            // ListIndex is zero-based, so one is added for display; the first entry is labelled
            // with 1.
            var nIndex = displayButton.ButtonType.ListIndex + 1;
            displayButton.FixedSetupViewText = Resources.SendReceiveTaskListNameButtonTypeSetupViewText + " " + nIndex;
        }
    }
}
