/*
 * Button type that is shown only while the eye tracker is paused. UpdateButton reads the wrapper's
 * Pause flag and uses it to set the button's visibility and selectability. While visible, it
 * registers the button with the wrapper. Its default command is the pause toggle, so pressing it
 * resumes tracking.
 */
using LanriNia.Communicator.CoreSettings.Properties;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
    class PauseOffButton : PluginButtonTypeClass<CoreSettingsDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{584CAA9F-13E4-4ff3-A929-CA9B26A09D04}";
            }
        }

        public PauseOffButton() :
            base(ButtonTypeID,
                Resources.PauseOffButtonName,
                Resources.PauseOffButtonDescription,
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

            // Visible exactly when paused; this is the opposite of the pause-on button, so only
            // one of the two is shown at a time.
            bool visible = dispDoc.Application.Tools.MyTobiiWrapper.Pause;
            button.Visible = visible;
            button.Selectable = visible;

            if (visible)
            {
                // Registration happens only while visible, so a hidden button is not registered by
                // this call.
                dispDoc.Application.Tools.MyTobiiWrapper.RegisterPauseButton(button);
            }
        }
    }
}
