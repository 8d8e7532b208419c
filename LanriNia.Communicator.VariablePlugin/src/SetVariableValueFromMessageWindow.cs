/*
 * Defines a command that stores the text of the active message window in a variable of the plugin
 * document. ShowDialog loads the stored name and persistence flag into a dialog and, on OK,
 * replaces the property list with the edited values. Execute later reads those properties back and
 * passes the name, the window text and the flag to Document.AddGlobaleVariable. GetDetails builds
 * a one-line summary from the stored name. All three methods look up the same key strings, so the
 * keys must match what was written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using LanriNia.Communicator.VariablePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.VariablePlugin
{
    class SetVariableValueFromMessageWindow : PluginCommandClass<VariablePluginDocument>
    {
        #region Properties

        /// <summary>
        /// Key under which the variable name is stored; properties written under another key are
        /// not found by GetPropertyValue and fall back to the default.
        /// </summary>
        public const string PropertyVariableName = "varName";
        const string PropertyVariablePersistent = "Variable Persistent";

        #endregion

        #region Constructors

        /// <summary>
        /// Fixed identifier handed to the base constructor together with the resource texts.
        /// </summary>
        public static string CommandID
        {
            get { return "{689310A2-5154-4d45-BAD1-5CD0CDB55D64}"; }
        }

        public SetVariableValueFromMessageWindow() : base(CommandID, 
                                                        Resource.SetVariableFromMessagWindowCommandName,
                                                        Resource.SetVariableFromMessageWindowCommandInfo,
                                                        Resource.VariablePluginMainGroup,
                                                        Resource.VariablePluginVariableGroup) 
                                                        { HasDialog = true; }

        #endregion
       
        #region Class methods

        public override void Execute(List<IProperty> properties)
        {
            // assign the text of the active message window to the variable
            string varian = GetPropertyValue(properties, PropertyVariableName, String.Empty);
            // A missing or empty name skips the assignment entirely, so no variable with an empty
            // name is created.
            if (!string.IsNullOrEmpty(varian))
            {
                string msg = Document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;
                // The persistence flag defaults to false when the property is absent.
                bool pers = GetPropertyValue(properties, PropertyVariablePersistent, false);
                Document.AddGlobaleVariable(varian, msg, pers);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SetVariableValueFromMessageWindowCommandDialog dialog = new SetVariableValueFromMessageWindowCommandDialog();
            dialog.DialogText = Name;
            // Any exception while loading the stored values is shown to the user, and the dialog
            // still opens with whatever fields were set before it.
            try
            {
                dialog.Persistent =  GetPropertyValue(properties, PropertyVariablePersistent, false);
                dialog.VariableName = GetPropertyValue(properties, PropertyVariableName, string.Empty);
                
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }

            // Cancel returns false and leaves the property list as it was.
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // Clearing first leaves exactly two entries; the flag is saved as the text from
            // bool.ToString, which the typed read in Execute turns back into a bool.
            properties.Clear();
            properties.Add(new PropertyClass(PropertyVariableName, dialog.VariableName));
            properties.Add(new PropertyClass(PropertyVariablePersistent, dialog.Persistent.ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            var varian = GetPropertyValue(properties, PropertyVariableName, string.Empty);
            
            // Example: with the name counter, the details read as the resource label, a space,
            // then counter.
            return Resource.VariableName + " " + varian;
        }
        #endregion
    }
}
