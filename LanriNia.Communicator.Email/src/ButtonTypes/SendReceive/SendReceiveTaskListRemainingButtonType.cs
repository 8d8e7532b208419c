using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.ButtonTypes.SendReceive
{
    /// <summary>
    /// List button type: beside each task name (same list index) it shows how much of the message
    /// being sent or received is done, in bytes.
    /// </summary>
    internal class SendReceiveTaskListRemainingButtonType : PluginButtonTypeClass<EmailDocument>
    {
        private const string ButtonTypeID = "{C8A7E4B2-3D19-4F60-8E5A-71B0D2C9F346}";

        private int _sendDone, _sendTotal, _receiveDone, _receiveTotal;

        public SendReceiveTaskListRemainingButtonType(EmailDocument document)
            : base(ButtonTypeID,
            Resources.SendReceiveTaskListRemainingButtonTypeName,
            Resources.SendReceiveTaskListRemainingButtonTypeDescription,
            Resources.ButtonTypeGroupName,
            Resources.SendAndReceiveButtonTypeSubGroup)
        {
            Document = document;
            IsList = true;
            Document.UpAndDowloadManager.Started += (s, e) => { _sendDone = _sendTotal = _receiveDone = _receiveTotal = 0; Refresh(); };
            Document.UpAndDowloadManager.Ended += (s, e) => Refresh();
            Document.UpAndDowloadManager.UploadManager.ULMessageProgress += (done, total) => { _sendDone = done; _sendTotal = total; Refresh(); };
            Document.UpAndDowloadManager.DownloadManager.DLMessageProgress += (done, total) => { _receiveDone = done; _receiveTotal = total; Refresh(); };
        }

        private void Refresh()
        {
            if (Plugin != null)
                Plugin.RefreshButtonAndRedraw(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton == null)
                return;

            UpAndDownLoadManager manager = Document.UpAndDowloadManager;
            int nIndex = displayButton.ButtonType.ListIndex;
            if (manager.IsSendTask(nIndex))
                displayButton.TextObject.Text = _sendTotal > 0 ? string.Format(Resources.ULDL_X1_OF_X2_COMPLETED, _sendDone, _sendTotal) : string.Empty;
            else if (manager.IsReceiveTask(nIndex))
                displayButton.TextObject.Text = _receiveTotal > 0 ? string.Format(Resources.ULDL_X1_OF_X2_COMPLETED, _receiveDone, _receiveTotal) : string.Empty;
            else
                displayButton.TextObject.Text = string.Empty;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton == null)
                return;

            displayButton.LockNormalText = true;
            displayButton.FixedSetupViewText = Resources.SendReceiveTaskListRemainingButtonTypeSetupViewText + " " + (displayButton.ButtonType.ListIndex + 1);
        }
    }
}
