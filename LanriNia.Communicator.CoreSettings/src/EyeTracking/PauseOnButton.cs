/*
 * Button type that is shown only while the eye tracker is not paused. UpdateButton sets visibility
 * and selectability from the inverse of the wrapper's Pause flag, and registers the button with
 * the wrapper while it is visible. Its default command is the pause toggle, so pressing it pauses
 * tracking, and the paired pause-off button then takes its place.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
    class PauseOnButton : PluginButtonTypeClass<CoreSettingsDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{FE4851A4-CF75-4440-8EB5-0E16C0E740FC}";
            }
        }

        public PauseOnButton() : 
            base(ButtonTypeID,
                Resources.PauseOnButtonTypeName,
                Resources.PauseOnButtonTypeDescription,
                Resources.MainGroup,
                Resources.SubEyeTracking)
        {
            base.DefaultCommands = new List<string>();
            DefaultCommands.Add(PauseAction.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayDocument dispDoc = Document.DisplayDocument;
            DisplayButton button = dispDoc.Display.GetButtonFromID(buttonID);

            // This inverse of the pause-off rule makes the two button types alternate.
            bool visible = (!dispDoc.Application.Tools.MyTobiiWrapper.Pause);
            button.Visible = visible;
            button.Selectable = visible;

            if (visible)
            {
                // Only a button that is currently shown is registered with the wrapper.
                dispDoc.Application.Tools.MyTobiiWrapper.RegisterPauseButton(button);
            }
        }
    }
}
