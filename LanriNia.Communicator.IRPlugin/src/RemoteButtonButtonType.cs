/*
 * Defines a list button type that shows the names of the current remote's buttons. Each on-screen
 * button maps through its list index plus the document's button scroll offset to one button of the
 * current remote. It then shows that name, or blanks and hides itself. Pressing it runs
 * PressListButtonCommand by default.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.IRPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin
{
    public class RemoteButtonButtonType : PluginButtonTypeClass<IRDocument>
    {
        public static string ButtonTypeID
        {
            get 
            { 
                // This ID is what the commands pass to UpdateButtonsByType to refresh every button
                // of this type.
                return "{7FA053C3-5F98-41ec-834B-A1EE962CFB42}"; 
            }
        }

        public RemoteButtonButtonType()
            : base(ButtonTypeID,
                IRResources.RemoteButtonButtonTypeName,
                IRResources.RemoteButtonButtonTypeDescription,
                IRResources.GroupName, 
                IRResources.ButtonsSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(PressListButtonCommand.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Slot position plus scroll offset, e.g. ListIndex 2 with
                // ButtonScrollLevelBegining 8 reads remote button 10.
                int buttonDataIndex = button.ButtonType.ListIndex + Document.ButtonScrollLevelBegining;
                RemoteControl remote = Document.GetCurrentRemote();
                if (remote != null)
                {
                    RemoteButton remoteButton = remote.GetAt(buttonDataIndex);
                    if (remoteButton != null)
                    {
                        button.TextObject.Text = remoteButton.Name;
                        button.Visible = true;
                        return;
                    }
                }
                // Reached when there is no current remote or no button at that index. The slot is
                // blanked and hidden so it shows no stale name.
                button.TextObject.Text = string.Empty;
                button.Visible = false;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The setup label is 1-based, so ListIndex 0 shows "Button 1".
                button.FixedSetupViewText = "Button " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }
    }
}
