/*
 * Button type for the toggle-multiple-signals command. Each update saves the button's original
 * colors once, resets the button to them, and applies three active-state colors from plugin
 * properties when the document's MultipleIRCommandsActive flag is true. An update after the flag
 * turns off therefore shows the original colors again.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.IRPlugin.PluginProperties;

namespace LanriNia.Communicator.IRPlugin
{
    class ToggleMultipleSignalsButtonType : PluginButtonTypeClass<IRDocument>
    {
        #region Public Types

        public static string ButtonTypeID { get { return "{B4960F87-74C7-4704-9217-805EF007CB7E}"; } }

        #endregion

        #region Type Constructors

        public ToggleMultipleSignalsButtonType()
            : base(ButtonTypeID,
                        Properties.IRResources.ToggleMultipleSignalsButtonTypeName,
                        Properties.IRResources.ToggleMultipleSignalsButtonTypeDescription,
                        Properties.IRResources.GroupName,
                        Properties.IRResources.ButtonsSubGroup)
        {
            this.DefaultCommands = new System.Collections.Generic.List<string>();
            // New buttons of this type get ToggleMultipleSignalsCommand as their default command.
            this.DefaultCommands.Add(ToggleMultipleSignalsCommand.CommandID);
        }

        #endregion

        #region Public Methods

        public override void UpdateButton( int buttonID, System.Collections.Generic.List<IProperty> properties )
        {
            VSCommunicatorLib.DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            // An unknown button ID leaves everything unchanged.
            if ( displayButton == null ) return;

            // Saved once per display button so the active colors are never taken as the original.
            if ( Document.OriginalAttributes.ContainsKey(displayButton) == false )
            {
                ButtonAttributes originalAttributes = new ButtonAttributes(displayButton);
                // Unlike SendSignalCommandButtonType, this copy holds only the three colors and
                // not the selectable state.
                ButtonAttributes cloneAttributes = new ButtonAttributes()
                {
                    BackgroundColor = originalAttributes.BackgroundColor,
                    BorderColor = originalAttributes.BorderColor,
                    TextColor = originalAttributes.TextColor
                };

                Document.OriginalAttributes[displayButton] = cloneAttributes;
            }
			
			// Resetting on every update keeps the inactive state equal to the saved original
			// colors.
			Document.OriginalAttributes[displayButton].ApplyButtonAttributes(displayButton);

            string color = null;
            int iColor = 0;
			
            if ( Document.MultipleIRCommandsActive )
            {
                // The same rule applies to each of the three colors: set, not PROPERTY_NOT_SET,
                // and an integer, or the original color stays.
                color = GetPluginPropertyValue("{506EE930-B817-4E10-BADC-B3743366FEF7}", displayButton);
                if( color != null && color != IRPluginPropertiesDialog.PROPERTY_NOT_SET &&
                    Int32.TryParse(color, out iColor ) )
                {
                    displayButton.BackgroundColor = Convert.ToInt32(iColor);
                }
                color = GetPluginPropertyValue("{DA0C72C4-16C7-47A1-A57F-7552BA60709B}", displayButton);
                if( color != null && color != IRPluginPropertiesDialog.PROPERTY_NOT_SET &&
                    Int32.TryParse(color, out iColor ) )
                {
                    displayButton.BorderColor = Convert.ToInt32(iColor);
                }
                color = GetPluginPropertyValue("{EAD94182-798B-4657-B49E-38357C97E45B}", displayButton);
                if( color != null && color != IRPluginPropertiesDialog.PROPERTY_NOT_SET &&
                    Int32.TryParse(color, out iColor ) )
                {
                    displayButton.TextObject.TextColor = Convert.ToInt32(iColor);
                }
            }
        }

        public override void UpdateButtonSetupView( int buttonID, System.Collections.Generic.List<IProperty> properties )
        {
            // Restores saved originals only when some were saved; the arguments are ignored.
            if ( Document.OriginalAttributes.Count > 0 )
            {
                Document.RestoreOriginalAttributes();
            }
        }

        #endregion
    }
}
