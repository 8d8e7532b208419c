/*
 * Command that plays a stored global variable's value through the application's speech controller.
 * Its settings live in a property list under three string keys: variable name, wait and revert.
 * ShowDialog edits the list, Execute reads it to look up the variable on the plugin document, and
 * GetDetails turns it into a summary line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using LanriNia.Communicator.VariablePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.VariablePlugin
{
    class PlayVariableCommand : PluginCommandClass<VariablePluginDocument>
    {
        #region Constants
        /// <summary>
        /// Identifier passed to the base class when the command is registered.
        /// </summary>
        static private string CommandID
        {
            get { return "{520E13EE-2986-42ae-92A9-8FA6F845D1E6}"; }
        } 

        /// <summary>
        /// Keys shared by Execute, ShowDialog and GetDetails; all three must use the same strings
        /// for the stored values to be found.
        /// </summary>
        private const string PropertyVariableName = "varName";
        private const string PropertyWait = "wait";
        private const string PropertyRevert = "revert";


        #endregion

        #region Constructor
        public PlayVariableCommand()
            : base(CommandID, LanriNia.Communicator.VariablePlugin.Properties.Resource.PlayVariableCommandName, LanriNia.Communicator.VariablePlugin.Properties.Resource.PlayVariableCommandInfo,
            LanriNia.Communicator.VariablePlugin.Properties.Resource.VariablePluginMainGroup, LanriNia.Communicator.VariablePlugin.Properties.Resource.VariabeleActionsSubGroup)
        {
            // Marks the command as configurable, so ShowDialog is offered.
            base.HasDialog = true;
        }
        #endregion

        #region Methods
        public override void Execute(List<IProperty> properties)
        {
            // Missing entries fall back to the defaults given here: an empty name and false for
            // both flags.
            string varName = base.GetPropertyValue(properties, PropertyVariableName, string.Empty);
            bool wait = base.GetPropertyValue(properties, PropertyWait, false);
            bool revert = base.GetPropertyValue(properties, PropertyRevert, false);
            // An empty name or a name with no matching global variable makes the command do
            // nothing; no error is raised.
            if (!string.IsNullOrEmpty(varName))
            {
                GlobaleVariable globalVar = base.Document.GetGlobalVariable(varName);
                if (globalVar != null)
                    base.Document.DisplayDocument.Application.Tools.SpeechController.PlaySentence(globalVar.Value, revert, wait);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // Pre-fills the dialog from the current properties.
            PlayVariableCommandDialog dlg = new PlayVariableCommandDialog();
            dlg.DialogText = base.Name;
            try
            {
                dlg.VariableName = base.GetPropertyValue(properties, PropertyVariableName, string.Empty);
                dlg.Wait = base.GetPropertyValue(properties, PropertyWait, false);
                dlg.Revert = base.GetPropertyValue(properties, PropertyRevert, false);
            }
            catch (Exception ex)
            {
                // A failure while reading the stored values is shown to the user, but the dialog
                // still opens with whatever fields were set before the failure.
                ExceptionHandler.ShowException(ex);
            }
            if (dlg.ShowDialog() != DialogResult.OK)
                return false;
            // On OK, the list is replaced with exactly three entries. The flags are stored through
            // bool.ToString, giving "True" or "False".
            properties.Clear();
            properties.Add(new PropertyClass(PropertyVariableName, dlg.VariableName));
            properties.Add(new PropertyClass(PropertyWait, dlg.Wait.ToString()));
            properties.Add(new PropertyClass(PropertyRevert, dlg.Revert.ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // Builds the resource text, a colon, the name and, when wait is set, ", " plus the
            // wait text; for example "<PlayVariable>: greeting, <Wait>". The revert flag is not
            // shown.
            string result = LanriNia.Communicator.VariablePlugin.Properties.Resource.PlayVariable + ": " +
                base.GetPropertyValue(properties, PropertyVariableName, string.Empty); 
            if (base.GetPropertyValue(properties, PropertyWait, false))
                result += ", " + LanriNia.Communicator.VariablePlugin.Properties.Resource.Wait;
            return result;
        }
        #endregion
    }
}
