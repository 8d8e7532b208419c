/*
 * Implements a configurable command that sets the plugin's static Shift and CapsLock flags. The
 * chosen Casing is kept as one property named by CaseProperty, holding the enum's integer value as
 * a string. ShowDialog writes that property, Execute applies it, and GetDetails turns it into
 * display text. After each Execute, buttons of two types are refreshed so that they follow the new
 * flags.
 */
#region

using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using IProperty = LanriNia.Communicator.PluginBase.IProperty;

#endregion

namespace LanriNia.Communicator.MessageWindow
{
    internal class ChangeCharacterCaseCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{0F853EB4-5C03-4d52-B98A-50CA51D1D3E6}";

        /// <summary>
        /// This is the key of the only property the command keeps. Its value is the Casing cast to
        /// int and written with ToString.
        /// </summary>
        public const string CaseProperty = "caseProperty";

        /// <summary>
        /// HasDialog = true marks this command as one that is configured through ShowDialog.
        /// </summary>
        public ChangeCharacterCaseCommand()
            : base(
            CommandID,
            MessageWindowResource.ChangeCharacterCaseCommandName,
            MessageWindowResource.ChangeCharacterCaseCommandInfo,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.CharacterCaseSubGroup) { HasDialog = true; }

        #region IPluginCommandClass Members

        public override void Execute(List<IProperty> properties)
        {
            // Casing.None is the fallback passed to GetPropertyValue; ShowDialog and GetDetails pass the
            // same value, so keep all three in step.
            Casing casing = (Casing) GetPropertyValue(properties, CaseProperty, (int)Casing.None);
            // Shift and CapsOn each only set one flag. CapsOff clears CapsLock and leaves Shift as
            // it was. ToggleCaps flips CapsLock, so false becomes true. None, which is also the
            // result when no property is saved, clears both flags. A value outside the enum
            // matches no case and changes nothing.
            switch (casing)
            {
                case Casing.Shift:
                    MessageWindowPlugin.Shift = true;
                    break;
                case Casing.CapsOn:
                    MessageWindowPlugin.CapsLock = true;
                    break;
                case Casing.CapsOff:
                    MessageWindowPlugin.CapsLock = false;
                    break;
                case Casing.ToggleCaps:
                    MessageWindowPlugin.CapsLock = !MessageWindowPlugin.CapsLock;
                    break;
                case Casing.None:
                    MessageWindowPlugin.CapsLock = false;
                    MessageWindowPlugin.Shift = false;
                    break;
            }
            // The refresh runs whichever case was taken, including a case that changed nothing.
            ButtonTypeHandler buttonTypeHandler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonTypeHandler.UpdateButtonsByType(CapsLockOnOffButtonType.ButtonTypeID); 
            // The second ID is a further button type whose buttons are refreshed alongside the
            // caps-lock buttons.
            buttonTypeHandler.UpdateButtonsByType("{25E6F23A-9AA2-43d7-B16C-31810F5A344C}"); 
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            var dialog = new ChangeCharacterCaseCommandDialog();
            dialog.DialogText = Name;
            dialog.CasingType = (Casing) GetPropertyValue(properties, CaseProperty, (int)Casing.None);
            // Cancel returns false before the list is touched, so the saved properties stay as
            // they were.
            if (dialog.ShowDialog() != DialogResult.OK) return false;

            // The list is cleared and then refilled, so afterwards it holds exactly one
            // CaseProperty entry.
            properties.Clear();
            properties.Add(new PropertyClass(CaseProperty, ((int) dialog.CasingType).ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string detailsText = string.Empty;
            Casing casing = (Casing) GetPropertyValue(properties, CaseProperty, (int)Casing.None);
            // Casing.None and any unmatched value fall through the switch, which leaves an empty
            // string as the details text.
            switch (casing)
            {
                case Casing.Shift:
                    detailsText = MessageWindowResource.Shift;
                    break;
                case Casing.CapsOn:
                    detailsText = MessageWindowResource.CapsLockOn;
                    break;
                case Casing.CapsOff:
                    detailsText = MessageWindowResource.CapsLockOff;
                    break;
                case Casing.ToggleCaps:
                    detailsText = MessageWindowResource.ToggleCapsLock;
                    break;
            }
            return detailsText;
        }

        #endregion
    }
}
