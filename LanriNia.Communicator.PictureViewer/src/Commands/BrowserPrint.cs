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
    /// A command which prints the selected pictures.
    /// </summary>
    public class BrowserPrint: PluginCommandClass<PictureViewerDocument>  // Needs to be public
    {
        /// <summary>
        /// The ID of this command.
        /// </summary>
        public const string CommandID = "{590839AD-5D4C-42fb-A6C5-64528101ECA4}";
        /// <summary>
        /// Same property name as the delete command, stored per command.
        /// </summary>
        public const string PromptName = "Prompt"; 
        #region Constructors

        public BrowserPrint()  // Needs to be public
            : base(CommandID, Properties.Resources.CommandBrowserPrintName, Properties.Resources.CommandBrowserPrintDescription, Properties.Resources.PluginName, Properties.Resources.PictureBrowserSelectedPicturesSubGroup) // Needs the proper ID, name, description, plugin name and subGroup name
        {
            HasDialog = true;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Prints all previously selected pictures.
        /// </summary>
        /// <param name="properties">A list of the properties for this command</param>
        public override void Execute(List<IProperty> properties)  // Needs to be public
        {
            // Prints the pictures recorded as last selected, not the items currently visible.
            List<Item> items = Document.PictureLibrary.LastSelectedItems;

            // Without the prompt option the pictures print directly; with it, the user confirms the
            // count first.
            if (items.Count > 0)
            {
                if (GetPrompt(properties) && CommunicatorMessageBox.Show(Properties.Resources.PluginName,String.Format(Properties.Resources.PrintingWarning, items.Count), VsMsgBoxType.vsMsgBOx_YesNo, VsMsgBoxIcon.vsMsgICon_Question) == VsMsgBoxResult.vsMsgRES_No)
                {
                    return;
                }
                // Every selected item is cast to Picture, so the list must hold only pictures.
                foreach (Picture p in items)
                {
                    p.Graphic.Print();
                }
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            if (GetPrompt(properties))
            {
                return Properties.Resources.PromptToConfirm;
            }
            return "";
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            PromptBefore dialog = new PromptBefore(Name, GetPrompt(properties));
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(PromptName, dialog.Prompt.ToString()));
                return true;
            }
            return false;
        }

        private bool GetPrompt(List<IProperty> properties)
        {
            return GetPropertyValue(properties, PromptName, false);
        }
        #endregion Methods
    }
}
