/*
 * Serves as the base for button types that show status text. In run view the button text comes
 * from GetButtonRunViewText, which each subclass supplies. In setup view a fixed resource text is
 * shown instead.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.CoreSettings.Properties;

namespace LanriNia.Communicator.CoreSettings
{
    public abstract class TextStatusButtonType : PluginButtonTypeClass<CoreSettingsDocument>
    {
        protected TextStatusButtonType(string id, string name, string description, string groupName, string subGroupName)
            : base(id, name, description, groupName, subGroupName)
        {            
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.TextObject.Text = GetButtonRunViewText(properties);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // A button id with no matching button makes the setup update do nothing.
            if (button != null)
            {
                button.FixedSetupViewText = Resources.TextStatusButtonText;
                button.LockNormalText = true;
            }
        }

        /// <summary>
        /// Subclasses build the run-view text from the button's properties. It is written straight
        /// into the button's text object on each UpdateButton.
        /// </summary>
        public abstract string GetButtonRunViewText(List<IProperty> properties);
    }
}
