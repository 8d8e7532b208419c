/*
 * Lets the user pick a file and attaches it to the message being composed. It also remembers the
 * file's folder in the settings as the starting folder for the next pick.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email.Actions
{
    internal class NewMessageAttachmentListAddAttachmentCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{55F12CA3-F5FE-48d4-9FF0-B2BA87F7689B}";

        public NewMessageAttachmentListAddAttachmentCommand() : base(NewMessageAttachmentListAddAttachmentCommand.CommandID, Resources.NewMessageAttachmentListAddAttachmentCommandName, Resources.NewMessageAttachmentListAddAttachmentCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            // get the file to attach
            string fname = GetAttachmentFilePath();

            // if one was selected then attach it
            if (!string.IsNullOrEmpty(fname))
            {
                // Saves the chosen file's folder, so the next file dialog opens where this one
                // left off.
                Settings.Default.PathLastAttachmentAddedFrom = System.IO.Path.GetDirectoryName(fname);

                this.Document.AddAttachmentToNewMessage(fname);
            }
        }

        private string GetAttachmentFilePath()
        {
            // Any exception while showing the dialog is turned into an empty string, which Execute
            // treats the same as a cancelled pick.
            try
            {
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();

                ofd.Filter = Resources.FILE_FILTER_ALL;
                ofd.InitialDirectory = Settings.Default.PathLastAttachmentAddedFrom;

                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return ofd.FileName;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
            // Reached when the user closes the dialog without OK.
            return string.Empty;
        }
    }
}
