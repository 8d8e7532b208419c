/*
 * Chooses which message window in the application's collection becomes active, using one of three
 * modes set by stored flags. With the custom flag set, it activates the window with a given name.
 * With the variable flag set, it activates the window attached to a given variable, creating that
 * window if none exists. Otherwise it activates the first window in the collection. The custom
 * flag is checked first, so it wins when both flags are true. ShowDialog writes all four entries
 * at once, and GetDetails reports the mode with the same precedence as Execute.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MessageWindow
{
    internal class SetActiveMessageWindowCommand : PluginCommandClass<MessageWindowPlugin>
    {
        /// <summary>
        /// Global unique identifier for command.
        /// </summary>
        public const string CommandID = "{A23E2D97-C185-4c5c-AD12-29C15E4FC073}";
        /// <summary>
        /// Key for the name of the variable the window is attached to, not for the on/off flag.
        /// </summary>
        private const string _connectedVariableParameter="ConnectedVariable";
        /// <summary>
        /// Key for the boolean that switches variable mode on; the name is easy to confuse with the
        /// one above.
        /// </summary>
        private const string _connectedVariable = "variable";
        /// <summary>
        /// Key for the boolean that switches custom-name mode on.
        /// </summary>
        public const string _connectProperty = "connectProperty";
        /// <summary>
        /// Key for the window name used in custom-name mode.
        /// </summary>
        public const string _cutstomName = "customName";
        public SetActiveMessageWindowCommand()
            : base(CommandID,
                MessageWindowResource.SetActiveMessageWindowCommandName,
                MessageWindowResource.SetActiveMessageWindowCommandInfo,
                MessageWindowResource.MessageWindowGroupName,
                MessageWindowResource.GeneralSubGroup)
        {
            base.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Both mode flags default to false, which selects the first-window mode.
            bool custcom = GetPropertyValue(properties, _connectProperty, false);
            bool variable = GetPropertyValue(properties, _connectedVariable, false);


            MessageWindowCollection windows = Document.DisplayDocument.Application.Tools.MessageWindowCollection;
            // Custom mode is tested before variable mode, so a true custom flag always decides,
            // whatever the variable flag holds.
            if (custcom)
            {
                string customName = GetPropertyValue(properties, _cutstomName, "");
                // If the name is empty, the method ends without changing the active window; it
                // does not fall back to the first window.
                if (!customName.Equals(string.Empty))
                {
                    // A negative index is taken to mean no window with that name, and the active
                    // window is then left as it is.
                    int windowIndex = windows.GetIndex(customName);
                    if (windowIndex >= 0)
                    {
                        windows.ActiveMessageWindow = windows.GetAt(windowIndex);
                        return;
                    }
                    else
                    {
                        return;
                    }

                }
            }
            else if (variable)
            {
                string windowVariable = GetPropertyValue(properties, _connectedVariableParameter, "");
                if (!windowVariable.Equals(string.Empty))
                {
                    // Windows are searched in collection order and the first one whose
                    // AttachedVariable equals the name wins; null entries are skipped.
                    int count = windows.Count;
                    for (int i = 0; i < count; i++)
                    {
                        VSCommunicatorLib.MessageWindow window = windows.GetAt(i);
                        if (window != null && window.AttachedVariable.Equals(windowVariable))
                        {
                            windows.ActiveMessageWindow = window;
                            return;
                        }
                    }
                    // If nothing matched, a new window is created, named and attached to the
                    // variable, then activated. For a variable "Notes", the first run creates a
                    // window "Notes" and later runs find it in the loop above.
                    VSCommunicatorLib.MessageWindow messageWindow = windows.CreateAndAddMessageWindow();
                    messageWindow.Name = windowVariable;
                    messageWindow.AttachedVariable = windowVariable;
                    windows.ActiveMessageWindow = messageWindow;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Default mode always picks index 0 of the collection.
                windows.ActiveMessageWindow = windows.GetAt(0);
            }

        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SetActiveMessageWindowCommandDialog dialog = new SetActiveMessageWindowCommandDialog();
            dialog.DialogText = Name;
            dialog.Variable = GetPropertyValue(properties, _connectedVariable, false);
            dialog.ConnectedVariable = GetPropertyValue(properties, _connectedVariableParameter, "");
            // The dialog is given the plugin handler's variables so one can be picked for variable
            // mode.
            dialog.Variables = Plugin.PluginHandler.Variables;
            dialog.Custom = GetPropertyValue(properties, _connectProperty, false);
            dialog.CustomName = GetPropertyValue(properties, _cutstomName, string.Empty);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // All four entries are rewritten together, with the booleans written through
            // bool.ToString(), so no stale entry from the previous setup remains.
            properties.Clear();
            properties.Add(new PropertyClass(_connectedVariable, dialog.Variable.ToString()));
            properties.Add(new PropertyClass(_connectedVariableParameter, dialog.ConnectedVariable));
            properties.Add(new PropertyClass(_connectProperty, dialog.Custom.ToString()));
            properties.Add(new PropertyClass(_cutstomName, dialog.CustomName));
            return true;
        }
        public override string GetDetails(List<IProperty> properties)
        {
            bool custcom = GetPropertyValue(properties, _connectProperty, false);
            bool variable = GetPropertyValue(properties, _connectedVariable, false);
            string details;
            // Same precedence as Execute. Custom mode shows the window name itself, and variable
            // mode shows a fixed label that does not include the variable's name.
            if (custcom)
            {
                details = GetPropertyValue(properties, _cutstomName, string.Empty);
            }
            else if (variable)
            {
                details = MessageWindowResource.ConnectedTo + " " + LanriNia.Communicator.MessageWindow.Properties.MessageWindowResource.Variable;

            }
            else
            {
                details = LanriNia.Communicator.MessageWindow.Properties.MessageWindowResource.Default;

            }
            return details;
        }

    }
}
