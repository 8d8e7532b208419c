/*
 * Deletes the picture currently shown in the viewer, with an optional prompt. A single Prompt
 * property holds the flag as bool text written by ShowDialog. GetPrompt reads it with false as the
 * default, and both Execute and GetDetails depend on it.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class ViewerDelete : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{F68D7544-2992-4ca0-A7EE-BA5F245AF9A9}";

        public const string PromptName = "Prompt";

        public ViewerDelete()
            : base(CommandID, Resources.CommandDeleteViewerName, Resources.CommandDeleteViewerDescription, Resources.PluginName, Resources.PictureViewerSlideshowSubGroup)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            var picture = this.Document.PictureLibrary.Viewer.GetCurrent();
            // With no current picture, nothing is deleted and no message appears.
            if (picture != null)
            {
                try
                {
                    // The prompt flag is handed to DeleteFile. Any exception from it is caught,
                    // and its message is shown in a box titled with the plugin name, so it does
                    // not propagate.
                    this.Document.PictureLibrary.DeleteFile(picture, GetPrompt(properties));
                }
                catch (Exception ex)
                {
                    CommunicatorMessageBox.Show(Resources.PluginName, ex.Message);
                }
            }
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
                // Stores the flag as its ToString text, True or False, replacing any earlier
                // properties.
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
