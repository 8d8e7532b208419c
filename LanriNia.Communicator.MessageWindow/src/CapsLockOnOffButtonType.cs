/*
 * Defines a button type whose visibility follows the plugin's static CapsLock flag.
 * ChangeCharacterCaseCommand passes ButtonTypeID to UpdateButtonsByType after it changes the flag.
 * UpdateButtonSetupView gives these buttons a fixed label in the setup view.
 */
#region

using System.Collections.Generic;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using IProperty = LanriNia.Communicator.PluginBase.IProperty;

#endregion

namespace LanriNia.Communicator.MessageWindow
{
    internal class CapsLockOnOffButtonType : PluginButtonTypeClass<MessageWindowPlugin>
    {
        /// <summary>
        /// ChangeCharacterCaseCommand refers to this constant when it refreshes buttons, so both
        /// sides must use the same ID.
        /// </summary>
        public const string ButtonTypeID = "{24876EC1-B55A-46c7-B4AC-71C60F612869}"; 

        public CapsLockOnOffButtonType()
            : base(
            ButtonTypeID,
            MessageWindowResource.CapsLockOnButtonTypeName,
            MessageWindowResource.CapsLockOnButtonTypeInfo,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.CharacterCaseSubGroup)
        {
        }

        #region IPluginButtonType Members

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // An ID that matches no button returns null and is ignored.
            if (button != null)
            {
                // Visible is reached through the IDisplayObject view of the button.
                var display = (IDisplayObject) button;
                // Visible mirrors CapsLock. The button is shown while caps lock is on and hidden
                // while it is off.
                if (MessageWindowPlugin.CapsLock)
                {
                    display.Visible = true;
                }
                else
                {
                    display.Visible = false;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The setup view always shows the caps-lock label, whatever the button's own text
                // is.
                button.FixedSetupViewText = MessageWindowResource.CapsLockOnOff;
                button.LockNormalText = true;
            }
        }

        #endregion
    }
}
