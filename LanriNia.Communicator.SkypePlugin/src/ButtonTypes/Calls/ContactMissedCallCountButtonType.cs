/*
 * Shows the document's total missed-call count on a single button. The count is refreshed on each
 * update and the button is left blank when there are no missed calls. The setup view shows the
 * type's name.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Utilities;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls
{
    class ContactMissedCallCountButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{3350843A-F7FC-4FF6-B23E-5CFE4690BB19}";

        /// <summary>
        /// constructor.
        /// </summary>
        public ContactMissedCallCountButtonType()
            : base(ButtonTypeID, Resources.TotalMissedCallsCountName, Resources.TotalMissedCallsCountDescription, Resources.MainGroupName, Resources.GeneralCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            IDisplayButton currentButton = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                int callCount = Document.TotalMissedCallsCount();
                // Zero or a negative count shows an empty string rather than "0".
                currentButton.TextObject.Text = callCount > 0 ? callCount.ToString() : "";
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton currentButton = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                // The setup view uses the type's display name as fixed text.
                currentButton.FixedSetupViewText = this.Name;
                currentButton.LockNormalText = true;
            }
        }
    }
}
