/*
 * Defines the command that sets a variable, or only initializes it, with a given value. ShowDialog
 * fills a dialog from four stored properties and, on OK, rewrites the list with the
 * initialization-only flag, name, value and persistence. Execute reads them back and calls
 * InitializeGlobalVariable when the flag is set, or AddGlobaleVariable otherwise. GetDetails shows
 * the result as name = value. Both flags are stored as bool.ToString text and read back through
 * the typed GetPropertyValue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using LanriNia.Communicator.VariablePlugin.Properties;


namespace LanriNia.Communicator.VariablePlugin
{
    class VariablePluginAssignGlobaleVariableCommand : PluginCommandClass<VariablePluginDocument>
    {
        #region Properties
        public const string PropertyVariableName = "Variable Name";
        public const string PropertyVariableValue = "Variable Value";
        const string PropertyVariablePersistent = "Variable Persistent";
        const string PropertyVariableInitalizationOnly = "Variable Initialization Only";

        #endregion

        #region Constructors
        public static string CommandID
        {
            get { return "{A62AEDE0-F7F8-4bd3-BFBB-555880F320D2}"; }
        }

        public VariablePluginAssignGlobaleVariableCommand() : base(CommandID, 
                                                        Resource.DeclearVariableCommandName,
                                                        Resource.DecleareVariableCommandInfo,
                                                        Resource.VariablePluginMainGroup,
                                                        Resource.VariablePluginVariableGroup) { HasDialog = true; }


        #endregion

        #region Class methods
        public override void Execute(List<IProperty> properties)
        {
            // is it a variable definition
            bool definition = GetPropertyValue(properties, PropertyVariableInitalizationOnly, false);

            // Execute and ShowDialog use different defaults: here a missing name becomes Var and a
            // missing value becomes no value, while the dialog starts with both empty.
            string name = GetPropertyValue(properties, PropertyVariableName, "Var");
                       
            string val = GetPropertyValue(properties, PropertyVariableValue, "no value");

            bool pers = GetPropertyValue(properties, PropertyVariablePersistent, false);

            // Only the initialization-only flag decides which document method receives the name,
            // value and persistence flag.
            if (definition)
                Document.InitializeGlobalVariable(name, val, pers);
            else
                Document.AddGlobaleVariable(name, val, pers);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            AssignVaribleCommandDialog dialog = new AssignVaribleCommandDialog();
            dialog.DialogText = Name;

            // Any exception while loading the stored values is shown to the user, and the dialog
            // still opens with whatever fields were set before it.
            try
            {
                dialog.VariableInitializationOnly = GetPropertyValue(properties, PropertyVariableInitalizationOnly, false);
                dialog.VariableName = GetPropertyValue(properties, PropertyVariableName, string.Empty);
                dialog.VariableValue = GetPropertyValue(properties, PropertyVariableValue, string.Empty);
                dialog.Persistent = GetPropertyValue(properties, PropertyVariablePersistent, false);
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }

            // Cancel returns false and leaves the stored properties unchanged.
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // Clearing first leaves exactly four entries, written under the same keys that Execute
            // and GetDetails read.
            properties.Clear();
            properties.Add(new PropertyClass(PropertyVariableInitalizationOnly, dialog.VariableInitializationOnly.ToString()));
            properties.Add(new PropertyClass(PropertyVariableName, dialog.VariableName));
            properties.Add(new PropertyClass(PropertyVariableValue, dialog.VariableValue));
            properties.Add(new PropertyClass(PropertyVariablePersistent, dialog.Persistent.ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string name = GetPropertyValue(properties, PropertyVariableName, string.Empty);
            string value = GetPropertyValue(properties, PropertyVariableValue, string.Empty);
            // An empty value is shown as two quote marks, so x with no value reads x = "", while x
            // with value 5 reads x = 5.
            if (value.Equals(string.Empty))
            {
                return name + " = \"\"";
            }
            else
            {
                return name + " = " + value;
            }
        }
        #endregion
    }
}
