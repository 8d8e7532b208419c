/*
 * Runs a plugin command that turns the IME on, turns it off or toggles it, chosen by one stored
 * integer property named by TypeProperty. ShowDialog lets the user pick the mode and writes it
 * into that property. Execute and GetDetails read the same property with the same fallback of 2,
 * so the action and its description always agree.
 */
namespace LanriNia.Communicator.ImePlugin.Actions {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using LanriNia.Communicator.ImePlugin.ButtonTypes;
    using LanriNia.Communicator.ImePlugin.Dialogs;
    using LanriNia.Communicator.ImePlugin.Properties;
    using LanriNia.Communicator.PluginBase;

    internal class ImeOnOffAction : PluginCommandClass<ImePlugin> {
        public const string TypeProperty = "ImeOnOffType";

        public static string CommandID {
            get {
                return "{1B0934DB-863D-4ddd-A78B-A302B969880F}";
            }
        }
        public ImeOnOffAction()
            : base(CommandID, Resources.ImeOnOffActionName, Resources.ImeOnOffActionDescription, Resources.ImePluginName, Resources.SettingsSubGroupName) {
            this.HasDialog = true;
            // Ties this command to the IME-on button type.
            this.ConnectedButtonTypeIDs = new List<string>();
            this.ConnectedButtonTypeIDs.Add(IsImeOnButtonType.ButtonTypeID);
        }

        public override void Execute(List<IProperty> properties) {
            // Any value other than On or Off falls through to the toggle branch.
            ImeOnOff imeOnOffType = (ImeOnOff)GetPropertyValue(properties, TypeProperty, 2);
            if (imeOnOffType == ImeOnOff.On) {
                this.Document.ImeHandler.TurnImeOn();
            } else if (imeOnOffType == ImeOnOff.Off) {
                this.Document.ImeHandler.TurnImeOff();
            }
            else {
                this.Document.ImeHandler.ToggleImeOnOff();
            }
        }

        public override bool ShowDialog(List<IProperty> properties) {
            ImeOnOffActionDialog dlg = new ImeOnOffActionDialog();
            dlg.DialogText = this.Name;
            dlg.ImeOnOffType = (ImeOnOff)GetPropertyValue(properties, TypeProperty, 2);
            
            if (dlg.ShowDialog() == DialogResult.OK) {
                // Clearing first leaves the list holding only the mode entry. On cancel the
                // properties stay untouched and false is returned.
                properties.Clear();
                // The mode is stored as the enum's integer value written as text.
                properties.Add(new PropertyClass(TypeProperty, ((int)dlg.ImeOnOffType).ToString()));
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties) {
            ImeOnOff imeOnOffType = (ImeOnOff)GetPropertyValue(properties, TypeProperty, 2);
            switch (imeOnOffType) {
                case ImeOnOff.On:
                    return Resources.TurnOn;
                case ImeOnOff.Off:
                    return Resources.TurnOff;
                // This mirrors the toggle branch in Execute.
                default:
                    return Resources.ToggleOnOff;
            }
        }
    }
}
