/*
 * Prints the picture currently shown in the viewer, with an optional yes/no confirmation first.
 * The Prompt property is written by ShowDialog as bool text and read by GetPrompt with false as
 * the default. It decides whether Execute asks first and whether GetDetails mentions the prompt.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class ViewerPrint : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{FA1D104C-0829-4080-8BE4-E2C5747B2A9D}";

        public const string PromptName = "Prompt";

        public ViewerPrint()
            : base(CommandID, Resources.CommandViewerPrintName, Resources.CommandViewerPrintDescription, Resources.PluginName, Resources.PictureViewerSlideshowSubGroup)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            var currentPicture = this.Document.PictureLibrary.Viewer.GetCurrent();
            // With no current picture there is nothing to print, so no prompt is shown.
            if (currentPicture == null)
            {
                return;
            }
            string title = Resources.PluginName;
            string msg = string.Format(Resources.PrintingWarning,"1");

            // The && short-circuits, so the message box appears only when prompting is on. Only a
            // No answer cancels; any other result goes on to print.
            if ((GetPrompt(properties) == true) && (CommunicatorMessageBox.Show(title, msg, VsMsgBoxType.vbYesNo, VsMsgBoxIcon.vbQuestion) == VsMsgBoxResult.vbNo))
            {
                return;
            }
            currentPicture.Graphic.Print();
        }

        public override string GetDetails(List<IProperty> properties)
        {
            if (GetPrompt(properties))
            {
                return Resources.PromptToConfirm;
            }
            return "";
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            PromptBefore frm = new PromptBefore(this.Name, GetPrompt(properties));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                // On OK the list is reduced to one Prompt entry holding True or False; cancel
                // keeps the list and returns false.
                properties.Add(new PropertyClass(PromptName, frm.Prompt.ToString()));
                return true;
            }
            return false;
        }

        private bool GetPrompt(List<IProperty> properties)
        {
            return GetPropertyValue(properties, PromptName, false);
        }
    }
}
