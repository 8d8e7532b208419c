/*
 * Button type whose default command is SendSignalCommand. On each update it saves the button's
 * original look once per display button and resets the button to that look. For commands that send
 * from a unit profile, it then checks whether the referenced remote and button still exist. A
 * missing remote or button gets the error colors. A found button with no IR data gets the disabled
 * colors and is made unselectable. The setup view restores every saved original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.IRPlugin.PluginProperties;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using System.Drawing.Design;


namespace LanriNia.Communicator.IRPlugin
{
    class SendSignalCommandButtonType : PluginButtonTypeClass<IRDocument>
    {
        #region Public Types

        public static string ButtonTypeID { get { return "{6540884D-8BA5-439E-9366-DEC7D7279B21}"; } }

        #endregion

        #region Type Constructors

        public SendSignalCommandButtonType()
            : base(ButtonTypeID,
                        Properties.IRResources.SendSignalCommandButtonTypeName,
                        Properties.IRResources.SendSignalCommandButtonTypeDescription,
                        Properties.IRResources.GroupName,
                        Properties.IRResources.ButtonsSubGroup)
        {
            this.DefaultCommands = new System.Collections.Generic.List<string>();
            // The new button gets a SendSignalCommand in its script by default.
            this.DefaultCommands.Add(SendSignalCommand.CommandID);
        }

        #endregion

        #region Public Methods

        public override void UpdateButton( int buttonID, System.Collections.Generic.List<IProperty> properties )
        {
            // An ID with no matching display button leaves everything unchanged.
            VSCommunicatorLib.DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if ( displayButton == null ) return;

            // The snapshot is taken only the first time, so later recoloring is never saved as the
            // button's original look.
            if ( Document.OriginalAttributes.ContainsKey(displayButton) == false )
            {
                ButtonAttributes originalAttributes = new ButtonAttributes(displayButton);
                // The stored copy carries background, border, text color and selectable state.
                ButtonAttributes cloneAttributes = new ButtonAttributes()
                {
                    BackgroundColor = originalAttributes.BackgroundColor ,
                    BorderColor = originalAttributes.BorderColor,
                    TextColor = originalAttributes.TextColor,
                    Selectable = originalAttributes.Selectable
                };

                Document.OriginalAttributes[displayButton] = cloneAttributes;
            }

            // Only the first SendSignalCommand in the button-down script is examined.
            VSCommunicatorLib.ScriptCommand scriptCommand = displayButton.ScriptDown.GetFirstScriptCommandById(SendSignalCommand.CommandID) as VSCommunicatorLib.ScriptCommand;

            // This and the two returns below come before the reset further down, so such buttons
            // keep whatever colors they already had.
            if ( scriptCommand == null ) return;

            ParameterCollection param = scriptCommand.Parameters;

            if ( param == null ) return;

            SendSignalCommand.SendingSource parsedValue = SendSignalCommand.ParseSendingSource(param.GetByName("SENDING SOURCE"));

            // Only works if the command is from a profile!
            if ( parsedValue != SendSignalCommand.SendingSource.UnitProfile ) return;

            RemoteButton foundButton = null;

            string profileName = param.GetByName("REMOTE");
            string profileButton = param.GetByName("BUTTON");
            string profileGuid = param.GetByName("REMOTEGUID");
            string profileButtonGuid = param.GetByName("BUTTONGUID");

            // If profileName and profileButton is not null, try to fetch the remote and button
            if ( profileName != null && profileButton != null )
            {
                // The GUID lookup comes first, so a renamed remote is still found; the name is the
                // fallback.
                RemoteControl remote = Document.Config.GetRemoteByGUID(profileGuid);

	            // If GUID id was not found, check with profile name
                if ( remote == null )
                {
                    remote = Document.Config.GetRemoteByName(profileName);
                }

                // If there is a matching remote, check for matching button
                if ( remote != null )
                {
                    // Same order for the button: GUID first, then name.
                    foundButton = remote.GetButtonByGUID(profileButtonGuid);

					// if GUID was not found, check for button name
                    if ( foundButton == null )
                    {
                        foundButton = remote.GetButtonByName(profileButton);
                    }
                }
            }
            // Resetting before styling means a button that was marked as an error earlier returns
            // to its original colors once its target resolves.
            Document.OriginalAttributes[displayButton].ApplyButtonAttributes(displayButton);

            string color = null;
            int iColor = 0;

            // If remote/button is not found, apply error styles
            if ( foundButton == null )
            {
                // Each color is applied only when its property is set and parses as an integer.
                // For example, "255" sets the background, while an unset value or "red" leaves the
                // original color.
                color = GetPluginPropertyValue("{B0CD07F6-A72F-4788-93F3-CD9608EE3548}", displayButton);
                if ( color != null && color != IRPluginPropertiesDialog.PROPERTY_NOT_SET &&
                     Int32.TryParse(color, out iColor) )
                {
                    displayButton.BackgroundColor = Convert.ToInt32(iColor);
                }
                color = GetPluginPropertyValue("{806CA70E-69A9-4797-83FC-D85B51593DC6}", displayButton);
                if ( color != null && color != IRPluginPropertiesDialog.PROPERTY_NOT_SET &&
                     Int32.TryParse(color, out iColor) )
                {
                    displayButton.BorderColor = Convert.ToInt32(iColor);
                }
                color = GetPluginPropertyValue("{0BDB28AB-4640-477D-BDA3-4651DEE6ADB2}", displayButton);
                if ( color != null && color != IRPluginPropertiesDialog.PROPERTY_NOT_SET &&
                     Int32.TryParse(color, out iColor) )
                {
                    displayButton.TextObject.TextColor = Convert.ToInt32(iColor);
                }
            }
            // If the button has empty data, show it as disabled
            else if ( foundButton.IRData == null || foundButton.IRData.Values == null || foundButton.IRData.Values.Count == 0 )
            {
                color = GetPluginPropertyValue("{9E32458C-F3C9-4CD8-B5D0-2E7F1225BFD7}", displayButton);
                if( color != null && color != IRPluginPropertiesDialog.PROPERTY_NOT_SET &&
                    Int32.TryParse(color, out iColor ) )
                {
                    displayButton.BackgroundColor = Convert.ToInt32(iColor);
                }
                color = GetPluginPropertyValue("{D408CB6F-C0A6-40D9-9DEE-2FD783561A0B}", displayButton);
                if( color != null && color != IRPluginPropertiesDialog.PROPERTY_NOT_SET &&
                    Int32.TryParse(color, out iColor ) )
                {
                    displayButton.BorderColor = Convert.ToInt32(iColor);
                }
                color = GetPluginPropertyValue("{9B018C90-7484-434A-90F0-02DCDC4A9ECA}", displayButton);
                if( color != null && color != IRPluginPropertiesDialog.PROPERTY_NOT_SET &&
                    Int32.TryParse(color, out iColor ) )
                {
                    displayButton.TextObject.TextColor = Convert.ToInt32(iColor);
                }
				
				// Only the empty-data case makes the button unselectable; the error case changes
				// colors only.
				displayButton.Selectable = false;
            }
        }

        public override void UpdateButtonSetupView( int buttonID, System.Collections.Generic.List<IProperty> properties )
        {
            // Restores all saved originals, and only when any were saved; the button ID and
            // properties are not used.
            if ( Document.OriginalAttributes.Count > 0 )
            {
                Document.RestoreOriginalAttributes();
            }
        }

        #endregion
    }
}
