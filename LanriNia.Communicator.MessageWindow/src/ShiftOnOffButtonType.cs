/*
 * Shows or hides a display button according to the plugin's static Shift flag. UpdateButton looks
 * the button up by its ID: it makes the button visible when Shift is set and invisible otherwise.
 * In setup view, the button instead gets a fixed label whose text cannot be changed. The
 * properties argument is ignored by both methods.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MessageWindow.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MessageWindow
{
    internal class ShiftOnOffButtonType : PluginButtonTypeClass<MessageWindowPlugin>
    {
        public const string ButtonTypeID = "{25E6F23A-9AA2-43d7-B16C-31810F5A344C}";


        public ShiftOnOffButtonType()
            : base(ButtonTypeID,
             MessageWindowResource.ShiftOnButtonTypeName,
             MessageWindowResource.ShiftOnButtonTypeInfo,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.CharacterCaseSubGroup)
        {

        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // An ID that resolves to no button leaves everything unchanged.
            if (button != null)
            {
                // The cast gives access to Visible, which is set on every call so the button
                // always tracks the current Shift value.
                IDisplayObject displayObject = (IDisplayObject)button;
                if (MessageWindowPlugin.Shift)
                {
                    displayObject.Visible = true;

                }
                else
                {
                    displayObject.Visible = false;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {

            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The fixed label replaces the normal text only in the setup view.
                button.FixedSetupViewText = MessageWindowResource.ShiftOnOff;
                // Locks the normal text so it cannot be edited for this button type.
                button.LockNormalText = true;


            }
        }
    }
}
