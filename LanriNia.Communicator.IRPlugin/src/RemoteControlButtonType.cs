/*
 * Defines a list button type that lists the configured remotes, offset by the document's remote
 * scroll level. Each update first restores the button's saved original colors. Then, only on the
 * button whose remote is the current one, it overrides the background, border and text colors from
 * plugin properties. Original colors are captured once per button in Document.OriginalAttributes,
 * so a highlight is undone when the selection moves. Pressing a button runs
 * SelectRemoteIndexCommand by default.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.IRPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin
{
    public class RemoteControlButtonType : PluginButtonTypeClass<IRDocument>
    {
        public static string ButtonTypeID
        {
            get 
            { 
                return "{AF3504BD-1C83-4f87-9D4C-657104684AC8}"; 
            }
        }

        public RemoteControlButtonType()
            : base(ButtonTypeID, 
                IRResources.RemoteControlButtonTypeName,
                IRResources.RemoteControlButtonTypeDescription, 
                IRResources.GroupName,
                IRResources.RemoteControlSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(SelectRemoteIndexCommand.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Captures the colors only the first time a button is seen. A later capture could
                // save highlight colors as if they were the originals.
                if (!Document.OriginalAttributes.ContainsKey(button))
                {
                    ButtonAttributes buttonAttributes = new ButtonAttributes(button);
                    ButtonAttributes temp = new ButtonAttributes();
                    temp.BackgroundColor = buttonAttributes.BackgroundColor;
                    temp.BorderColor = buttonAttributes.BorderColor;
                    temp.TextColor = buttonAttributes.TextColor;
                    Document.OriginalAttributes[button] = temp;
                }
                // Restoring on every update removes the highlight from a button whose remote is no
                // longer current.
                Document.OriginalAttributes[button].ApplyButtonAttributes(button);

                // e.g. ListIndex 1 with RemoteScrollLevelBegining 4 shows the remote at config
                // position 5.
                int remoteDataIndex = button.ButtonType.ListIndex + Document.RemoteScrollLevelBegining;
                RemoteControl remote = Document.Config.GetRemoteAtPos(remoteDataIndex);
                if (remote != null)
                {
                    button.TextObject.Text = remote.RemoteName; 
                    button.Visible = true;

                    // Only the current remote's button gets the highlight colors below.
                    if (Document.GetCurrentRemote() == remote)
                    {
                        string value = null;
                        int valueResult = 0;
                        // Each property value is a string. It is applied only when set, not
                        // PROPERTY_NOT_SET and parseable as an int; otherwise the restored
                        // original color stays. This one feeds the background color.
                        value = GetPluginPropertyValue("{D8A4425C-1FD7-4E10-ABF0-DBB806CBA207}", button);
                        if ((value != null) 
                            && (value != PluginProperties.IRPluginPropertiesDialog.PROPERTY_NOT_SET)
                            && Int32.TryParse(value, out valueResult))
                        {
                            button.BackgroundColor = Convert.ToInt32(valueResult);
                        }

                        // Same rule, feeding the border color.
                        value = GetPluginPropertyValue("{F17E9071-1271-40E2-A7B7-B00F96BFFD43}", button);
                        if ((value != null)
                            && (value != PluginProperties.IRPluginPropertiesDialog.PROPERTY_NOT_SET)
                            && Int32.TryParse(value, out valueResult))
                        {
                            button.BorderColor = Convert.ToInt32(valueResult);
                        }

                        // Same rule, feeding the text color.
                        value = GetPluginPropertyValue("{B373053A-1728-4208-A1D1-CFA1DB743C03}", button);
                        if ((value != null)
                            && (value != PluginProperties.IRPluginPropertiesDialog.PROPERTY_NOT_SET)
                            && Int32.TryParse(value, out valueResult))
                        {
                            button.TextObject.TextColor = Convert.ToInt32(valueResult);
                        }
                    }

                    return;
                }

                // No remote at this position: the slot is blanked and hidden.
                button.TextObject.Text = string.Empty;
                button.Visible = false;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The setup label is 1-based, so ListIndex 0 shows "Remote 1".
                button.FixedSetupViewText = "Remote " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }
    }
}
