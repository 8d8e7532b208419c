using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.ButtonTypes.SendReceive
{
    /// <summary>
    /// List button type: beside each task name (SendReceiveTaskListNameButtonType, same list
    /// index) it shows how far that task is, in messages.
    /// </summary>
    internal class SendReceiveTaskListProgressButtonType : PluginButtonTypeClass<EmailDocument>
    {
        private const string ButtonTypeID = "{5F1D2C6E-7B0A-4D8E-9C3F-2A41E6B7D905}";

        private int _sent, _toSend, _received, _toReceive;

        public SendReceiveTaskListProgressButtonType(EmailDocument document)
            : base(ButtonTypeID,
            Resources.SendReceiveTaskListProgressButtonTypeName,
            Resources.SendReceiveTaskListProgressButtonTypeDescription,
            Resources.ButtonTypeGroupName,
            Resources.SendAndReceiveButtonTypeSubGroup)
        {
            Document = document;
            IsList = true;
            Document.UpAndDowloadManager.Started += (s, e) => { _sent = _toSend = _received = _toReceive = 0; Refresh(); };
            Document.UpAndDowloadManager.Ended += (s, e) => Refresh();
            Document.UpAndDowloadManager.UploadManager.ULStepChange += step => Refresh();
            Document.UpAndDowloadManager.DownloadManager.DLStepChange += step => Refresh();
            Document.UpAndDowloadManager.UploadManager.ULStepProgress += (n, total) => { _sent = n; _toSend = total; Refresh(); };
            Document.UpAndDowloadManager.DownloadManager.DLStepProgress += (n, total) => { _received = n; _toReceive = total; Refresh(); };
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
                displayButton.TextObject.Text = SendingText(manager.UploadManager.CurrentStep);
            else if (manager.IsReceiveTask(nIndex))
                displayButton.TextObject.Text = ReceivingText(manager.DownloadManager.CurrentStep);
            else
                displayButton.TextObject.Text = string.Empty;
        }

        private string SendingText(UploadManager.UL_STEPS step)
        {
            switch (step)
            {
                case UploadManager.UL_STEPS.UL_UPLOAD_STARTED:
                    return string.Format(Resources.ULDL_X1_OF_X2, _sent, _toSend);
                case UploadManager.UL_STEPS.UL_UPLOAD_FINISHED:
                    return _toSend == 0 ? Resources.ULDL_TASK_STATUS_NO_MESSAGES_TO_SEND : string.Format(Resources.ULDL_TASK_STATUS_X_MESSAGES_SENT, _toSend);
                default:
                    return string.Empty;
            }
        }

        private string ReceivingText(DownloadManager.DL_STEPS step)
        {
            switch (step)
            {
                case DownloadManager.DL_STEPS.DL_DOWNLOAD_STARTED:
                    return _toReceive == 0 ? Resources.ULDL_TASK_STATUS_CHECKING_FOR_NEW_MAILS : string.Format(Resources.ULDL_X1_OF_X2, _received, _toReceive);
                case DownloadManager.DL_STEPS.DL_DOWNLOAD_CLEANING:
                    return Resources.ULDL_STATE_CLEANING_UP_ON_SERVER;
                case DownloadManager.DL_STEPS.DL_DOWNLOAD_FINISHED:
                    return _toReceive == 0 ? Resources.ULDL_TASK_STATUS_NO_NEW_MESSAGES : string.Format(Resources.ULDL_TASK_STATUS_X_MESSAGES_RECEIVED, _toReceive);
                default:
                    return string.Empty;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton == null)
                return;

            displayButton.LockNormalText = true;
            displayButton.FixedSetupViewText = Resources.SendReceiveTaskListProgressButtonTypeSetupViewText + " " + (displayButton.ButtonType.ListIndex + 1);
        }
    }
}
