/*
 * Command that speaks a stored global variable's value through the application's speech
 * controller, optionally waiting for speech to finish. Its settings are a property list with a
 * variable-name key and a wait key. ShowDialog edits the list through SayVariableCommandDialog,
 * Execute reads it and looks up the variable on the plugin document, and GetDetails summarises it.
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
    #region class SayVariableCommand
    class SayVariableCommand : PluginCommandClass<VariablePluginDocument>
    {
        #region Constants
        static public string CommandID
        {
            get { return "{7E23A882-147D-49aa-A582-58A28DA8F15F}"; }
        }

        /// <summary>
        /// Public, so code outside the class can read the stored variable name under the same key.
        /// </summary>
        public const string PropertyVariableName = "varName";
        private const string PropertyWait = "wait";

        #endregion

        #region Constructor
        public SayVariableCommand()
            : base(CommandID, LanriNia.Communicator.VariablePlugin.Properties.Resource.SayVariableCommandName, LanriNia.Communicator.VariablePlugin.Properties.Resource.SayVariableCommandInfo,
            LanriNia.Communicator.VariablePlugin.Properties.Resource.VariablePluginMainGroup, LanriNia.Communicator.VariablePlugin.Properties.Resource.VariabeleActionsSubGroup)
        {
            // Enables the configuration dialog for this command.
            base.HasDialog = true;
        } 
        #endregion

        #region Methods
        public override void Execute(List<IProperty> properties)
        {
            // Absent entries default to an empty name and to not waiting.
            string varName = base.GetPropertyValue(properties, PropertyVariableName, string.Empty);
            bool wait = base.GetPropertyValue(properties, PropertyWait, false);
            // Nothing is spoken when the name is empty or when no global variable has that name.
            if (!string.IsNullOrEmpty(varName))
            {
                GlobaleVariable globalVar = base.Document.GetGlobalVariable(varName);
                if (globalVar != null)
                    base.Document.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(globalVar.Value, wait);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SayVariableCommandDialog dlg = new SayVariableCommandDialog();
            dlg.DialogText = base.Name;
            try
            {
                dlg.VariableName = base.GetPropertyValue(properties, PropertyVariableName, string.Empty); 
                dlg.Wait = base.GetPropertyValue(properties, PropertyWait, false); 
            }
            catch (Exception ex)
            {
                // Errors while pre-filling are reported, but the dialog is still shown.
                ExceptionHandler.ShowException(ex);
            }
            if (dlg.ShowDialog() != DialogResult.OK)
                return false;
            // On OK, the old entries are dropped and exactly two are written; the wait flag is
            // stored as "True" or "False". Cancel leaves the list untouched and returns false.
            properties.Clear();
            properties.Add(new PropertyClass(PropertyVariableName, dlg.VariableName));
            properties.Add(new PropertyClass(PropertyWait, dlg.Wait.ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // Produces the resource text, a space, the name and ", " plus the wait text when wait
            // is set; for example "<SayVariable> greeting, <Wait>".
            string result = LanriNia.Communicator.VariablePlugin.Properties.Resource.SayVariable + " " +
                base.GetPropertyValue(properties, PropertyVariableName, string.Empty);
            if (base.GetPropertyValue(properties, PropertyWait, false))
                result += ", " + LanriNia.Communicator.VariablePlugin.Properties.Resource.Wait;
            return result; 
        } 
        #endregion
    }
    #endregion
}
