/*
 * Shows overall send and receive progress as a count of finished parts out of the parts in the
 * current run. The button is refreshed and redrawn when the upload and download manager starts or
 * ends and whenever the upload or download manager changes step. UpdateButton gives priority to a
 * cancellation message, then to a server-update message during the download cleaning step, and
 * otherwise counts finished parts. In setup view a fixed descriptive text is shown.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Properties;
using VSCommunicatorLib;
using IDisplayObject = VSCommunicatorLib.IDisplayObject;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.EmailEngine;

namespace LanriNia.Communicator.Email.ButtonTypes.SendReceive
{
    internal class SendReceiveOverallProgressButtonType : PluginButtonTypeClass<EmailDocument>
    {
        private const string ButtonTypeID = "{0E5A5DC8-0ED3-4536-8BB9-DC94A3864647}";

        public SendReceiveOverallProgressButtonType(EmailDocument document)
            : base(ButtonTypeID,
            Resources.SendReceiveOverallProgressButtonTypeName,
            Resources.SendReceiveOverallProgressButtonTypeDescription,
            Resources.ButtonTypeGroupName,
            Resources.SendAndReceiveButtonTypeSubGroup)
        {
            Document = document;
            Document.UpAndDowloadManager.Started += UpAndDowloadManagerStarted;
            Document.UpAndDowloadManager.Ended += UpAndDowloadManagerEnded;

            // Step changes in either direction refresh the button, so the finished count updates
            // as soon as an upload or download reaches its finished step.
            Document.UpAndDowloadManager.UploadManager.ULStepChange += UploadManagerUlStepChange;
            Document.UpAndDowloadManager.DownloadManager.DLStepChange += DownloadManagerDlStepChange;
        }

        private void DownloadManagerDlStepChange(DownloadManager.DL_STEPS nStep)
        {
            Plugin.RefreshButtonAndRedraw(ButtonTypeID);
        }

        private void UploadManagerUlStepChange(UploadManager.UL_STEPS nStep)
        {
            Plugin.RefreshButtonAndRedraw(ButtonTypeID);
        }

        private void UpAndDowloadManagerEnded(object sender, EventArgs eventArgs)
        {
            Plugin.RefreshButtonAndRedraw(ButtonTypeID);
        }

        private void UpAndDowloadManagerStarted(object sender, EventArgs e)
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

            // Checked first, so a cancelled run always shows the cancelling text whatever step the
            // managers are on.
            if (Document.UpAndDowloadManager.Cancelled)
            {
                displayButton.TextObject.Text = Resources.Canceling;
            }
            else if (Document.UpAndDowloadManager.DownloadManager.CurrentStep == DownloadManager.DL_STEPS.DL_DOWNLOAD_CLEANING)
            {
                displayButton.TextObject.Text = Resources.UpdatingServer;
            }
            else
            {
                // Each enabled direction adds one part to the total and one finished part if its
                // manager is on its finished step. For example, with sending and receiving both
                // on, upload finished and download still running, the text shows 1 of 2; with
                // neither enabled it shows 0 of 0.
                int nSteps = 0;
                int nTotal = 0;
                if (Document.UpAndDowloadManager.DoSend)
                {
                    nTotal++;
                    if (Document.UpAndDowloadManager.UploadManager.CurrentStep == UploadManager.UL_STEPS.UL_UPLOAD_FINISHED)
                    {
                        nSteps++;
                    }
                }
                if (Document.UpAndDowloadManager.DoReceive)
                {
                    nTotal++;
                    if (Document.UpAndDowloadManager.DownloadManager.CurrentStep == DownloadManager.DL_STEPS.DL_DOWNLOAD_FINISHED)
                    {
                        nSteps++;
                    }
                }
                displayButton.TextObject.Text = string.Format(Resources.ULDL_X1_OF_X2_COMPLETED, nSteps, nTotal);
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
            // Setup view shows a fixed resource text instead of live progress.
            displayButton.FixedSetupViewText = Resources.SendReceiveOverallProgressButtonTypeSetupViewText;
        }
    }
}
