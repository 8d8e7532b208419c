/*
 * Deletes the files currently selected in the picture library, governed by a stored "Prompt"
 * option. ShowDialog writes that option into the properties, GetDetails summarises it, and Execute
 * passes it to the library's DeleteSelectedFiles.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    /// <summary>
    /// A command which deletes selected items from the browser.
    /// </summary>
    class BrowserDelete : PluginCommandClass<PictureViewerDocument>
    {
        /// <summary>
        /// The ID of this command
        /// </summary>
        public const string CommandID = "{FC627B70-293D-4c1e-831C-FF9C7B661F25}";

        /// <summary>
        /// The Name of the dialog option
        /// </summary>
        public const string PromptName = "Prompt"; 

        #region Constructors

        public BrowserDelete()
            : base(CommandID, Properties.Resources.CommandDeleteBrowserName, Properties.Resources.CommandDeleteBrowserDescription, Properties.Resources.PluginName, Properties.Resources.PictureBrowserSelectedPicturesSubGroup) // Needs the proper ID, name, description, plugin name and subGroup name
        {
            // With HasDialog set, the Prompt option is configured through ShowDialog.
            HasDialog = true;
        }

        #endregion Constructors

        #region Methods

        public override void Execute(List<IProperty> properties)
        {
            try
            {
                // The stored flag is passed straight to DeleteSelectedFiles; any exception is
                // shown in a message box titled with the plugin name rather than thrown further.
                Document.PictureLibrary.DeleteSelectedFiles(GetPrompt(properties));
            }
            catch (Exception e)
            {
                CommunicatorMessageBox.Show(Properties.Resources.PluginName, e.Message);
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            if (GetPrompt(properties))
            {
                return Properties.Resources.PromptToConfirm;
            }
            // Without the prompt option the details text is empty.
            return "";
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            PromptBefore dialog = new PromptBefore(Name, GetPrompt(properties));
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Clearing first leaves exactly one Prompt property, saved as the bool's text and
                // read back by GetPrompt.
                properties.Clear();
                properties.Add(new PropertyClass(PromptName, dialog.Prompt.ToString()));
                return true;
            }
            // Cancelling leaves the existing properties unchanged.
            return false;
        }
        
        private bool GetPrompt(List<IProperty> properties)
        {
            // A missing Prompt property counts as false, so deletion runs without the prompt
            // option.
            return GetPropertyValue(properties, PromptName, false);
        }

        #endregion Methods
    }
}
