/*
 * Scrolls the list of attachment names for the message being composed, one step up or down. The
 * page size is how many attachment-name slots the active page shows, and the direction is a stored
 * integer property that defaults to Down. ShowDialog edits that property and GetDetails reports
 * it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.Email.Actions
{
    internal class NewMessageAttachmentListScrollCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{B55CB52A-78B2-4a56-8285-A537B95B5C92}";

        public const string ScrollDirectionPropertyName = "ScrollDirection";

        public NewMessageAttachmentListScrollCommand() : base(NewMessageAttachmentListScrollCommand.CommandID, Resources.NewMessageAttachmentListScrollCommandName, Resources.NewMessageAttachmentListScrollCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Without a display document, display or active page there is no slot count to work
            // from, so nothing scrolls.
            if (Plugin.DisplayDocument == null || Plugin.DisplayDocument.Display == null || Plugin.DisplayDocument.Display.ActivePage == null)
            {
                return;
            }

            // get the number of attachment names displayed.
            int n = this.Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType("{D27F3CBA-C03D-4f95-B264-B631D57D284D}") + 1;

            var sd = GetPropertyValue(properties, NewMessageAttachmentListScrollCommand.ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            // Only the Down value scrolls down; every other stored value, including unknown ones,
            // scrolls up.
            if (sd == (int)ScrollDirection.Down)
            {
                Document.ScrollNewMessageAttachmentDown(n);
            }
            else
            {
                Document.ScrollNewMessageAttachmentUp(n);   
            }
        }

        /// <summary>
        /// Preloads the shared vertical-direction dialog with the stored direction. On OK the
        /// property list is replaced by a single ScrollDirection entry and the method returns true;
        /// on cancel it returns false and leaves the list unchanged.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            var frm = new VerticalScrollDirectionDialog(this.Name);

            // set the dialog values
            frm.ScrollDirection = (ScrollDirection) GetPropertyValue(properties, NewMessageAttachmentListScrollCommand.ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            // display the dialog
            DialogResult dr = frm.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // update with dialog values
                properties.Clear();
                properties.Add(new PropertyClass(NewMessageAttachmentListScrollCommand.ScrollDirectionPropertyName, ((int)frm.ScrollDirection).ToString()));

                return true;
            }
            else
            {
                // cancel
                return false;
            }
        }

        /// <summary>
        /// Down and Up map to their resource labels; any other value maps to an empty string,
        /// although Execute would still scroll it up.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            var sd = this.GetPropertyValue(properties, NewMessageAttachmentListScrollCommand.ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            switch ((ScrollDirection)sd)
            {
                case ScrollDirection.Down:
                    return Resources.ScrollDirectionDown;
                case ScrollDirection.Up:
                    return Resources.ScrollDirectionUp;
                default:
                    return string.Empty;
            }
        }
    }
}
